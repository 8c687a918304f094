/*
 * Persistent singleton that owns the TCP connection to the game server and a request/response
 * layer over it. Incoming frames go to OnMsgReceiveDo, which reads their MsgType and calls the
 * handler stored in OpFuncs. DoRequest installs a one-shot handler for the reply type and runs the
 * send action. It waits until the reply arrives or the connection drops, then clears the handler.
 * The request coroutines use DoRequest. LoopPing keeps a permanent ThePong handler and sends a
 * ping every five seconds. Update pumps mClient each frame.
 */
using ZaldeVex;
using Google.Protobuf;
using Msg;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using UnityEngine;

public class MainClient : MonoSingleton<MainClient> {

    private TCPClientEx mClient;
    /// <summary>
    /// Invoked from OnDisconnectDo, both on a failed connect and on a later disconnect.
    /// </summary>
    public Action OnDisconnected;
    /// <summary>
    /// 指示ping值
    /// </summary>
    [HideInInspector]
    public int Ping;
    /// <summary>
    /// 连接中
    /// </summary>
    private bool mIsConnecting;

    /// <summary>
    /// 轮寻协程
    /// </summary>
    private Coroutine mLoopPing;
    /// <summary>
    /// 回调
    /// </summary>
    public Dictionary<MsgType, Action<byte[]>> OpFuncs = new Dictionary<MsgType, Action<byte[]>>();
    /// <summary>
    /// 是否已连接
    /// </summary>
    public bool Connected {
        // With no client object the connection counts as down, which is the state after
        // OnDisconnectDo clears mClient.
        get {
            if (mClient == null) {
                return false;
            }
            return mClient.Connected;
        }
    }

    /// <summary>
    /// 断开连接
    /// </summary>
    public void Disconnect() {
        if (mClient != null) {
            mClient.Disconnect();
            mClient = null;
        }
    }

    /// <summary>
    /// 连接
    /// </summary>
    public IEnumerator Connect(string ip, short port) {
        // While this is true, DoRequest and Send wait rather than starting a second connect.
        mIsConnecting = true;

        bool hasResult = false;
        if (mClient != null && mClient.Connected) {
            Debug.LogError("MainClient has had mClient");
            yield return null;
        }
        if (mClient == null) {
            mClient = new TCPClientEx();
        }

        if (!Connected) {
            try {
                // A host name is resolved and only the first address is used; a lookup failure
                // lands in the catch and is handled as a disconnect.
                IPAddress[] ips = Dns.GetHostAddresses(ip);
                Debug.Log(ips[0] + string.Format(":{0}", port));
                //结果回调
                mClient.OnResult = (bool success) => {
                    if (!success) {
                        //如果连接错误
                        OnDisconnectDo();
                    }
                    hasResult = true;
                };
                //断开回调
                mClient.OnDisconnected = OnDisconnectDo;
                //收到消息回调
                mClient.OnMsgReceived = OnMsgReceiveDo;
                //开始连接
                mClient.BeginConnect(ips[0], port);
            }
            catch {
                OnDisconnectDo();
                hasResult = true;
            }
        }
        Debug.Log("Wait Connected");
        // Waits one frame at a time for a result set by the callback or the catch.
        while (!hasResult) {
            yield return null;
        }
        Debug.Log("Connected OK");
        mIsConnecting = false;
    }

    /// <summary>
    /// 断开回调
    /// </summary>
    private void OnDisconnectDo() {
        // Dropping the client makes Connected false, so the next request creates a new TCPClientEx
        // and reconnects.
        mClient = null;
        Debug.Log("与服务器断开连接");
        if (OnDisconnected != null) {
            OnDisconnected();
        }
        // The running scene hears of the loss through the director's dispatcher (none before
        // Director.Create).
        if (Director.Instance.EventDispatcher != null) {
            Director.Instance.EventDispatcher.dispatchEvent(Director.EVENT_NET_DISCONNECTED);
        }
        Debug.Log("Disconnect and goto loginScene");
    }

    /// <summary>
    /// 收到消息回调
    /// </summary>
    /// <param name="bmsg"></param>
    private void OnMsgReceiveDo(byte[] bmsg) {
        // Types with no entry are logged; a null entry, left by a finished DoRequest, is logged as
        // well.
        MsgType t = Packer.UnpackMsgType(bmsg);
        if (OpFuncs.ContainsKey(t)) {
            if (OpFuncs[t] != null) {
                OpFuncs[t](bmsg);
            }
            else {
                Debug.Log("msg is null of" + t);
            }
        }
        else {
            Debug.Log("无法处理操作码  " + t);
        }
    }

    void Awake() {
        Debug.Log("MainClient Awake");
        // Keeps the connection and its handlers alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    void Start() {
        StartCoroutine(LoopPing());
    }

    void OnDestroy() {
        Debug.Log("MainClient OnDestroy");
    }

    private void Update() {
        //检查网络
        if (mClient != null) {
            mClient.Update(Time.deltaTime);
        }
        //网络没有连接
        if (!Connected) {
            return;
        }
    }

    private IEnumerator LoopPing() {
        // Send and receive times are milliseconds since a fixed local-clock reference; the Pong
        // echoes SendTime, so sent at 1000 and answered at 1045 gives Ping 45.
        DateTime st = new DateTime(2017, 1, 1);
        OpFuncs[MsgType.ThePong] = (byte[] bmsg) => {
            Pong pong = new Pong();
            Packer.UnpackMsg<Pong>(bmsg, pong);
            Ping = (int)(DateTime.Now.Subtract(st).TotalMilliseconds - pong.SendTime);
            Debug.LogFormat("Ping rtt {0}ms", Ping);
        };
        while (true) {
            yield return new WaitForSeconds(5);
            if (Connected == true) {
                Msg.Ping ping = new Msg.Ping {
                    SendTime = (long)(DateTime.Now.Subtract(st).TotalMilliseconds),
                };
                byte[] bping = Packer.PackMsg<Msg.Ping>(ping, MsgType.ThePing);
                //发送ping
                if (Connected && mClient != null && !mPause) {
                    Debug.LogFormat("Send Ping " + ping.SendTime);
                    SendBMsg(bping);
                }
            }
        }
    }

    /// <summary>
    /// 通用请求方法
    /// </summary>
    /// <param name="t">操作类型</param>
    /// <param name="sendAct">发送构造方法</param>
    /// <param name="receiveAct">接收回调方法</param>
    private IEnumerator DoRequest(MsgType t, Action sendAct, Action<byte[]> receiveAct) {
        // Requests reconnect on their own when the link is down and no connect is already running.
        if (!Connected && !mIsConnecting) {
            yield return Connect("game-server.example", XConsts._PORT_GLOBAL_RELEASE);
        }

        // Also covers a connect started by another coroutine.
        while (mIsConnecting) {
            yield return null;
        }

        bool ok = false;
        Action<byte[]> act = (byte[] bmsg) => {
            receiveAct(bmsg);
            ok = true;
        };

        // Only one handler is kept per type; this assignment replaces any handler already
        // registered for t.
        OpFuncs[t] = act;

        sendAct();

        // Also ends if the connection drops, in which case receiveAct is never called.
        while (!ok && Connected) {
            yield return null;
        }

        // The entry is set to null, not removed, so a late reply of this type is logged and
        // ignored.
        OpFuncs[t] = null;
    }

    #region 网络请求方法
    /// <summary>
    /// 设备登录
    /// </summary>
    public IEnumerator DeviceLogin(string userType, string dvId, string userName, long userId) {
        // Sends the device's identity; a reply with Err 0 is stored in UserItem.instance.MsgA, and
        // other errors are not acted on.
        UserInfo userInfo = new UserInfo();
        userInfo.UserType = userType;
        userInfo.UserId = userId;
        userInfo.UserName = userName;
        userInfo.DeviceId = dvId;
        yield return DoRequest(MsgType.TheRegistA, () => {
            RegistR r = new RegistR {
                User = userInfo
            };
            // Sent through SendBMsg directly, since DoRequest has already made sure of the
            // connection.
            byte[] bmsg = Packer.PackMsg<RegistR>(r, MsgType.TheRegistR);
            SendBMsg(bmsg);
        }, (byte[] bmsg) => {
            RegistA rep = new RegistA();
            Packer.UnpackMsg<RegistA>(bmsg, rep);

            if (rep.Err == 0) {
                UserItem.instance.MsgA = rep;
            }
        });
    }

    /// <summary>
    /// 获取仅包含玩家个人信息的排行榜
    /// </summary>
    /// <param name="user"></param>
    /// <returns></returns>
    public IEnumerator GetMyRank(UserInfo user, Action<GetMyRankA> cb) {
        yield return DoRequest(MsgType.TheGetMyRankA, () => {
            GetMyRankR jRequest = new GetMyRankR {
                GameName = XConsts.GetGameName(),
                RankType = 3,
                User = user
            };
            WriteMsg<GetMyRankR>(MsgType.TheGetMyRankR, jRequest);
        }, (byte[] bmsg) => {
            GetMyRankA rep = new GetMyRankA();
            Packer.UnpackMsg<GetMyRankA>(bmsg, rep);
            cb(rep);
        });
    }

    /// <summary>
    /// 获取排行榜
    /// </summary>
    /// <param name="gameName"></param>
    /// <param name="rankType"></param>
    /// <param name="userInfo"></param>
    /// <returns></returns>
    public IEnumerator GetRankingInfo(string gameName, int rankType, UserInfo userInfo, Action<GetRankingInfoA> callBack) {
        yield return DoRequest(MsgType.TheGetRankingInfoA, () => {
            GetRankingInfoR jRequest = new GetRankingInfoR {
                GameName = gameName,
                RankType = rankType,
                User = userInfo
            };
            WriteMsg<GetRankingInfoR>(MsgType.TheGetRankingInfoR, jRequest);
        }, (byte[] bmsg) => {
            GetRankingInfoA rep = new GetRankingInfoA();
            Packer.UnpackMsg<GetRankingInfoA>(bmsg, rep);
            // Caches the reply in RankList under its rank type; any type other than 1 or 2 is
            // stored under 3.
            if (rep.RankType == 1) {
                if (UserItem.instance.RankList.ContainsKey(1))
                    UserItem.instance.RankList[1] = rep;
                else
                    UserItem.instance.RankList.Add(1, rep);
            }
            else if (rep.RankType == 2) {
                if (UserItem.instance.RankList.ContainsKey(2))
                    UserItem.instance.RankList[2] = rep;
                else
                    UserItem.instance.RankList.Add(2, rep);
            }
            else {
                if (UserItem.instance.RankList.ContainsKey(3))
                    UserItem.instance.RankList[3] = rep;
                else
                    UserItem.instance.RankList.Add(3, rep);
            }

            callBack(rep);
        });
    }

    /// <summary>
    /// 上传
    /// </summary>
    /// <param name="rankType">1 最高分数成就 2 最高分数 3 皇冠</param>
    /// <returns></returns>
    public IEnumerator Upload(int rankType, int score, UserInfo user) {
        yield return DoRequest(MsgType.TheUploadA, () => {
            UploadR upR = new UploadR();
            upR.GameName = XConsts.GetGameName();
            upR.RankType = rankType;
            upR.User = user;
            upR.Score = score;
            // The flag is cleared without saving before sending; the reply's RankType sets it true
            // and saves, so an unanswered upload leaves it false only in memory.
            if (UserItem.instance.player != null)
                SetUploaded(rankType, false);
            Debug.Log("Upload 3");
            WriteMsg<UploadR>(MsgType.TheUploadR, upR);
        }, (byte[] bmsg) => {
            UploadA upA = new UploadA();
            Packer.UnpackMsg<UploadA>(bmsg, upA);
            if (UserItem.instance.player != null) {
                SetUploaded(upA.RankType, true);
            }
        });
    }

    /// <summary>
    /// Maps rank type 1, 2, 3 to the three upload flags; other values change no flag but still save
    /// when uploaded is true.
    /// </summary>
    private void SetUploaded(int rankType, bool uploaded) {
        switch (rankType) {
            case 1:
                UserItem.instance.player.AchievementOne = uploaded;
                break;
            case 2:
                UserItem.instance.player.MaxScoreTwo = uploaded;
                break;
            case 3:
                UserItem.instance.player.MaxStartThree = uploaded;
                break;
        }
        if (uploaded) {
            BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, UserItem.instance.version), UserItem.instance.player);
        }
    }
    /// <summary>
    /// 发送消息
    /// </summary>
    public void WriteMsg<T>(MsgType t, T msg) where T : IMessage {
        // Runs as a coroutine so it can reconnect first; the message is dropped if the link is
        // still down afterwards.
        StartCoroutine(Send<T>(t, msg));
    }

    private IEnumerator Send<T>(MsgType t, T msg) where T : IMessage {
        if (!Connected && !mIsConnecting) {
            //强制重新登陆
            yield return Connect("game-server.example", XConsts._PORT_GLOBAL_RELEASE);
        }

        if (Connected) {
            byte[] bmsg = Packer.PackMsg<T>(msg, t);
            SendBMsg(bmsg);
        }
    }
    /// <summary>
    /// 发送消息
    /// </summary>
    public void SendMsg<T>(MsgType t, T msg) where T : IMessage {
        // Sends at once with no reconnect; SendBMsg drops it when not connected.
        byte[] bmsg = Packer.PackMsg<T>(msg, t);
        SendBMsg(bmsg);
    }
    #endregion

    /// <summary>
    /// 发送消息
    /// </summary>
    private void SendBMsg(byte[] bmsg) {
        if (mClient != null && Connected) {
            mClient.Send(bmsg);
        }
    }

    /// <summary>
    /// 处于暂停状态
    /// </summary>
    private bool mPause;

    void OnApplicationFocus(bool hasFocus) {
        // Losing focus counts as paused, which suppresses pings.
        mPause = !hasFocus;
    }

    void OnApplicationPause(bool pauseStatus) {
        mPause = pauseStatus;
    }
}
