/*
 * Same pattern as the green activity, lasting 10 seconds. Heads get actID RedStorm, each food_red
 * object gets an activity_effect_Red child on the first Update, and when time runs out the heads
 * are reset to None, those children are removed and the object destroys itself.
 */
using UnityEngine;

public class Activity_RedStorm : MonoBehaviour
{
    private float activityTime;
    private GameObject[] redSphereGb;
    private bool addEffect;
    /// <summary>
    /// Filled in Start, then searched again at expiry so the reset reaches heads spawned in the
    /// meantime.
    /// </summary>
    private GameObject[] head_gb_array;
    void Start()
    {
        head_gb_array = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject head_gb in head_gb_array)
        {
            // Any object without AI_headController is treated as the player's head and must carry
            // headController.
            if (head_gb.GetComponent<AI_headController>() != null)
            {
                head_gb.GetComponent<AI_headController>().actID = AI_headController.ActivityID.RedStorm;
            }
            else
            {
                head_gb.GetComponent<headController>().actID = headController.ActivityID.RedStorm;
            }

        }
        // Ten seconds, half the green activity's 20.
        activityTime = 10;
        addEffect = true;
    }

    // Update is called once per frame
    void Update()
    {
        activityTime -= Time.deltaTime;
        if(activityTime <= 0)
        {
            head_gb_array = GameObject.FindGameObjectsWithTag("Player");
            foreach (GameObject head_gb in head_gb_array)
            {
                if (head_gb.GetComponent<AI_headController>() != null)
                {
                    head_gb.GetComponent<AI_headController>().actID = AI_headController.ActivityID.None;
                }
                else
                {
                    head_gb.GetComponent<headController>().actID = headController.ActivityID.None;
                }
            }
            // Runs before the self-destroy, which only takes effect at the end of the frame.
            DeleteActivityEffect();
            Destroy(this.gameObject);
        }
        if (addEffect)
        {
            AddActivityEffect();
            addEffect = false;
        }
    }

    void AddActivityEffect()
    {
        redSphereGb = GameObject.FindGameObjectsWithTag("food_red");
        for (int i = 0; i < redSphereGb.Length; i++)
        {
            // Offset only 0.7 forward, with no height adjustment after parenting, unlike the green
            // effect.
            GameObject activity_effect = Instantiate(Resources.Load("activity_effect_Red") as GameObject, redSphereGb[i].transform.position + Vector3.forward * 0.7f, Quaternion.identity);
            activity_effect.transform.SetParent(redSphereGb[i].transform);
        }
    }
    void DeleteActivityEffect()
    {
        redSphereGb = GameObject.FindGameObjectsWithTag("food_red");
        for (int i = 0; i < redSphereGb.Length; i++)
        {
            // Foods with no children are skipped; otherwise child 0 is assumed to be the effect.
            if (redSphereGb[i].transform.childCount > 0)
                Destroy(redSphereGb[i].transform.GetChild(0).gameObject);
        }
    }
}
