/*
 * Makes the object pulse forever, easing its uniform scale toward 0.7 and then toward 0.5. Each
 * leg lerps by Time.deltaTime * speed and switches to the other leg once the scale is within 0.1
 * of its target.
 */
using UnityEngine;

public class activity : MonoBehaviour
{
    float speed;
    bool up;
    bool down;

    // Start is called before the first frame update
    void Start()
    {
        speed = 5;
        up = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (up)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one * 0.7f, Time.deltaTime * speed);
            if (Vector3.Distance(transform.localScale, Vector3.one * 0.7f) < 0.1)
            {
                up = false;
                down = true;
            }
        }
        // This is checked right after the up block, so the frame that ends the grow leg also takes
        // its first shrink step.
        if (down)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one * 0.5f, Time.deltaTime * speed);
            if (Vector3.Distance(transform.localScale, Vector3.one * 0.5f) < 0.1)
            {
                down = false;
                up = true;
            }
        }
    }
}
