/*
 * Plays an achievement banner: each frame the attached image's fill grows by the elapsed time
 * while the sibling achievementRight moves right 5 units, so the fill completes in about one
 * second. One second after that, the coroutine restores the start position, empties the fill and
 * hides both objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class AchievementGame : MonoBehaviour
{
    Image filledImage;
    Transform achievementRight;
    Vector3 mAchievementRightPos;
    bool judge = true;
    // Use this for initialization
    void Start()
    {
        filledImage = this.GetComponent<Image>();
        achievementRight = transform.parent.Find("achievementRight");
        mAchievementRightPos = achievementRight.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (judge == true)
        {
            filledImage.fillAmount += Time.deltaTime;
            achievementRight.Translate(Vector3.right * 5);
            if (filledImage.fillAmount >= 1)
            {
                // Clearing the flag stops the animation and starts the close coroutine once; the
                // coroutine sets it again so a reactivated banner replays.
                judge = false;
                StartCoroutine(ClosePanel());
            }
        }
    }
    IEnumerator ClosePanel()
    {
        yield return new WaitForSeconds(1f);

        achievementRight.position = mAchievementRightPos;
        filledImage.fillAmount = 0;
        judge = true;
        gameObject.SetActive(false);
        achievementRight.gameObject.SetActive(false);
    }
}
