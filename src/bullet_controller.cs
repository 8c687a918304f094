/*
 * Slows and bounces a Rigidbody-driven shot. While bullet_bool is set, Update eases the velocity
 * toward zero and stops the shot once it is slow. The trigger callbacks bounce it off four
 * boundary tags: each bounce flips the component pointing into the wall, scales both horizontal
 * components by 0.6 and zeroes the vertical one. OnTriggerStay repeats the OnTriggerEnter rules so
 * that a shot still moving into a wall is turned back.
 */
using UnityEngine;

public class bullet_controller : MonoBehaviour
{
    public GameObject head_gb;
    Rigidbody ri;
    /// <summary>
    /// This field is not set in this class; Update clears it once the shot has stopped.
    /// </summary>
    public bool bullet_bool;
    float bullet_speed;

    // Start is called before the first frame update
    void Start()
    {
        ri = GetComponent<Rigidbody>();
        bullet_speed = 1.2f;
    }

    // Update is called once per frame
    void Update()
    {

        if (bullet_bool)
        {

            // Lerp by Time.deltaTime * 1.2 removes that fraction of the velocity each frame; at 60
            // fps each frame keeps about 98% of it.
            ri.velocity=Vector3.Lerp(ri.velocity,Vector3.zero,
                Time.deltaTime * bullet_speed);
            // Below 0.1 the velocity snaps to exactly zero and the slow-down ends, since Lerp
            // alone only approaches zero.
            if(Vector3.Distance(ri.velocity,Vector3.zero)< 0.1)
            {
                ri.velocity = Vector3.zero;
                bullet_bool = false;
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        // The left wall bounces only a shot moving left (x < 0). The first inner block handles z >
        // 0; after it x is positive, so the second block cannot fire as well. Example: (-5, 0, 2)
        // becomes (3, 0, 1.2). With z exactly 0, neither block changes the velocity.
        if (other.tag.Equals("boundary_left"))
        {
            if (ri.velocity.x * 0.6f < 0)
            {
                if (ri.velocity.z * 0.6f > 0)

                {
                    ri.velocity = new Vector3(-ri.velocity.x * 0.6f, 0, ri.velocity.z * 0.6f);
                }
            }
            if (ri.velocity.x * 0.6f < 0)
            {
                if (ri.velocity.z * 0.6f < 0)
                {
                    ri.velocity = new Vector3(-ri.velocity.x * 0.6f, 0, ri.velocity.z * 0.6f);
                }
            }
        }
        // Mirror of the left wall, for a shot moving right (x > 0).
        if (other.tag.Equals("boundary_right"))
        {
            if (ri.velocity.x * 0.6f > 0)
            {
                if (ri.velocity.z * 0.6f < 0)

                {
                    ri.velocity = new Vector3(-ri.velocity.x * 0.6f, 0, ri.velocity.z * 0.6f);
                }
            }
            if (ri.velocity.x * 0.6f > 0)
            {
                if (ri.velocity.z * 0.6f > 0)
                {
                    ri.velocity = new Vector3(-ri.velocity.x * 0.6f, 0, ri.velocity.z * 0.6f);
                }
            }
        }
        // The top wall flips z for a shot moving up (z > 0), whatever the sign of x, except when x
        // is exactly 0, which matches neither branch. Example: (2, 0, 4) becomes (1.2, 0, -2.4).
        if (other.tag.Equals("boundary_up"))
        {
            if (ri.velocity.x * 0.6f < 0)
            {
                if (ri.velocity.z * 0.6f > 0)

                {
                    ri.velocity = new Vector3(ri.velocity.x * 0.6f, 0, -ri.velocity.z * 0.6f);
                }
            }
            else if (ri.velocity.x * 0.6f > 0)
            {
                if (ri.velocity.z * 0.6f > 0)
                {
                    ri.velocity = new Vector3(ri.velocity.x * 0.6f, 0, -ri.velocity.z * 0.6f);
                }
            }
        }
        // The bottom wall flips z for z < 0, with the same exception for x exactly 0.
        if (other.tag.Equals("boundary_down"))
        {
            if (ri.velocity.x * 0.6f > 0)
            {
                if (ri.velocity.z * 0.6f < 0)

                {
                    ri.velocity = new Vector3(ri.velocity.x * 0.6f, 0, -ri.velocity.z * 0.6f);
                }
            }
            else if (ri.velocity.x * 0.6f < 0)
            {
                if (ri.velocity.z * 0.6f < 0)
                {
                    ri.velocity = new Vector3(ri.velocity.x * 0.6f, 0, -ri.velocity.z * 0.6f);
                }
            }
        }
    }


    /// <summary>
    /// Applies the same rules each physics step while overlapping. A shot that has already bounced
    /// points away from the wall and is left alone, so it is not damped a second time.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.tag.Equals("boundary_left"))
        {
            if (ri.velocity.x * 0.6f < 0)
            {
                if (ri.velocity.z * 0.6f > 0)

                {
                    ri.velocity = new Vector3(-ri.velocity.x * 0.6f, 0, ri.velocity.z * 0.6f);
                }
            }
            if (ri.velocity.x * 0.6f < 0)
            {
                if (ri.velocity.z * 0.6f < 0)
                {
                    ri.velocity = new Vector3(-ri.velocity.x * 0.6f, 0, ri.velocity.z * 0.6f);
                }
            }
        }
        if (other.tag.Equals("boundary_right"))
        {
            if (ri.velocity.x * 0.6f > 0)
            {
                if (ri.velocity.z * 0.6f < 0)

                {
                    ri.velocity = new Vector3(-ri.velocity.x * 0.6f, 0, ri.velocity.z * 0.6f);
                }
            }
            if (ri.velocity.x * 0.6f > 0)
            {
                if (ri.velocity.z * 0.6f > 0)
                {
                    ri.velocity = new Vector3(-ri.velocity.x * 0.6f, 0, ri.velocity.z * 0.6f);
                }
            }
        }
        if (other.tag.Equals("boundary_up"))
        {
            if (ri.velocity.x * 0.6f < 0)
            {
                if (ri.velocity.z * 0.6f > 0)

                {
                    ri.velocity = new Vector3(ri.velocity.x * 0.6f, 0, -ri.velocity.z * 0.6f);
                }
            }
            else if (ri.velocity.x * 0.6f > 0)
            {
                if (ri.velocity.z * 0.6f > 0)
                {
                    ri.velocity = new Vector3(ri.velocity.x * 0.6f, 0, -ri.velocity.z * 0.6f);
                }
            }
        }
        if (other.tag.Equals("boundary_down"))
        {
            if (ri.velocity.x * 0.6f > 0)
            {
                if (ri.velocity.z * 0.6f < 0)

                {
                    ri.velocity = new Vector3(ri.velocity.x * 0.6f, 0, -ri.velocity.z * 0.6f);
                }
            }
            else if (ri.velocity.x * 0.6f < 0)
            {
                if (ri.velocity.z * 0.6f < 0)
                {
                    ri.velocity = new Vector3(ri.velocity.x * 0.6f, 0, -ri.velocity.z * 0.6f);
                }
            }
        }
    }
}
