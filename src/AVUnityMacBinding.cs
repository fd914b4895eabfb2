/// <summary>
/// Static Mac entry points for alerts and in-app purchase requests, restores, tests and flushes;
/// every method body is empty.
/// </summary>
public class AVUnityMacBinding
{

	public static void ShowAlert(string title, string message)
	{
	
	}





    public static void RequestInAppPurchase(string purchaseID)
    {
        
    }

    public static void RequestRestorePurchases()
    {
        
    }

    public static void RequestTestPurchase(string id)
    {

    }
	
    public static void FlushPurchases()
    {

    }
}
