/*
 * Runs the rename dialog. It localizes its labels and wires the close button and background mask
 * to close the panel. On confirm it validates the entered name, stores it in the user data, saves
 * the player record to disk and sends the new name to the server through a device login call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZaldeVex;
using ZaldeVex.UIFormawork;
using UnityEngine.SceneManagement;

public class RenamePanel : BaseUIForm
{
    GameObject closeButton;//关闭
    GameObject enterButton;//确定按钮
    InputField inputField;//输入框
    GameObject mask;//背景

    void Start()
    {
        // 多语言
        transform.Find("Image/title").GetComponent<Text>().text = Translator.Instance.GetText("RENAME");
        transform.Find("Image/InputField/Placeholder").GetComponent<Text>().text = Translator.Instance.GetText("CLICK_NEW_NAME");
        transform.Find("Image/button/Text").GetComponent<Text>().text = Translator.Instance.GetText("CONFIRM1");

        closeButton = transform.Find("Image/closeButton").gameObject;
        enterButton = transform.Find("Image/button").gameObject;
        inputField = transform.Find("Image/InputField").GetComponent<InputField>();

        EventTriggerListener.Get(closeButton).onClick += () => { CloseUIForm(); };
        EventTriggerListener.Get(enterButton).onClick += () => {

            // An empty name shows a tip and keeps the panel open; a name containing an ordinary
            // space character is rejected the same way, while other whitespace passes this check.
            if (string.IsNullOrEmpty(inputField.text))
            {
                ShowTip.instance.ShowTips(Translator.Instance.GetText("NAME_NOT_NULL"));
            }
            else if (!string.IsNullOrEmpty(inputField.text)&& inputField.text.IndexOf(" ", 0) != -1)
            {
                ShowTip.instance.ShowTips(Translator.Instance.GetText("NAME_NOT_SPACE"));//带空格
                return;
            }
            else
            {
                UserItem.instance.MsgA.User.UserName = inputField.text;
                UserItem.instance.player.userName = inputField.text;
                // The local file is written before the server request, and the success tip and
                // closing follow at once without waiting for UpdateName to finish.
                BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, UserItem.instance.version), UserItem.instance.player);
                StartCoroutine(UpdateName(inputField.text));
                ShowTip.instance.ShowTips(Translator.Instance.GetText("MODIFY_SUCCESS"));
                CloseUIForm();
            }
        };

        mask = transform.Find("mask").gameObject;
        EventTriggerListener.Get(mask).onClick += () => { CloseUIForm(); };

    }

    void Update()
    {

    }
    /// <summary>
    /// Resends the device login with the stored user type, device id and user id together with the
    /// new name, yielding on whatever DeviceLogin returns.
    /// </summary>
    IEnumerator UpdateName(string updateName)
    {

        string userType = UserItem.instance.MsgA.User.UserType;
        string dvid = UserItem.instance.MsgA.User.DeviceId;
        string userName = updateName;
        long userId = UserItem.instance.MsgA.User.UserId;
        yield return MainClient.instance.DeviceLogin(userType, dvid, userName, userId);

    }
}
