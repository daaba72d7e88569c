using UnityEngine;
using HbSdk.Api;
using HbSdk.Listener;
using HbSdk.Type;

/// <summary>
/// Ad wrapper that hands every vendor callback string to the base class, which dispatches it to the
/// listener.
/// </summary>
public class HbAdHelper : HbAd
{
    //不要在这里实现回调，如果需要实现自己的逻辑就override相应的回调
    //通过构造函数传入一个监听就可以了
    public HbAdHelper(IHbAdListener listener,HbAdType type): base(listener,type) {

    }

    //这里记得将参数传给上面，否则就会失去回调监听
    public override void HbCallback(string args){

        // Without this call the listener passed to the constructor gets no callbacks.
        base.HbCallback(args);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Keeps the object across scene loads so ad callbacks still have a receiver.
        DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
