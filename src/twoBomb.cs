/*
 * Orbits two child bombs around the rotationTarget child each physics step. One second after Start
 * it turns on the sphere colliders of both bombs and the food child. When the food child is
 * destroyed, the whole object is destroyed two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class twoBomb : MonoBehaviour
{
    Transform bomb1;
    Transform bomb2;
    Transform twoSphere;
    Transform rotationTarget;
    /// <summary>
    /// Degrees per FixedUpdate; at the default 0.02 s fixed step this is 100 degrees per second.
    /// </summary>
    float angle = 2;//转动角度

    // Use this for initialization
    void Start()
    {
        bomb1 = transform.Find("bomb1");
        bomb2 = transform.Find("bomb2");
        // A clone of an object named oneBomb is named "oneBomb(Clone)"; only then is food_long_one
        // watched, and food_long_two otherwise.
        if (this.name != "oneBomb(Clone)")
        {
            twoSphere = transform.Find("food_long_two");
        }
        else
        {
            twoSphere = transform.Find("food_long_one");
        }

        rotationTarget = transform.Find("rotationTarget");
        StartCoroutine(OpenCollider());
    }

    IEnumerator WaitTimeDestroy()
    {
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);

    }
    // Update is called once per frame
    void Update()
    {
        // A destroyed food child compares equal to null under Unity's overloaded ==.
        if (twoSphere == null)
        {
            StartCoroutine(WaitTimeDestroy());
        }

    }
    /// <summary>
    /// 物理事件
    /// </summary>
    private void FixedUpdate()
    {
        bomb1.transform.RotateAround(rotationTarget.transform.position, Vector3.up, angle);
        // Both bombs turn the same angle about one point, so their spacing stays fixed.
        bomb2.transform.RotateAround(rotationTarget.transform.position, Vector3.up, angle);
    }

    /// <summary>
    /// 打开碰撞器
    /// </summary>
    IEnumerator OpenCollider()
    {
        yield return new WaitForSeconds(1);
        bomb1.transform.GetComponent<SphereCollider>().enabled = true;
        bomb2.transform.GetComponent<SphereCollider>().enabled = true;
        twoSphere.transform.GetComponent<SphereCollider>().enabled = true;
    }
}
