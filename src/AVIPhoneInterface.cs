using UnityEngine;

/// <summary>
/// Always reports false here, so callers take the non-iPad path.
/// </summary>
class AVIPhoneInterface {
	// Determine if the device is an iPad.
	public static bool iOSDeviceIsIpad()
	{
		return false;
	}
}
