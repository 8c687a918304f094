/*
 * Scene that, on creation, frees unused assets and forces a garbage collection, then listens for
 * the director's network-disconnect event until it is destroyed; subclasses can override the
 * handler, which by default only logs a warning.
 */
using System;
using UnityEngine;
using ZaldeVex;

public class NetScene : BaseScene {
    public NetScene() { }


    public override SceneType Type()
    {
        return SceneType.EScene_Null;
    }

    public override string Name()
    {
        return "NetScene";
    }

    public override void OnCreate()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        Director.Instance.EventDispatcher.addEventListener(Director.EVENT_NET_DISCONNECTED, OnMainServerNetDisconnected);

        base.OnCreate();
    }

    public override void OnDestory()
    {
        // Removing the listener pairs with the registration in OnCreate.
        Director.Instance.EventDispatcher.removeEventListener(Director.EVENT_NET_DISCONNECTED, OnMainServerNetDisconnected);

        base.OnDestory();

    }
    protected virtual void OnMainServerNetDisconnected()
    {
        Debug.LogWarning("Net disconnected");

    }
}
