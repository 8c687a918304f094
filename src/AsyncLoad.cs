/*
 * Loads the Game scene in the background with activation held back, and drives a slider and a
 * percent label from the load progress. While activation is off, Unity reports progress only up to
 * 0.9. Once the display reaches 90 it therefore steps on its own to 100, and at 100 the scene is
 * allowed to activate. Start picks the logo sprite by the current language.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZaldeVex;
public class AsyncLoad : MonoBehaviour
{
    //异步线程
    AsyncOperation asyncOperation;
    //滑动条
    public Slider slider;
    //文本
    public Text text;
    //临时变量
    int number;
    //百分比最大数
    int maxNumber;
    //临时变量
    float floatNumber;
    //最大百分比进度
    float floatMaxNumber;
    //进度显示
    float fillAmount;
    Images mLogoImage;
    // Use this for initialization
    void Start()
    {
        mLogoImage = GameObject.Find("Canvas").transform.Find("logo").GetComponent<Images>();
        asyncOperation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Game");
        asyncOperation.allowSceneActivation = false;
        if (Translator.Instance.GetCurrentLanguage() == "ZhCn")
        {
            mLogoImage.sprite = Resources.Load<Sprite>("UI/LOGOCn");
        }
        else
        {
            mLogoImage.sprite = Resources.Load<Sprite>("UI/LOGOEn");
        }
    }

    // Update is called once per frame
    void Update()
    {
        //设置的进度
        floatMaxNumber = asyncOperation.progress;

        //加载到0.89置1
        if (slider.value < floatMaxNumber)
        {
            // The bar moves 0.01 per frame toward the real progress, so it eases forward instead
            // of jumping.
            slider.value += 0.01f;
        }

        //加载到1做赋值
        if(slider.value >= 0.9&&slider.value<1)
        {
            slider.value += 0.01f;
        }

        //赋值为当前进度的整数,为了显示进度
        maxNumber = System.Convert.ToInt32(asyncOperation.progress * 100);

        //加载条走到89%时就让他走到100%
        if (number < maxNumber)
        {
            // For example, progress 0.45 gives maxNumber 45, and the label counts up one per frame
            // to 45%. Past 90 the next block carries it to 100 even though maxNumber stays at 90.
            number++;
            //将显示值赋值为当前数值
            text.text = System.Convert.ToString(number) + "%";
        }
        //加载1正常加载
        if (number >= 90 && number<100)
        {
            number++;
            text.text = System.Convert.ToString(number) + "%";
        }
        //加载达到100%直接叛定return
        if (number == 100)
        {
            asyncOperation.allowSceneActivation = true;
            return;
        }
    }
}
