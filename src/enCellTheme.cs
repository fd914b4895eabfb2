/// <summary>
/// Sub-theme variants of a cell, plus the single main theme NewYork.
/// </summary>
public enum enCellSubTheme {
	Default,
	City1,
	Park1,
	City2,
	Park2,
	Tutorial,
};

public enum enCellTheme {
	NewYork,
};
