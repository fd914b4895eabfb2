using UnityEngine;

/// <summary>
/// Bit flags: a combined position is one vertical bit ORed with one horizontal bit, for example
/// BottomLeft equals 2|4, which is 6.
/// </summary>
public enum AVAdPositionConfiguration {
	eAdConfigTop = (1 << 0),        
	eAdConfigBottom = (1 << 1),
	eAdConfigLeft = (1 << 2),
	eAdConfigRight = (1 << 3),   
	eAdConfigCenter = (1 << 4),
	eAdConfigBottomLeft = (1 << 1) | (1 << 2),
	eAdConfigBottomRight = (1 << 1) | (1 << 3),
	eAdConfigBottomCenter = (1 << 1) | (1 << 4),
	eAdConfigTopLeft = (1 << 0) | (1 << 2),
	eAdConfigTopRight = (1 << 0) | (1 << 3),
	eAdConfigTopCenter = (1 << 0) | (1 << 4),
}

public enum AVMsgBoxResponse {
	YES,
	NO,
	OK,
};

public enum AVMsgBoxType {
	YES_NO,
	OK
};

public enum AVScaleType {
	Width,    // Stretch to width of the phone
	Height,   // Stretch to height of the phone
	Both,     // Stretch to width and height
	NoScale   // Don't scale
};

/// <summary>
/// Receives the button the user pressed in a message box.
/// </summary>
public delegate void AVMsgBoxHandler(AVMsgBoxResponse response);
