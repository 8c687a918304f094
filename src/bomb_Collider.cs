/*
 * Destroys any object tagged as one of thirteen food kinds the moment it enters this object's
 * trigger. Other tags, and objects that stay inside without entering, are ignored.
 */
using UnityEngine;

public class bomb_Collider : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        // Matching uses exact tag strings, so a food tag that is not in this list passes through
        // untouched.
        if (other.tag.Equals("food_color")||
            other.tag.Equals("food_red") ||
            other.tag.Equals("food_blue") ||
            other.tag.Equals("food_yellow") ||
            other.tag.Equals("food_violet") ||
            other.tag.Equals("food_long_one") ||
            other.tag.Equals("food_long_two") ||
            other.tag.Equals("food_long_three") ||
            other.tag.Equals("food_long_four") ||
            other.tag.Equals("food_long_five") ||
            other.tag.Equals("food_long_six") ||
            other.tag.Equals("food_long_seven") ||
            other.tag.Equals("food_green"))
        {
        Destroy(other.gameObject);
        }
    }
}
