using UnityEngine;

/// <summary>
/// An empty behaviour; attaching it adds no logic.
/// </summary>
public class GameTextValues : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
