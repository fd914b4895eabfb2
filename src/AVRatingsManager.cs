using UnityEngine;

/// <summary>
/// Base of the per-platform rating managers. E-mail and version go through AVRatingsManagerBinding
/// unless a platform overrides them.
/// </summary>
public class AVRatingsManager : MonoBehaviour
{
	void Start()
	{
		OnStart();
	}

	protected virtual void OnStart()
	{
	}

	public virtual void AskToRate()
	{
	}

	public virtual void OpenEmail(string sendTo, string subject, string contents)
	{
		AVRatingsManagerBinding.OpenEmail(sendTo, subject, contents);
	}

	public virtual string GetVersion()
	{
		return AVRatingsManagerBinding.GetVersion();
	}
}
