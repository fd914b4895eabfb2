/// <summary>
/// Static rating, version and email entry points; every body is empty, and GetVersion returns an
/// empty string.
/// </summary>
public class AVRatingsManagerBinding
{
	
	public static void AskToRate(string appName)
	{

    }

    public static string GetVersion()
    {
        return string.Empty;
    }

    public static void OpenEmail(string sendTo, string subject, string contents)
    {

    }
	
}
