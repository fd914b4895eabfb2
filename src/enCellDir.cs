public enum enCellDir {
	North,
	East,
	West,
	South,

	/// <summary>
	/// The combined values cover cells open on both opposite sides.
	/// </summary>
	NorthSouth,    // north and south
	EastWest,      // east and west
	None,
};
