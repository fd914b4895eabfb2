/// <summary>
/// Static strings shown when prompting the player to rate the app.
/// </summary>
public class RatingsTextValues
{
    public static string RateThisApp = "Rate This App";
    public static string AreYouEnjoyingThisApp = "Are You Enjoying This App?";
    public static string WouldYouLikeToRateThisApp = "Would You Like To Rate This App?";
}
