/*
 * iOS ratings manager that routes rating and version requests through the binding class and builds
 * emails as mailto URLs opened by the application.
 */
using UnityEngine;
using System;



public class AVRatingsManagerIOS : AVRatingsManager
{
	

	// Use this for initialization
	protected override void OnStart ()
	{
		base.OnStart();


	}
	

	public override void AskToRate ()
	{
		AVRatingsManagerBinding.AskToRate(string.Empty);

		base.AskToRate ();
	}

	public override void OpenEmail(string sendTo, string subject, string contents)
	{
        // Subject and body are percent-escaped; the recipient is inserted unescaped.
        Application.OpenURL("mailto:" + sendTo +"?subject=" + MyEscapeURL(subject) + "&body=" + MyEscapeURL(contents));



    }

    static private string MyEscapeURL (string url)
    {
        // EscapeURL encodes spaces as '+', which mail clients show literally, so they become %20.
        return WWW.EscapeURL(url).Replace("+","%20");
    }

    public override string GetVersion()
    {
		return AVRatingsManagerBinding.GetVersion();
    }
}
