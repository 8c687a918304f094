/*
 * Drifts a level-up effect forward and fades its child "levelUp" sprite every frame, while a
 * coroutine started in Start destroys the object after 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class LevelUp : MonoBehaviour {

	float s;
	float a;
	float color_alpha;
	SpriteRenderer sR;

	// Use this for initialization
	void Start () {
		s = 0.3f;
		a = 0.01f;
		color_alpha = 1;

		// 白い文字を取得
		sR = this.transform.Find("levelUp").GetComponent<SpriteRenderer>();

		
		StartCoroutine(Disappear());
	}
	
	// Update is called once per frame
	void Update () {
		// The target is always 8 units ahead, so with s = 0.3 the object moves at a steady 8 × 0.3
		// = 2.4 units per second.
		this.transform.position = Vector3.Lerp (this.transform.position, this.transform.position + Vector3.forward * 8.0f, Time.deltaTime * s);
		color_alpha = Mathf.Lerp (color_alpha, 0, Time.deltaTime * a);
		// lerpを使ってアルファ値を下げる
		sR.color = new Color(255, 255, 255, color_alpha);
	}

	
	IEnumerator Disappear() {
		// 1.5秒してから消える。
		yield return new WaitForSeconds(1.5f);
		Destroy(this.gameObject);
	}
}
