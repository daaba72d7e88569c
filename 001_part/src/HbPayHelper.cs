using UnityEngine;
using HbSdk;
using HbSdk.Api;
using HbSdk.Pay;
using HbSdk.Listener;
using HbSdk.Type;

/// <summary>
/// Payment wrapper that hands every vendor callback string to the base class, which dispatches it
/// to the listener.
/// </summary>
public class HbPayHelper : HbPay
{
    //不要在这里实现回调，如果需要实现自己的逻辑就override相应的回调
    //通过构造函数传入一个监听就可以了
    public HbPayHelper(IHbPayListener listener): base(listener) {

    }

    //这里记得将参数传给上面，否则就会失去回调监听
    public override void HbPayCallback(string args){
        // Without this call the payment listener passed to the constructor gets no results.
        base.HbPayCallback(args);
    }
    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
