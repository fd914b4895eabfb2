/// <summary>
/// Where a segment may spawn: any theme, a sub-theme, a transition, or the tutorial.
/// </summary>
public enum SegmentSpawnLoc {
	Anywhere,
	City,
	City2,
	Park,
	Park2,
	FromCity,
	FromCity2,
	FromPark,
	FromPark2,
	Tutorial,
}
