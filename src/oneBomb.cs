/*
 * Orbits the child bomb around the rotationTarget child each physics step. One second after Start
 * it turns on the bomb's and the food child's sphere colliders. Once the food child is destroyed,
 * the whole object is destroyed two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class oneBomb : MonoBehaviour
{
    Transform bomb1;
    Transform oneSphere;
    Transform rotationTarget;
    /// <summary>
    /// Degrees per FixedUpdate; at Unity's default 0.02 s fixed step this is 150 degrees per
    /// second.
    /// </summary>
    float angle = 3;//转动角度
    // Use this for initialization
    void Start()
    {
        bomb1 = transform.Find("bomb1");
        oneSphere = transform.Find("food_long_one");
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
        // Unity's == treats a destroyed object as null, so this also fires once the food child has
        // been destroyed.
        if (oneSphere == null)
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
    }

    /// <summary>
    /// 打开碰撞器
    /// </summary>
    IEnumerator OpenCollider()
    {
        yield return new WaitForSeconds(1);
        bomb1.GetComponent<SphereCollider>().enabled = true;
        oneSphere.GetComponent<SphereCollider>().enabled = true;
    }


}
