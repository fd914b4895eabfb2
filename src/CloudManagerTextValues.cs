/// <summary>
/// Static prompt strings for cloud-save messages; being non-readonly fields, they can be reassigned
/// at runtime.
/// </summary>
public class CloudManagerTextValues {

    public static string RestoreFromCloud = "Restore From Cloud";
    public static string CloudSaveAvailable = "Cloud Save Available";
    public static string CloudOutOfSynch = "Cloud Out Of Synch";
    public static string WouldYouLikeToUseCloud = "Would You Like To Use Cloud Save Data?";
}
