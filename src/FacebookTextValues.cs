/// <summary>
/// Facebook text values.
/// </summary>
public class FacebookTextValues
{
    /// <summary>
    /// Captions used for Facebook failure messages.
    /// </summary>
    public static string Failed = "Failed";
    public static string FailedToPost = "Failed To Post";
}
