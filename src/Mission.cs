using System.Collections.Generic;

public class Mission
{
    /// <summary>
    /// Progress made towards each kind of mission.
    /// </summary>
    public static Dictionary<MissionType, int> Progress = new Dictionary<MissionType, int>();

    public static void AddProgressToMissions(MissionType type, int amount)
    {
        int progress;
        Progress.TryGetValue(type, out progress);
        Progress[type] = progress + amount;
    }
}
