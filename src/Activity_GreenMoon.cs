/*
 * Runs a 20-second green activity. Start sets actID to GreenMood on each Player-tagged head, and
 * the first Update parents an activity_effect to every food_green object. Once the timer runs out,
 * every head found at that moment is reset to None, the first child of each green food is
 * destroyed, and the object removes itself.
 */
using ZaldeVex;
using UnityEngine;

public class Activity_GreenMoon : MonoBehaviour
{
    /// <summary>
    /// Seconds left, counted down by Time.deltaTime; 20 seconds at 60 frames per second is about
    /// 1200 frames.
    /// </summary>
    private float activityTime;
    private GameObject[] greenSphereGb;
    /// <summary>
    /// Makes AddActivityEffect run once, on the first Update rather than in Start.
    /// </summary>
    private bool addEffect;
    private GameObject[] head_gb_array;
    void Start()
    {
        activityTime = 20;
        addEffect = true;
        head_gb_array = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject head_gb in head_gb_array)
        {
            // Any object without AI_headController is treated as the player's head and must carry
            // headController.
            if(head_gb.GetComponent<AI_headController>() != null)
            {
                head_gb.GetComponent<AI_headController>().actID = AI_headController.ActivityID.GreenMood;
            }
            else
            {
                head_gb.GetComponent<headController>().actID = headController.ActivityID.GreenMood;
            }
            
        }
    }

    // Update is called once per frame
    void Update()
    {
        activityTime -= Time.deltaTime;
        if(activityTime <= 0)
        {
            // Searched again so that heads spawned during the activity are reset as well.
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
            DeleteActivityEffect();
            // Destroy takes effect at the end of the frame, so the rest of this Update still runs.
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
        greenSphereGb = GameObject.FindGameObjectsWithTag("food_green");
        for (int i = 0; i < greenSphereGb.Length; i++)
        {
            // Placed 0.7 forward and 1 up from the food, then parented. The local y is then
            // overwritten with 0.06, so only the x and z offsets survive in local space.
            GameObject activity_effect = Instantiate(Resources.Load("activity_effect") as GameObject, greenSphereGb[i].transform.position + Vector3.forward*0.7f + Vector3.up, Quaternion.identity);
            activity_effect.transform.SetParent(greenSphereGb[i].transform);
            activity_effect.transform.localPosition = new Vector3(activity_effect.transform.localPosition.x, 0.06f, activity_effect.transform.localPosition.z);
        }
    }
    void DeleteActivityEffect()
    {
        greenSphereGb = GameObject.FindGameObjectsWithTag("food_green");
        for (int i = 0; i < greenSphereGb.Length; i++)
        {
            // Removes only child 0, so it relies on the effect being the food's first child; foods
            // without children are skipped.
            if(greenSphereGb[i].transform.childCount > 0)
            Destroy(greenSphereGb[i].transform.GetChild(0).gameObject);
        }
    }
}
