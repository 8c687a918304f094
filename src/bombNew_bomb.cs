/*
 * Handles the bomb child inside a bombNew object. After a one-second delay it pulses its scale,
 * sets off the explosion early when a qualifying player touches it, and removes any food item that
 * enters or stays in its trigger. The sibling time and bombEffect objects, and the GameController
 * and foodController scene objects, are looked up once in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bombNew_bomb : MonoBehaviour
{
    GameObject bombEffect;
    GameObject text;
    gamecontroller gameCon;
    food_controller foodCon;
    // Start is called before the first frame update
    void Start()
    {
        bombEffect = transform.parent.Find("bombEffect").gameObject;
        text = transform.parent.Find("time").gameObject;

        gameCon = GameObject.Find("GameController").GetComponent<gamecontroller>();
        foodCon = GameObject.Find("foodController").GetComponent<food_controller>();

        StartCoroutine(StartScale());
    }
    /// <summary>
    /// These are the pulse phases. Both stay false until StartScale sets up, so the bomb holds
    /// still for its first second.
    /// </summary>
    bool up, down;
    IEnumerator StartScale()
    {
        yield return new WaitForSeconds(1f);
        up = true;
    }
    // Update is called once per frame
    void Update()
    {
        if(up)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one * 1.6f , Time.deltaTime * 1.5f);
            if (Vector3.Distance(transform.localScale, Vector3.one * 1.6f) < 0.1)
            {
                up = false;
                down = true;
            }
        }
        // This is checked after the up block, so the shrink leg starts in the same frame the grow
        // leg ends.
        if(down)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one * 0.9f, Time.deltaTime * 1.5f);
            if (Vector3.Distance(transform.localScale, Vector3.one * 0.9f) < 0.1)
            {
                up = true;
                down = false;
            }
        }
         
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag.Equals("Player"))
        {
            // A player sets the bomb off only when the relevant capsuleCollider reference is null.
            // For an AI head it is read from its AI_headController; for the head with
            // headController it is read from gameCon. Any other player contact has no effect.
            if ((other.GetComponent<AI_headController>() != null && other.GetComponent<AI_headController>().capsuleCollider == null) || 
                (other.GetComponent<headController>() != null && gameCon.capsuleCollider == null))
            {
                text.SetActive(false);
                bombEffect.SetActive(true);
                // gameCon.ienum_ receives the whole bombNew root. The bomb child is then
                // deactivated, which also stops its pulse.
                gameCon.ienum_(transform.parent.gameObject);
                gameObject.SetActive(false);
            }
        }
        // Matches thirteen food tags. The item's Ball.mIndox key is removed from
        // ballManager.ball_Dic before the object is destroyed, so every matched food must carry a
        // Ball component.
        if(other.tag.Equals("food_green")||
            other.tag.Equals("food_red")||
            other.tag.Equals("food_blue") ||
            other.tag.Equals("food_violet") ||
            other.tag.Equals("food_yellow") ||
            other.tag.Equals("food_long_one") ||
            other.tag.Equals("food_long_two") ||
            other.tag.Equals("food_long_three") ||
            other.tag.Equals("food_long_four") ||
            other.tag.Equals("food_long_five") ||
            other.tag.Equals("food_long_six") ||
            other.tag.Equals("food_long_seven") ||
            other.tag.Equals("food_color_1"))
        {
           
            foodCon.ballManager.ball_Dic.Remove(other.gameObject.GetComponent<Ball>().mIndox);
            Destroy(other.gameObject);
        }
    }
    /// <summary>
    /// Catches food items that remain inside the trigger, each physics step; player contact is
    /// handled only on entry.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.tag.Equals("food_green") ||
            other.tag.Equals("food_red") ||
            other.tag.Equals("food_blue") ||
            other.tag.Equals("food_violet") ||
            other.tag.Equals("food_yellow") ||
            other.tag.Equals("food_long_one") ||
            other.tag.Equals("food_long_two") ||
            other.tag.Equals("food_long_three") ||
            other.tag.Equals("food_long_four") ||
            other.tag.Equals("food_long_five") ||
            other.tag.Equals("food_long_six") ||
            other.tag.Equals("food_long_seven") ||
            other.tag.Equals("food_color_1"))
        {
            foodCon.ballManager.ball_Dic.Remove(other.gameObject.GetComponent<Ball>().mIndox);
            Destroy(other.gameObject);
        }

    }
}
