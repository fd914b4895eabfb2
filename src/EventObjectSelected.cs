/*
 * Callback signatures that report a chosen or nearest Transform with its index.
 */
using UnityEngine;

public delegate void EventObjectSelected(Transform trans, int index);
public delegate void EventNearestObject(Transform trans, int index);
