/*
 * Pools reusable instances, keyed by the prefab they were made from. Static methods forward to the
 * single Manager set in Awake, so that Awake must run before any of them is called. Create hands
 * back the first idle instance of a prefab, or instantiates a new one under this transform, then
 * activates it and places it. Recycle deactivates pooled instances rather than destroying them.
 * _NUKE destroys every pooled instance and forgets all pools.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolingManager : MonoBehaviour
{
	
	//  Where we save all the Pools keyed by the mohter prefab.
	public class ManagedObjectPool 
	{
		/// <summary>
		/// The list holds both in-use and idle instances, told apart by activeInScene. It only
		/// grows until _NUKEALL clears it.
		/// </summary>
		public List<AVManagedGameObject> Objects = new List<AVManagedGameObject>();
	}
	
	/// <summary>
	/// Each Awake overwrites this, so the last PoolingManager to wake serves all static calls.
	/// </summary>
	static private PoolingManager Manager;
	
	/// <summary>
	/// Keys are the source prefabs, not the instances made from them.
	/// </summary>
	private Dictionary<GameObject, ManagedObjectPool> m_ManagedObjectPools = new Dictionary<GameObject, ManagedObjectPool>();
	
	
	
	static public AVManagedGameObject Create(GameObject prefab)
	{
		return Create( prefab, Vector3.zero );
	}
	
	static public AVManagedGameObject CreateRandom( GameObject[] prefab ){
		
		// The int overload of Random.Range excludes the maximum, so a 3-element array yields index
		// 0, 1 or 2.
		return Create( prefab[Random.Range(0,prefab.Length)] , Vector3.zero );
		
	}
	
	static public AVManagedGameObject Create( GameObject prefab, Vector3 position ) {
	
		return Create( prefab, position , Quaternion.identity );
		
	}
	
	static public AVManagedGameObject Create( GameObject prefab, Vector3 position, Quaternion rotation ) {
		
		return Manager.GetPrefabObject( prefab, position, rotation );
	}
	
	static public void Recycle( AVManagedGameObject obj ) {
		
		if ( obj == null ) {
			return;
		}
		
		Manager.DestroyManagedGameObject ( obj );
		
	}
	
	
	static public void Recycle( GameObject obj ) {
		
		if ( obj == null ) {
			return;
		}
		
		Manager.DestroyObject ( obj );
		
	}
	
	static public void _NUKE() {
	
		Manager._NUKEALL ();
		
	}
	
	private void Awake() {
		
		Manager = this;
		
	}
	
	private AVManagedGameObject GetPrefabObject( GameObject prefab, Vector3 position, Quaternion rotation ) {
		
		// The pool is created on first use, so FindPrefabInPool can index the dictionary without a
		// missing-key check.
		if ( !m_ManagedObjectPools.ContainsKey( prefab ) ) {
			m_ManagedObjectPools.Add( prefab, new ManagedObjectPool() );
		}
		
		AVManagedGameObject obj = FindPrefabInPool( prefab );
		
		if ( obj == null ) {
			obj = CreateNewPrefabInPool( prefab );
		}
		
		// Setting the flag marks the instance as taken, so FindPrefabInPool skips it until it is
		// recycled.
		obj.activeInScene = true;
		obj.gameObject.SetActive( true );
		
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		
		return obj;
	}
	
	//  Find an unused prefab.
	private AVManagedGameObject FindPrefabInPool( GameObject prefab ) {
		
		ManagedObjectPool pool = m_ManagedObjectPools[ prefab ];
		
		int count = pool.Objects.Count;
		
		// This is a linear scan that returns the first idle instance, so its cost grows with the
		// pool size.
		for ( int i = 0; i < count; i++ ) {
			
			AVManagedGameObject obj = pool.Objects[ i ];
			
			if ( !obj.activeInScene ) {
				return ( obj );
			}
		}
		
		return ( null );
	}
	
	private AVManagedGameObject CreateNewPrefabInPool( GameObject prefab ) {
		
		// Each new instance remembers its prefab, joins that prefab's list and is parented under
		// the manager.
		AVManagedGameObject obj = new AVManagedGameObject( GameObject.Instantiate( prefab ) as GameObject );
		
		obj.prefab = prefab;
		
		m_ManagedObjectPools[ prefab ].Objects.Add( obj );
		
		obj.transform.parent = transform;
		
		
		return obj;
	}
	
	private void DestroyManagedGameObject( AVManagedGameObject obj ) {
		
		// Clearing the flag makes the instance available for reuse. The object is deactivated, not
		// destroyed.
		obj.activeInScene = false;
		
		obj.gameObject.SetActive( false );
		
	}
	
	private void DestroyObject( GameObject obj ) {
		
		if ( obj == null ) {
			return;
		}
		
		// A prefab key deactivates every instance in its pool. Any other GameObject, including a
		// pooled instance's own GameObject, is destroyed outright.
		if ( m_ManagedObjectPools.ContainsKey( obj ) ) {
			
			ManagedObjectPool pool =  m_ManagedObjectPools[ obj ];
				
			int count = pool.Objects.Count;
			for ( int i = 0; i < count; i++ ) {
				DestroyManagedGameObject( pool.Objects[ i ] );
			}
			return;
			
		}
		
		Destroy ( obj );
		
	}
	
	private void _NUKEALL() {
		
		// All instance GameObjects are destroyed, then every list and the dictionary are cleared,
		// so the next Create starts with empty pools.
		foreach( ManagedObjectPool pool in m_ManagedObjectPools.Values ) {   
			
			
			int count = pool.Objects.Count;
			for( int i = 0; i < count; i++ ) {
				Destroy( pool.Objects[ i ].gameObject );
			}
			
			//  Wipe Recycler.
			pool.Objects.Clear();
		}
		
		m_ManagedObjectPools.Clear();
		
	}
	
	private void _NUKEOBJECT( GameObject obj ) {
		
		Destroy( obj );
		
	}
}
