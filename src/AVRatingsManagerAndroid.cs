/*
 * Android ratings manager that opens the store rating flow for a fixed app identifier, then runs
 * the base handling; email and version calls go to the Android notification interface.
 */
using UnityEngine;



public class AVRatingsManagerAndroid : AVRatingsManager
{

	// Use this for initialization
	protected override void OnStart ()
	{
		base.OnStart();
	}

	public override void AskToRate ()
	{
        string appID = "";

        // Hard-coded package identifier; the empty initial value is always overwritten.
        appID = "com.ixnono.animalfarmrun";


        AVAndroidInterface.RateGame("Pony Racing 3D", appID);

		base.AskToRate ();
	}



    public override void OpenEmail(string sendTo, string subject, string contents)
    {
        AVAndroidInterface.Notification.OpenEmail(sendTo, subject, contents);

    }

    public override string GetVersion()
    {
        return AVAndroidInterface.Notification.GetVersion();
    }
}
