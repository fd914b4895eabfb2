namespace TappyPlane
{
    /// <summary>
    /// What stands in the editor's workspace: a tile or a segment, known by its name.
    /// </summary>
    public class REBaseInstance
    {
        public string Name;
    }
}
