/// <summary>
/// Kinds of cell: start tile, run, crossroad, area transition, coin burst.
/// </summary>
public enum enCellType {
	StartTile,
	Run,
	CrossRoad,
	AreaTransition,
	CoinBurst,
};
