using UnityEngine;
using System.Collections.Generic;

public class BallManager : MonoBehaviour
{


    /// <summary>
    /// Each int key holds one Ball, and calling Add with a key already present throws.
    /// </summary>
    public Dictionary<int, Ball> ball_Dic = new Dictionary<int, Ball>();


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
