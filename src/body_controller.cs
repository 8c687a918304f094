/*
 * Moves one body segment so it trails the head along the positions stored in
 * headController.headTransform. Each physics step the segment uses its own place in
 * gameCon.list_body_gb to pick an easing rate from a precomputed table. That rate eases mLefpTime
 * toward 0.2, and synchronization then lerps the segment toward headTransform[index] by mLefpTime
 * and advances index. While body_move_bool is set this runs twice per step; otherwise it runs
 * once, with mLefpTime held at 0.2.
 */
using UnityEngine;
using DG.Tweening;


public class body_controller : MonoBehaviour
{
    public GameObject head_gb;
    public headController headcontroller;
    public gamecontroller gameCon;

    public int index;
    public string color;
    public bool body_move_bool;
    /// <summary>
    /// This is the place of this object in gameCon.list_body_gb, or -1 from FindIndex when it is
    /// absent; it is refreshed at the end of every FixedUpdate.
    /// </summary>
    public int sphereIndex;

    /// <summary>
    /// Start sets this and the first moving step clears it, so mLefpTime restarts from 0 once when
    /// moving begins.
    /// </summary>
    public bool bool_;
    /// <summary>
    /// These are per-place easing rates, filled by AddArrayValue.
    /// </summary>
    float[] t;
    float f;


    public float mLefpTime;

    // Start is called before the first frame update
    void Start()
    {
        sphereIndex = gameCon.list_body_gb.FindIndex(List_Body_Index);
        bool_ = true;
        t = new float[50];
        f = 0.9f;
        AddArrayValue();
    }
    /// <summary>
    /// Fills t with shrinking rates. t[0] is 0.04, each later entry is the previous one times f,
    /// and f is lowered by 0.05/(i+1) after use. Worked: t[1] = 0.04*0.9 = 0.036, f becomes 0.875,
    /// t[2] = 0.0315, f becomes about 0.858 and t[3] is about 0.027, so segments farther back reach
    /// 0.2 more slowly.
    /// </summary>
    void AddArrayValue()
    {
        for (int i = 0; i < t.Length; i++)
        {
            if(i==0)
                t[i] = 0.04f;
            else
            {
                t[i] = t[i - 1] * f;
                f -= 0.05f / (i + 1);
            }
          
        }
    }
    /// <summary>
    /// Predicate for FindIndex that matches only the entry that is this very GameObject.
    /// </summary>
    bool List_Body_Index(GameObject gb)
    {
        if (gameObject == gb)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Does nothing while index is 0 or below or has reached headTransform.Count. Otherwise it
    /// moves the segment a fraction mLefpTime of the way to the recorded point and steps index
    /// forward by one, so each call uses up one recorded position.
    /// </summary>
    void synchronization()
    {
        if (index != 0)
        {
            if (index > 0)
            {
                if (index < headcontroller.headTransform.Count)
                {
                    transform.position = Vector3.Lerp(transform.position,
                        headcontroller.headTransform[index], mLefpTime);
                    index++;


                }
            }
        }
    }

    void FixedUpdate()
    {
        if (body_move_bool)
        {
            if (bool_)
            {
                mLefpTime = 0;
                bool_ = false;
            }
            // There are two catch-up passes per physics step while moving, so index can advance by
            // two recorded positions each step.
            for (int count = 0; count < 2; count++)
            {


                // Each case eases mLefpTime toward 0.2 at the rate t[sphereIndex]. Places above
                // 30, and -1, fall to default and keep the current value. Example: place 0
                // starting at mLefpTime 0 gives 0 + 0.2*0.04 = 0.008 after one pass.
                switch (sphereIndex)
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
            // While not moving there is one pass per step, with the factor fixed at 0.2
            // afterwards.
            synchronization();
            mLefpTime = 0.2f;
        }

        // This is recomputed each step so that the next step's rate follows the segment's current
        // place in the list.
        sphereIndex = gameCon.list_body_gb.FindIndex(List_Body_Index);
    }




}
