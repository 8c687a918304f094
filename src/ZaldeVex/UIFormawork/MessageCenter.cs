/*
 * Static publish/subscribe registry keyed by message-type strings. Handlers for a type are
 * combined into one multicast delegate. SendMessage calls them all synchronously with the given
 * KeyValuesUpdate. All state is static and shared by every caller.
 */
using System.Collections.Generic;


namespace ZaldeVex.UIFormawork
{
    public class MessageCenter
    {
        public delegate void DelMessageDelivery(KeyValuesUpdate kv);
        //保存由消息类型和响应这个消息的方法
        public static Dictionary<string, DelMessageDelivery> _dicMessages = new Dictionary<string, DelMessageDelivery>();

        //为添加的消息类型添加响应的方法
        public static void AddMsgListener(string messageType, DelMessageDelivery handler)
        {
            if (!_dicMessages.ContainsKey(messageType))
            {
                // A null entry is added first, so the += below has a key to combine into.
                _dicMessages.Add(messageType, null);
            }
            _dicMessages[messageType] += handler;
        }

        public static void RemoveMsgListener(string messageType, DelMessageDelivery handler)
        {
            if (_dicMessages.ContainsKey(messageType))
            {
                // The key stays even when its delegate becomes null, and SendMessage skips null
                // handlers.
                _dicMessages[messageType] -= handler;
            }
        }

        public static void ClearALLMsgListener()
        {
            if (_dicMessages != null)
            {
                _dicMessages.Clear();
            }
        }
        public static List<string> mMsgTypeList = new List<string>();
        //向消息中心发送消息
        public static void SendMessage(string messageType, KeyValuesUpdate kv)
        {
            DelMessageDelivery handler;
            if (_dicMessages.TryGetValue(messageType, out handler))
            {
                if (handler != null)
                {
                    // Removes one occurrence of this type from mMsgTypeList before the handlers
                    // run.
                    mMsgTypeList.Remove(messageType);
                    // Handlers run in the order they were added, on the caller's thread.
                    handler(kv);
                }
            }
        }
    }
}
