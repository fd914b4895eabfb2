/*
 * Mac ratings manager; AskToRate only defers to the base implementation.
 */
using UnityEngine;

public class AVRatingsManagerMac : AVRatingsManager
{

	// Use this for initialization
	protected override void OnStart ()
	{
		base.OnStart();
		
		
	}
	
	
	public override void AskToRate ()
	{
		base.AskToRate ();
	}
}
