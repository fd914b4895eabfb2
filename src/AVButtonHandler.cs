/*
 * Unity component base: subclasses must handle MouseUp, while MouseDown does nothing by default.
 */
using UnityEngine;

public abstract class AVButtonHandler : MonoBehaviour
{
	public virtual void MouseDown(string buttonName)
	{
	}

	public abstract void MouseUp(string buttonName);
}
