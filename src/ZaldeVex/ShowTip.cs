using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZaldeVex.UIFormawork;

namespace ZaldeVex
{
    /// <summary>
    /// 提示: short tips that pop up over the UI and go back to the pool, and the dialog window.
    /// </summary>
    public class ShowTip
    {
        public static ShowTip instance = new ShowTip();

        private const string TipPath = "PoolGo/ShowTip";
        private const string DialogMessage = "ShowDialogueWindow";

        /// <summary>
        /// Tips on screen, oldest first; GameObjPool.Push removes the oldest when a tip goes back.
        /// </summary>
        public List<GameObject> mGoList = new List<GameObject>();

        public void ShowTips(string text)
        {
            ShowTips(text, Anim.BigToSmall);
        }

        public void ShowTips(string text, Anim anim)
        {
            GameObject go = GameObjPool.instance.Pool(TipPath, anim, Vector3.zero, GameObjPool.instance.Canvas());
            go.GetComponentInChildren<Text>().text = text;
            mGoList.Add(go);
        }

        /// <summary>
        /// Opens the dialog and sends it the type (a Dialog.DialogType name) with the translation
        /// keys of its title, description, confirm and cancel labels.
        /// </summary>
        public void ShowDialogueWindow(string type, string title, string des, string sure, string cancel)
        {
            // The dialog listens for the first queued message type when it is created.
            MessageCenter.mMsgTypeList.Add(DialogMessage);
            UIManager.GetInstance().ShowUIForms(XConsts.Dialog);
            MessageCenter.SendMessage(DialogMessage, new KeyValuesUpdate(type, new string[] { title, des, sure, cancel }));
        }
    }
}
