/*
 * Runs a timed group of six bombs and three food items under this object. Start finds the named
 * children once. The Start_ coroutine then waits 3 seconds, turns on their sphere colliders, waits
 * a second, and shows six countdown labels that count down together. It then hides the bombs,
 * shows six explosion effects, hands them to gameCon.ienum__ in two groups of three, and destroys
 * the whole object a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;




public class bomb : MonoBehaviour
{
    Transform bomb_1;
    Transform bomb_2;
    Transform bomb_3;
    Transform bomb_4;

    Transform bomb_5;
    Transform bomb_6;

    Text text_1;
    Text text_2;
    Text text_3;

    Text text_4;
    Text text_5;
    Text text_6;

    GameObject bombEffect1;
    GameObject bombEffect2;
    GameObject bombEffect3;
    GameObject bombEffect4;
    GameObject bombEffect5;
    GameObject bombEffect6;

    GameObject food_1;
    GameObject food_2;
    GameObject food_3;


    gamecontroller gameCon;

    /// <summary>
    /// This is the countdown start value; Start_ decrements it in place.
    /// </summary>
    int a=5;
    // Start is called before the first frame update
    void Start()
    {
        // Requires a scene object named GameController that carries a gamecontroller component.
        gameCon = GameObject.Find("GameController").GetComponent<gamecontroller>();

        bomb_1 = transform.Find("bomb_1");
        bomb_2 = transform.Find("bomb_2");
        bomb_3 = transform.Find("bomb_3");
        bomb_4 = transform.Find("bomb_4");
        bomb_5 = transform.Find("bomb_5");
        bomb_6 = transform.Find("bomb_6");


        // Each label sits under a time_N parent, and Start_ later activates that parent to show
        // the label.
        text_1 = transform.Find("time_1/Text").GetComponent<Text>();
        text_2 = transform.Find("time_2/Text").GetComponent<Text>();
        text_3 = transform.Find("time_3/Text").GetComponent<Text>();
        text_4 = transform.Find("time_4/Text").GetComponent<Text>();
        text_5 = transform.Find("time_5/Text").GetComponent<Text>();
        text_6 = transform.Find("time_6/Text").GetComponent<Text>();


        bombEffect1 = transform.Find("bombEffect1").gameObject;
        bombEffect2 = transform.Find("bombEffect2").gameObject;
        bombEffect3 = transform.Find("bombEffect3").gameObject;
        bombEffect4 = transform.Find("bombEffect4").gameObject;
        bombEffect5 = transform.Find("bombEffect5").gameObject;
        bombEffect6 = transform.Find("bombEffect6").gameObject;


        food_1 = transform.Find("food_long_1").gameObject;
        food_2 = transform.Find("food_long_2").gameObject;
        food_3 = transform.Find("food_long_3").gameObject;

         

        StartCoroutine(Start_());

    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator Start_()
    {
        // The food and bomb colliders are enabled only after this delay.
        yield return new WaitForSeconds(3f);

        food_1.GetComponent<SphereCollider>().enabled = true;
        food_2.GetComponent<SphereCollider>().enabled = true;
        food_3.GetComponent<SphereCollider>().enabled = true;

        

        bomb_1.GetComponent<SphereCollider>().enabled = true;
        bomb_2.GetComponent<SphereCollider>().enabled = true;
        bomb_3.GetComponent<SphereCollider>().enabled = true;
        bomb_4.GetComponent<SphereCollider>().enabled = true;
        bomb_5.GetComponent<SphereCollider>().enabled = true;
        bomb_6.GetComponent<SphereCollider>().enabled = true;
        yield return new WaitForSeconds(1);
        // The parent time_N objects are shown, not the Text objects themselves.
        text_1.transform.parent.gameObject.SetActive(true);
        text_2.transform.parent.gameObject.SetActive(true);
        text_3.transform.parent.gameObject.SetActive(true);

        text_4.transform.parent.gameObject.SetActive(true);
        text_5.transform.parent.gameObject.SetActive(true);
        text_6.transform.parent.gameObject.SetActive(true);
        // Post-decrement means the test sees 5 down to 1 while the body sees 4 down to 0. The
        // labels therefore show 4, 3, 2, 1, 0, one per second, and a ends at -1.
        while (a-- > 0)
        {
            yield return new WaitForSeconds(1f);

            text_1.text = a.ToString();
            text_2.text = a.ToString();
            text_3.text = a.ToString();

            text_4.text = a.ToString();
            text_5.text = a.ToString();
            text_6.text = a.ToString();

        }
       
        // The labels are cleared before the bombs disappear.
        text_1.text = string.Empty;
        text_2.text = string.Empty;
        text_3.text = string.Empty;

        text_4.text = string.Empty;
        text_5.text = string.Empty;
        text_6.text = string.Empty;


        // Each bomb and effect is touched only if its reference is not null, so a missing or
        // destroyed child is skipped rather than stopping the sequence.
        if (bomb_1 != null)
        bomb_1.gameObject.SetActive(false);
        if (bomb_2 != null)
        bomb_2.gameObject.SetActive(false);
        if (bomb_3 != null)
        bomb_3.gameObject.SetActive(false);

        if (bomb_4 != null)
        bomb_4.gameObject.SetActive(false);
        if (bomb_5 != null)
        bomb_5.gameObject.SetActive(false);
        if (bomb_6 != null)
        bomb_6.gameObject.SetActive(false);

        if (bombEffect1 != null)
        bombEffect1.SetActive(true);
        if (bombEffect2 != null)
        bombEffect2.SetActive(true);
        if (bombEffect3 != null)
        bombEffect3.SetActive(true);

        if (bombEffect4 != null)
        bombEffect4.SetActive(true);
        if (bombEffect5 != null)
        bombEffect5.SetActive(true);
        if (bombEffect6 != null)
        bombEffect6.SetActive(true);

        // The effects are passed as two triples, 1-3 and 4-6.
        gameCon.ienum__(bombEffect1, bombEffect2, bombEffect3);
        gameCon.ienum__(bombEffect4, bombEffect5, bombEffect6);
        // This wait keeps the object and the active effects under it alive for one second before
        // Destroy removes them all.
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }
}
