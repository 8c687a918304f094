using UnityEngine;

public class shanshuo : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Toggles visibility every half second from the start, so one blink lasts one second.
        InvokeRepeating("shanshuo__",0,0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void shanshuo__()
    {
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
