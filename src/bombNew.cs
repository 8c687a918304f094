/*
 * Drives one timed bomb. After a second its bomb and food_color colliders turn on and the timer
 * appears. After another second it counts from 24 down to 1 in one-second steps, then hides the
 * timer and bomb, shows the explosion effect, and destroys the root half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bombNew : MonoBehaviour
{
    GameObject text_GameObject;
    Text text_Text;

    GameObject bomb_GameObject;
    GameObject bombEffect_GameObject;
    GameObject food_color;


    int a = 24;
    // Start is called before the first frame update
    void Start()
    {
        text_GameObject = transform.Find("time").gameObject;
        text_Text = transform.Find("time/Text").gameObject.GetComponent<Text>(); 
        bomb_GameObject = transform.Find("bomb").gameObject;
        bombEffect_GameObject = transform.Find("bombEffect").gameObject;
        food_color = transform.Find("food_color").gameObject;

        StartCoroutine(CountDownBombNew());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator CountDownBombNew()
    {
        yield return new WaitForSeconds(1f);

        bomb_GameObject.GetComponent<SphereCollider>().enabled = true;
        food_color.GetComponent<SphereCollider>().enabled = true;

        text_GameObject.SetActive(true);

        yield return new WaitForSeconds(1f);

        // The value is shown before it is decremented, so the last label is 1 and the loop takes
        // 24 seconds. About 26.5 seconds pass from Start to Destroy.
        while (a > 0)
        {
            text_Text.text = a.ToString();

            yield return new WaitForSeconds(1f);
            a--;
        }
        text_GameObject.SetActive(false);

        bomb_GameObject.SetActive(false);

        bombEffect_GameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        Destroy(gameObject);
    }
}
