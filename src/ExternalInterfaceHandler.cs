using UnityEngine;

/// <summary>
/// Bridge to the phone. Sits on the object that survives scene loads (BackButtonScript's).
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
	public static ExternalInterfaceHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	// The phone's toast; here the message is only logged.
	public void ShowToastMsg(string msg)
	{
		Debug.Log(msg);
	}
}
