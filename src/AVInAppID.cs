/// <summary>
/// One product of the purchase catalogue; OnBought grants it.
/// </summary>
public class AVInAppID
{
    public string Name;
    public string Price;
    public string AndroidID;
    public string iOSID;
    public string WindowsPhoneID;
    public string AmazonID;
    public string Display;
    public bool isConsumable;
    public bool Managed;
    public InAppBoughtFunction OnBought;
}
