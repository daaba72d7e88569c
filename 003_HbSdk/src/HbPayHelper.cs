using System.Diagnostics;
using UnityEngine;
using HbSdk.Listener;
using HbSdk.Pay;
using HbSdk.Type;

using Debug = UnityEngine.Debug;

/// <summary>
/// Thin subclass that only forwards the pay callback to the base class.
/// </summary>
public class HbPayHelper : HbPay {

	public HbPayHelper(IHbPayListener listener):base(listener){
	}

	public override void HbPayCallback (string args)
	{
		// Keep this call; without it the pay listener gets no result.
		base.HbPayCallback (args);
	}

	// Use this for initialization
	void Start () {

	}


	// Update is called once per frame
	void Update () {


	}
}
