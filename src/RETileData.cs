using TappyPlane;

/// <summary>
/// A tile of the level, known by its name, which is unique across the master tile list.
/// </summary>
public class RETileData : REBaseInstance
{
}
