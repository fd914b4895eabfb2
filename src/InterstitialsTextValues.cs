/// <summary>
/// Static strings shown for video adverts that are missing or fail.
/// </summary>
public class InterstitialsTextValues
{
    public static string VideoAdvert = "Video Advert";
    public static string NoContentAvailable = "No Content Available";
    public static string AnErrorHasOccurred = "An Error Has Occurred";
}
