/*
 * Creates the persistent Client object with LoginMediator, UserItem and TalkingDataStatus
 * components if none exists yet, then shows the main battle form.
 */
using UnityEngine;
using ZaldeVex.UIFormawork;

public class UIControoler : MonoBehaviour
{
    void Awake()
    {
        if (!GameObject.Find("Client"))
        {
            GameObject go = new GameObject("Client");
            go.AddComponent<LoginMediator>();
            go.AddComponent<UserItem>();
            go.AddComponent<TalkingDataStatus>();
        }
    }

    void Start()
    {
        UIManager.GetInstance().ShowUIForms("Battle/MainUIForm");
    }

}
