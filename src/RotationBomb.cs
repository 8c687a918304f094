/*
 * Destroys food objects that enter this object's trigger, first removing each one from the ball
 * registry held by the scene's food controller.
 */
using System.Collections.Generic;
using UnityEngine;

public class RotationBomb : MonoBehaviour
{
    
    private food_controller foodCon;   
    void Start()
    {
        // Requires an object named foodController that carries a food_controller component.
        foodCon = GameObject.Find("foodController").GetComponent<food_controller>();
        
    }
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("food_green") || other.tag.Equals("food_red") || other.tag.Equals("food_blue") ||
            other.tag.Equals("food_violet") || other.tag.Equals("food_yellow") ||
            other.tag.Equals("food_long_one") || other.tag.Equals("food_long_two") || other.tag.Equals("food_long_three") || other.tag.Equals("food_long_four") || other.tag.Equals("food_long_five") || other.tag.Equals("food_long_six") || other.tag.Equals("food_long_seven") ||
            other.tag.Equals("food_color_1")
            )
        {
            // Every object with these tags must carry a Ball component whose mIndox is its
            // registry key; the entry is dropped before the object is destroyed.
            foodCon.ballManager.ball_Dic.Remove(other.gameObject.GetComponent<Ball>().mIndox);
                Destroy(other.gameObject);
        }
    }
}
