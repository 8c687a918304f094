using UnityEngine;

/// <summary>
/// Spins the object about the -Z axis.
/// </summary>
public class color_rotation : MonoBehaviour
{
    GameObject child;
    float speed;
    // Start is called before the first frame update
    void Start()
    {
        speed = 5;
    }

    void FixedUpdate()
    {
        // Rotates 5 degrees per physics step, so the spin rate follows the fixed timestep, not the
        // frame rate.
        transform.Rotate(Vector3.back * speed);
    }
}
