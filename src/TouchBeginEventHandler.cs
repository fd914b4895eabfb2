/*
 * Delegate signatures for touch events. Begin, tap, end, double tap and move receive the Unity
 * Touch, while swipe receives a Swipe.SwipeDirection instead; each also gets the sender.
 */
using UnityEngine;

public delegate void TouchBeginEventHandler (
    object sender,
    Touch t
    );

public delegate void TouchTapEventHandler (
    object sender,
    Touch t
    );

public delegate void TouchEndedEventHandler (
    object sender,
    Touch t
    );

public delegate void TouchSwipeEventHandler (
    object sender,
    Swipe.SwipeDirection s
    );

public delegate void TouchDoubleTapEventHandler (
    object sender,
    Touch t
    );

public delegate void TouchMovedEventHandler (
    object sender,
    Touch t
    );
