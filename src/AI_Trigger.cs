/*
 * Steers an AI snake head away from obstacles by giving its controller a new random heading when
 * its trigger touches something. On contact with a player or bomb sphere, or with a food-body
 * segment that does not belong to this head, the quadrant of the current XZ heading decides the
 * signs of a freshly drawn heading, which is written straight into AI_headCon.direction.
 */
using UnityEngine;

public class AI_Trigger : MonoBehaviour
{
    /// <summary>
    /// Scratch values for the new X and Z components; they are overwritten on every turn and hold
    /// no state between collisions.
    /// </summary>
    float h;
    float v;
    /// <summary>
    /// Compared with each touched segment's head_gb so that segments of this same snake are not
    /// treated as obstacles.
    /// </summary>
    public GameObject AI_head;
    public AI_headController AI_headCon;
    private void OnTriggerEnter(Collider other)
    {
        //相撞小球随机转向
        if (other.tag.Equals("Player") | other.tag.Equals("bomb_sphere"))
        {
            //出现随机的负数
            if (AI_headCon.direction.x >= 0 && AI_headCon.direction.z >= 0)
            {
                // For a heading in the +X/+Z quadrant, both new components are drawn from -1 to 0,
                // so the head turns into the opposite quadrant; e.g. (0.5, 0, 0.7) might become
                // (-0.3, 0, -0.8). The Y component is always 0, which keeps motion on the ground
                // plane.
                h = UnityEngine.Random.Range(-1f, 0f);
                v = UnityEngine.Random.Range(-1f, 0f);
                AI_headCon.direction = new Vector3(h, 0f, v);
            }
            else if (AI_headCon.direction.x >= 0 && AI_headCon.direction.z < 0)
            {
                h = UnityEngine.Random.Range(-1f, 0f);
                v = UnityEngine.Random.Range(0f, 1f);
                AI_headCon.direction = new Vector3(h, 0f, v);
            }
            else if (AI_headCon.direction.x < 0 && AI_headCon.direction.z >= 0)
            {
                // Range is called with 1 as the first bound, drawing a positive X to flip a
                // heading that pointed toward -X.
                h = UnityEngine.Random.Range(1f, 0f);
                v = UnityEngine.Random.Range(-1f, 0f);
                AI_headCon.direction = new Vector3(h, 0f, v);
            }
            else if (AI_headCon.direction.x < 0 && AI_headCon.direction.z < 0)
            {
                h = UnityEngine.Random.Range(1f, 0f);
                v = UnityEngine.Random.Range(1f, 0f);
                AI_headCon.direction = new Vector3(h, 0f, v);
            }

        }

        if (other.tag.Equals("food_yellow_body") || other.tag.Equals("food_red_body") || other.tag.Equals("food_blue_body") || other.tag.Equals("food_green_body") ||
            other.tag.Equals("food_violet_body") || 
            other.tag.Equals("food_long_one_body") || other.tag.Equals("food_long_two_body") || other.tag.Equals("food_long_three_body") || other.tag.Equals("food_long_four_body") || other.tag.Equals("food_long_five_body") || other.tag.Equals("food_long_six_body") || other.tag.Equals("food_long_seven_body")
            )
        {
            
            // Food-body segments with no AI_body_controller, or owned by a different head, trigger
            // the same turn; a segment whose head_gb is this AI_head is ignored.
            if (other.gameObject.GetComponent<AI_body_controller>()==null||(other.gameObject.GetComponent<AI_body_controller>() != null && other.gameObject.GetComponent<AI_body_controller>().head_gb != AI_head))
            {
                if (AI_headCon.direction.x >= 0 && AI_headCon.direction.z >= 0)
                {
                    h = UnityEngine.Random.Range(-1f, 0f);
                    v = UnityEngine.Random.Range(-1f, 0f);
                    AI_headCon.direction = new Vector3(h, 0f, v);
                }
                else if (AI_headCon.direction.x >= 0 && AI_headCon.direction.z < 0)
                {
                    h = UnityEngine.Random.Range(-1f, 0f);
                    v = UnityEngine.Random.Range(0f, 1f);
                    AI_headCon.direction = new Vector3(h, 0f, v);
                }
                else if (AI_headCon.direction.x < 0 && AI_headCon.direction.z >= 0)
                {
                    h = UnityEngine.Random.Range(1f, 0f);
                    v = UnityEngine.Random.Range(-1f, 0f);
                    AI_headCon.direction = new Vector3(h, 0f, v);
                }
                else if (AI_headCon.direction.x < 0 && AI_headCon.direction.z < 0)
                {
                    h = UnityEngine.Random.Range(1f, 0f);
                    v = UnityEngine.Random.Range(1f, 0f);
                    AI_headCon.direction = new Vector3(h, 0f, v);
                }
            }

        }



    }
}
