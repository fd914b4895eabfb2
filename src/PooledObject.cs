/*
 * Caches its own GameObject, its Transform and every MeshRenderer in its children when it wakes.
 */
using UnityEngine;

public class PooledObject : MonoBehaviour {
	
	//  Pertinant details about the object.
	public GameObject prefab;
	public bool Active;
	public bool DisableRenderers;
	
	public MeshRenderer[] Renderers = null;
	
	
    public GameObject gameObjCached = null;
    public Transform transformCached = null;

    void Awake() {
    	
	    // The cached references are filled only when transformCached is unset. The renderer array
	    // is rebuilt on every Awake.
	    if( transformCached == null ) {
		    gameObjCached = gameObject;
		    transformCached = gameObjCached.transform;
	    }
		
		Renderers = gameObjCached.GetComponentsInChildren<MeshRenderer>();
    }

}
