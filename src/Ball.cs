using UnityEngine;

public class Ball : MonoBehaviour
{
    private static int sIndex = 0;
    public int mIndox;
    public Vector3 myPosition;
    /****************移动球体携带的信息***************/
    // Use this for initialization
    void Awake()
    {
        // The shared counter numbers balls 0, 1, 2 in Awake order.
        mIndox = sIndex++;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
