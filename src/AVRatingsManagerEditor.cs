/*
 * Editor ratings manager: asking to rate only logs a message before the base handling.
 */
using UnityEngine;



public class AVRatingsManagerEditor : AVRatingsManager
{

	// Use this for initialization
	protected override void OnStart ()
	{
		base.OnStart();
	}

	public override void AskToRate ()
    {
		Debug.Log("Asking to rate");
		base.AskToRate ();
	}
}
