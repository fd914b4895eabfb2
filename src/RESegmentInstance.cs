using System.Collections.Generic;
using TappyPlane;

/// <summary>
/// A segment of the level: a named run of tiles.
/// </summary>
public class RESegmentInstance : REBaseInstance
{
    /// <summary>
    /// Whether the segment takes part in a test run.
    /// </summary>
    public bool ShouldTest;

    public List<RETileData> Tiles = new List<RETileData>();

    /// <summary>
    /// The name the segment is listed and searched under.
    /// </summary>
    public string _GetHeirarchyName()
    {
        return Name;
    }
}
