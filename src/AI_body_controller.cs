/*
 * Moves one body segment of an AI snake along the trail of positions its head has recorded. On
 * each physics step the segment finds its place in the head controller's list_body_gb, eases its
 * own interpolation rate toward 0.2 at a speed taken from a precomputed table, and steps its index
 * along headTransform while lerping toward each recorded point. The segment destroys itself once
 * its index runs past the end of that trail. AI_headcontroller must be assigned before Start runs,
 * since Start reads its list.
 */
using UnityEngine;

public class AI_body_controller :MonoBehaviour
{
    public GameObject head_gb;
    public AI_headController AI_headcontroller;
    /// <summary>
    /// Trail position the segment moves toward next; it advances on every synchronization call, and
    /// a value of 0 or below keeps the segment still.
    /// </summary>
    public int index;
    public string color;
    public int sphereIndex;  //控制整体小球太重人显示效果
    public bool bool_;//一次更新身体的速度
    /// <summary>
    /// Table of 50 easing rates, indexed by sphereIndex; f is the shrinking factor used while
    /// filling it.
    /// </summary>
    float[] t;
    float f;
    /// <summary>
    /// Fraction passed to Vector3.Lerp in synchronization; it starts at 0 on the first moving step
    /// and climbs toward 0.2.
    /// </summary>
    public float mLefpTime;
    public bool body_move_bool;
    void Start()
    {
        // FindIndex returns -1 when this object is not in the list, which falls to the switch's
        // default case and leaves the rate unchanged.
        sphereIndex = AI_headcontroller.list_body_gb.FindIndex(List_Body_Index);
        bool_ = true;
        t = new float[50];
        f = 0.9f;
        AddArrayValue(); //第一次给数组赋值
    }
    /// <summary>
    /// Fills t as a decaying sequence: t[0] = 0.04, t[1] = 0.04 × 0.9 = 0.036 (f becomes 0.875),
    /// t[2] = 0.036 × 0.875 = 0.0315 (f becomes about 0.858), and so on. Because f is not reset,
    /// this must run only once per instance.
    /// </summary>
    void AddArrayValue()
    {
        for (int i = 0; i < t.Length; i++)
        {
            if (i == 0)
            {
                t[i] = 0.04f;
            }
            else
            {
                t[i] = t[i - 1] * f;
                f = f - 0.05f / (i + 1);//让减低的速度越来越缓慢.公差为i可以调整
            }

        }
    }

    bool List_Body_Index(GameObject gb)
    {
        if (gameObject == gb)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Moves the segment a fraction mLefpTime of the way to the recorded head position at index,
    /// then advances index by one; once index reaches headTransform.Count the segment is destroyed
    /// instead. With body_move_bool set, FixedUpdate calls this twice, so the segment advances two
    /// trail points per physics step.
    /// </summary>
    void synchronization()
    {
        
        if (index != 0 && index > 0)
        {
            
                if (index < AI_headcontroller.headTransform.Count)
                {
                
                    transform.position = Vector3.Lerp(transform.position, AI_headcontroller.headTransform[index], mLefpTime);
                }
                else
                {
                    Destroy(gameObject);
                }
            index++;
                
            
            
        }
    }

    void FixedUpdate()
    {

        if (body_move_bool)
        {
            // bool_ is set only in Start, so the reset to 0 happens on the first moving step only;
            // later moving steps continue from the current rate, which is 0.2 after any non-moving
            // step.
            if (bool_)
            {
                mLefpTime = 0;
                bool_ = false;
            }
            for (int i = 0; i < 2; i++)
            {
               // Picks the easing rate by place in the body list; for sphereIndex 0 starting at 0,
               // the first pass gives 0 + 0.2 × 0.04 = 0.008 and the second gives 0.008 + 0.192 ×
               // 0.04 ≈ 0.0157. Segments further back ease more slowly, and indexes above 30 keep
               // their current rate.
               switch(sphereIndex)
                {
                    case 0:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[0]);
                        break;
                    case 1:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[1]);
                        break;
                    case 2:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[2]);
                        break;
                    case 3:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[3]);
                        break;
                    case 4:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[4]);
                        break;
                    case 5:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[5]);
                        break;
                    case 6:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[6]);
                        break;
                    case 7:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[7]);
                        break;
                    case 8:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[8]);
                        break;
                    case 9:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[9]);
                        break;
                    case 10:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[10]);
                        break;
                    case 11:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[11]);
                        break;
                    case 12:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[12]);
                        break;
                    case 13:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[13]);
                        break;
                    case 14:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[14]);
                        break;
                    case 15:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[15]);
                        break;
                    case 16:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[16]);
                        break;
                    case 17:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[17]);
                        break;
                    case 18:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[18]);
                        break;
                    case 19:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[19]);
                        break;
                    case 20:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[20]);
                        break;
                    case 21:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[21]);
                        break;
                    case 22:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[22]);
                        break;
                    case 23:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[23]);
                        break;
                    case 24:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[24]);
                        break;
                    case 25:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[25]);
                        break;
                    case 26:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[26]);
                        break;
                    case 27:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[27]);
                        break;
                    case 28:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[28]);
                        break;
                    case 29:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[29]);
                        break;
                    case 30:
                        mLefpTime = Mathf.Lerp(mLefpTime, 0.2f, t[30]);
                        break;
                    default:
                        break;
                }
                synchronization();
            }
        }
        else
        {
                // When the body is not moving, the segment syncs once using the current rate, and
                // the rate is then fixed at 0.2 for the next step.
                synchronization();
                mLefpTime = 0.2f;
            
        }
        // Refreshed on every step, so any change in list_body_gb changes the easing rate used on
        // the next step.
        sphereIndex = AI_headcontroller.list_body_gb.FindIndex(List_Body_Index);

        if (head_gb == null)
        {
            // Prints an error message when the segment has lost its head reference.
            print("出错了");
        }
    }

}
