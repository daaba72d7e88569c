using UnityEngine;
using HbSdk;

/// <summary>
/// Sends one analytics event each time this component's scene starts.
/// </summary>
public class Youmeng : MonoBehaviour {
	// Use this for initialization
	void Start () {
		HbSdk.Umeng.HbUmeng umeng = new HbSdk.Umeng.HbUmeng ();
		// Event id must match one registered on the analytics side.
		umeng.onEvent ("myeventId");

	}	
	// Update is called once per frame
	void Update () {
	}
}
