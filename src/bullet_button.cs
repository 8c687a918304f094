using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Holds the head reference for the shoot button. It has no behaviour of its own.
/// </summary>
public class bullet_button : MonoBehaviour
{
    public headController headcontroller;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
