/*
 * Pauses the game through the GameController object's gamecontroller on every focus change or app
 * pause, unless UserItem reports an open panel. On quit it writes the player data to a file whose
 * name is built from the data version.
 */
using Msg;
using UnityEngine;
using UnityEngine.UI;
using ZaldeVex;
using DG.Tweening;

public class ForcedPause : MonoBehaviour
{
    gamecontroller gameCon;
	// Use this for initialization
	void Start()
	{
		gameCon = GameObject.Find("GameController").GetComponent<gamecontroller>();
    }
	
	// Update is called once per frame
	void Update()
	{

	}

    void OnApplicationFocus(bool hasFocus)
    {
        if (UserItem.instance.mOpenPanel == true)
            return;
        gameCon.pauseEvent_pause();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (UserItem.instance.mOpenPanel == true)
            return;
        gameCon.pauseEvent_pause();
    }

    void OnApplicationQuit()
    {
        BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, UserItem.instance.version), UserItem.instance.player);
    }


}
