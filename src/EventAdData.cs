/// <summary>
/// Callback signatures for ad events; the image one receives a slot id.
/// </summary>
public delegate void EventAdData();
public delegate void EventAdImage(string slotId);
