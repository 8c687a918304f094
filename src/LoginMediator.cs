/*
 * Runs device login as a coroutine. It connects to the game server if no connection is open, then
 * sends a device login with the UDID, empty user type and name, and user id -1. It finishes with a
 * 0.3 second wait. Login starts it on this MonoBehaviour.
 */
using ZaldeVex;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoginMediator : MonoBehaviour {

    private void Awake() {
    }

    public void Login() {
        StartCoroutine(IELogin());
    }

    /// <summary>
    /// 设备登录
    /// </summary>
    public IEnumerator IELogin() {
        var str = string.Empty;

        //连接
        str = "Connect game-server.example:" + XConsts._PORT_GLOBAL_RELEASE;
        UnityEngine.Debug.LogFormat("Connect Server{0}", str);
        if (!MainClient.instance.Connected) {
            yield return MainClient.instance.Connect("game-server.example", XConsts._PORT_GLOBAL_RELEASE);
        }

        //设备登录
        string userType = string.Empty;
        string userName = string.Empty;
        long userId = -1;
        var dvid = XTools.GetUDID();
        // region only appears in the log line; it is not sent.
        string region = "CN";
        str = dvid + " of " + region + " Login";
        UnityEngine.Debug.LogFormat("设备信息:{0}", str);
        yield return MainClient.instance.DeviceLogin(userType, dvid, userName, userId);

        str = "Start UpdateConfig";
        Debug.Log(str);
        str = "Logined and go on";
        Debug.Log(str);

        yield return new WaitForSeconds(0.3f);
    }
}
