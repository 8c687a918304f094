using UnityEngine;

/// <summary>
/// The mask on the "MaskHead" object: while it is open it stays over main_gb, the player's head.
/// </summary>
public class MaskHesd : MonoBehaviour
{
    public bool IsOpen;
    public GameObject main_gb;

    void LateUpdate()
    {
        if (IsOpen && main_gb != null)
        {
            transform.position = main_gb.transform.position;
        }
    }
}
