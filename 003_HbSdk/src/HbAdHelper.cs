using System.Diagnostics;
using UnityEngine;
using HbSdk.Listener;
using HbSdk.Api;
using HbSdk.Type;

using Debug = UnityEngine.Debug;

/// <summary>
/// Thin subclass that only forwards the callback to the base class.
/// </summary>
public class HbAdHelper : HbAd {

	public HbAdHelper(IHbAdListener listener,HbAdType type):base(listener,type){
	}

	public override void HbCallback (string args)
	{
		// Keep this call; without it no ad listener is notified.
		base.HbCallback (args);
	}
		
	// Use this for initialization
	void Start () {

	}
	

	// Update is called once per frame
	void Update () {


	}
}
