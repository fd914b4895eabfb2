/*
 * Moves an object along a falling, spinning path when broken and restores its first recorded local
 * pose on reset. ResetPosition must run first, since it caches the transform that Position and
 * Break use.
 */
using UnityEngine;
using System.Collections;

public class AGBreakableObject : MonoBehaviour
{
	Vector3 		m_InitialPosition;
	Vector3 		m_InitialRotation;
	Transform 		m_CachedTransform = null;
	public bool 	IsActive = true;
	
	
	public Vector3 Position { get { return m_CachedTransform.position; } }
	
	
	public void ResetPosition( )
	{
		// Only the first call records the starting local pose; later calls just restore it.
		if( m_CachedTransform == null )
		{
			m_CachedTransform = transform;
			m_InitialPosition = m_CachedTransform.localPosition;
			m_InitialRotation = m_CachedTransform.localRotation.eulerAngles;
		}
		
		m_CachedTransform.localPosition = m_InitialPosition;
		m_CachedTransform.localRotation = Quaternion.Euler( m_InitialRotation );
		IsActive = true;
	}
	
	
	public void BreakWithVelocity( Vector3 velocity )
	{
		IsActive = false;
		StartCoroutine( Break( velocity, Vector3.zero ) );
	}
	
	
	public void BreakWithVelocity( Vector3 velocity, Vector3 rotVelocity )
	{
		IsActive = false;
		StartCoroutine( Break( velocity, rotVelocity ) );
	}
	
	
	/// <summary>
	/// Loops once per frame until ResetPosition sets IsActive true. The y velocity drops by 7.38
	/// per second, so an upward speed of 5 reverses after about 0.68 seconds.
	/// </summary>
	IEnumerator Break( Vector3 vel, Vector3 rotVel )
	{
		Vector3 currentVelocity = vel;
		while( !IsActive )
		{
			m_CachedTransform.position += currentVelocity * Time.deltaTime;
			m_CachedTransform.Rotate( rotVel * Time.deltaTime );
			currentVelocity.y += -7.38f * Time.deltaTime;
			
			yield return new WaitForEndOfFrame( );
		}	
	}
}
