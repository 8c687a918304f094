/*
 * Orbits three child bombs around the rotationTarget child each physics step. One second after
 * Start it turns on the sphere colliders of the bombs and the food child. When the food child is
 * destroyed, the whole object is destroyed two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class threeBomb : MonoBehaviour
{
    Transform bomb1;
    Transform bomb2;
    Transform bomb3;
    Transform threeSphere;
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
        bomb3 = transform.Find("bomb3");
        // Here the watched food child is named food_long_two.
        threeSphere = transform.Find("food_long_two");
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
        if (threeSphere == null)
        {
            StartCoroutine(WaitTimeDestroy());
        }
    }

    /// <summary>
    /// 物理事件
    /// </summary>
    private void FixedUpdate()
    {
        // All three bombs turn by the same angle about the same point, so their spacing around the
        // orbit stays fixed.
        bomb1.transform.RotateAround(rotationTarget.transform.position, Vector3.up, angle);
        bomb2.transform.RotateAround(rotationTarget.transform.position, Vector3.up, angle);
        bomb3.transform.RotateAround(rotationTarget.transform.position, Vector3.up, angle);
    }

    /// <summary>
    /// 打开碰撞器
    /// </summary>
    IEnumerator OpenCollider()
    {
        // The colliders stay off for the first second after Start.
        yield return new WaitForSeconds(1);
        bomb1.GetComponent<SphereCollider>().enabled = true;
        bomb2.GetComponent<SphereCollider>().enabled = true;
        bomb3.GetComponent<SphereCollider>().enabled = true;
        threeSphere.GetComponent<SphereCollider>().enabled = true;
    }
}
