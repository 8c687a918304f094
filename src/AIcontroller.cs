/*
 * Populates the arena with AI heads and keeps their number topped up. Start loads 51 localized
 * names and, when maxStartCount is at least 3, spawns ten heads. Update then adds batches of five
 * whenever fewer than twelve Player-tagged objects exist. Each head gets a random material, a name
 * index not yet in aiNameInt, and its own trigger sphere, floating name label and capsule
 * collider, all linked through AI_headController and AI_Trigger. The capsule coroutine removes
 * that collider three seconds later.
 */
using ZaldeVex;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AIcontroller : MonoBehaviour
{
    /// <summary>
    /// Scratch spawn coordinates reused by every spawn; y is applied to the world z axis, while the
    /// height stays fixed at 3.533.
    /// </summary>
    private float x;
    private float y;
    /// <summary>
    /// Refreshed by spawn from the Player tag, which matches AI heads and the player's head alike.
    /// </summary>
    private GameObject[] array_gb;
    /// <summary>
    /// Assigned in the Inspector; capsule uses its collider fields when the object is the player's
    /// head.
    /// </summary>
    public gamecontroller gameCon;

    private int aiNameRandomValue;
    /// <summary>
    /// Holds the latest candidate drawn by AiNameTheOneIndex; callers use only its return value.
    /// </summary>
    private int recordAiNameIndex;

    //material的list
    [SerializeField] List<Material> AImaterial = new List<Material>();
    /// <summary>
    /// 51 slots, filled by ArrayAssignment from the keys AINAME0 to AINAME50.
    /// </summary>
    private string[] aiName = new string[51];
    /// <summary>
    /// Every name index handed out so far; entries are only ever added, so a name stays taken after
    /// its head is gone.
    /// </summary>
    public List<int> aiNameInt = new List<int>();
    void Start()
    {
        // Must run before any spawn so that aiName holds text rather than null when heads are
        // named.
        ArrayAssignment();

        //新号开局不生成AI
        if(UserItem.instance.player.maxStartCount >= 3)
        {
            // The opening batch of ten runs only when maxStartCount is at least 3; otherwise Start
            // spawns nothing.
            for (int i = 0; i < 10; i++)
            {
                x = RandomIndex.getRandom(-38, 38);//设置AI的出生x范围
                y = RandomIndex.getRandom(-20, 20);//设置AI的出生y范围
                GameObject Ai_Head = Instantiate((Resources.Load("AI_head") as GameObject), new Vector3(x, 3.533f, y), Quaternion.identity);
                // Integer Random.Range excludes its upper bound, so it picks materials 0 to 7 and
                // AImaterial needs at least eight entries.
                Ai_Head.transform.Find("head").GetComponent<MeshRenderer>().material = AImaterial[UnityEngine.Random.Range(0, 8)];

                aiNameRandomValue = AiNameTheOneIndex();

                // The index and the name it selects are stored together on the head.
                Ai_Head.GetComponent<AI_headController>().aiNameIndox = aiNameRandomValue;
                Ai_Head.GetComponent<AI_headController>().play_name = aiName[aiNameRandomValue];

                //索引去重
                aiNameInt.Add(aiNameRandomValue);
                //生成AI——head的触发球
                GameObject triggerSphereAi = Instantiate((Resources.Load("TriggerSphereAI") as GameObject), Ai_Head.transform.position, Quaternion.identity);
                // The sphere and the head point at each other: AI_Trigger gets the head and its
                // controller, and the controller gets the sphere back.
                triggerSphereAi.GetComponent<AI_Trigger>().AI_head = Ai_Head;
                triggerSphereAi.GetComponent<AI_Trigger>().AI_headCon = Ai_Head.GetComponent<AI_headController>();
                Ai_Head.GetComponent<AI_headController>().TriggerSphereAi = triggerSphereAi;
                //生成AI——head的名字
                GameObject player_name = Instantiate((Resources.Load("PlayerName") as GameObject), Ai_Head.transform.position, Quaternion.identity);
                player_name.transform.Find("name").GetComponent<Text>().text = Ai_Head.GetComponent<AI_headController>().play_name;
                Ai_Head.GetComponent<AI_headController>().playerName = player_name;
                //生成AI_head的胶囊碰撞体
                GameObject capsuleCollider = Instantiate((Resources.Load("capsuleCollider") as GameObject), Ai_Head.transform.position, Quaternion.identity);
                Ai_Head.GetComponent<AI_headController>().capsuleCollider = capsuleCollider;
                // The flag stays true until capsule clears it three seconds later.
                Ai_Head.GetComponent<AI_headController>().capsuleCollider_bool = true;
                StartCoroutine(capsule(Ai_Head));
            }
        }

        
    }
    void Update()
    {
        // Same maxStartCount gate as Start, so accounts below it get no top-ups either.
        if (UserItem.instance.player.maxStartCount >= 3)
            spawn();
    }


    /// <summary>
    /// AI生成函数
    /// </summary>
    void spawn()
    {
        // Counts the player's head too. For example, with the player plus 10 AI the count is 11,
        // which is under 12, so five more spawn this frame and the total becomes 16.
        array_gb = GameObject.FindGameObjectsWithTag("Player");//找到allgb中的headgb数组

        if ((array_gb.Length < 12))
        {
            // Builds the same objects as Start but creates the name label before the trigger
            // sphere.
            for (int l = 0; l < 5; l++)
            {
                //随机生成AI的坐标范围
                x = RandomIndex.getRandom(-38, 38);
                y = RandomIndex.getRandom(-20, 20);
                GameObject ai_head = Instantiate((Resources.Load("AI_head") as GameObject), new Vector3(x, 3.533f, y), Quaternion.identity);
                ai_head.transform.Find("head").gameObject.GetComponent<MeshRenderer>().material = AImaterial[UnityEngine.Random.Range(0, 8)];

                aiNameRandomValue = AiNameTheOneIndex();
                ai_head.GetComponent<AI_headController>().aiNameIndox = aiNameRandomValue;
                ai_head.GetComponent<AI_headController>().play_name = aiName[aiNameRandomValue];

                //索引去重
                aiNameInt.Add(aiNameRandomValue);

                //*************在AI的位置上方显示AI的paly_name*****************
                //生成AI——head的名字
                GameObject player_name = Instantiate((Resources.Load("PlayerName") as GameObject), ai_head.transform.position, Quaternion.identity);
                player_name.transform.Find("name").GetComponent<Text>().text = ai_head.GetComponent<AI_headController>().play_name;
                ai_head.GetComponent<AI_headController>().playerName = player_name;

                //*************生成AI_head_triggerSphere**************
                GameObject triggerSphereAi = Instantiate((Resources.Load("TriggerSphereAI") as GameObject), ai_head.transform.position, Quaternion.identity);
                triggerSphereAi.GetComponent<AI_Trigger>().AI_head = ai_head;
                ai_head.GetComponent<AI_headController>().TriggerSphereAi = triggerSphereAi;
                triggerSphereAi.GetComponent<AI_Trigger>().AI_headCon = ai_head.GetComponent<AI_headController>();

                //*****************生成AI_head的角色碰撞体****************
                GameObject capsuleCollider = Instantiate((Resources.Load("capsuleCollider") as GameObject), ai_head.transform.position, Quaternion.identity);
                ai_head.GetComponent<AI_headController>().capsuleCollider = capsuleCollider;
                ai_head.GetComponent<AI_headController>().capsuleCollider_bool = true;
                StartCoroutine(capsule(ai_head));
            }
        }
    }
    //****************生成3秒后微调结束************
    public void start_c(GameObject gb)
    {
        // Lets other scripts start the timer on a head, for example after a split, with this
        // MonoBehaviour hosting the coroutine.
        StartCoroutine(capsule(gb));
    }
    /// <summary>
    /// 分裂3秒后的销毁AI的胶囊碰撞体
    /// </summary>
    public IEnumerator capsule(GameObject gb)
    {
        yield return new WaitForSeconds(3f);
        // gb may be destroyed during the wait; Unity's overloaded null check catches that.
        if (gb != null)
        {
            // AI heads keep their collider and flag on their own controller.
            if (gb.GetComponent<AI_headController>() != null)
            {
                gb.GetComponent<AI_headController>().capsuleCollider_bool = false;
                Destroy(gb.GetComponent<AI_headController>().capsuleCollider);
                gb.GetComponent<AI_headController>().IsTrigger = true;
            }
            // For the player's head, the collider and flag live on gameCon rather than on the
            // head.
            if (gb.GetComponent<headController>() != null)
            {
                gameCon.capsuleCollider_bool = false;
                Destroy(gameCon.capsuleCollider);
                gb.GetComponent<headController>().IsTrigger = true;
            }
        }
    }
    //给数组中的数赋值
    private void ArrayAssignment()
    {
        for (int i = 0; i < aiName.Length; i++)
        {
            aiName[i] = Translator.Instance.GetText("AINAME" + i);
        }
        
    }
    //对50位置进行索引,防止出现AI重名的情况
    private int AiNameTheOneIndex()
    {
        // Range(0, 51) yields an index from 0 to 50.
        recordAiNameIndex = UnityEngine.Random.Range(0, aiName.Length);

        // Redraws by recursion until an unused index comes up. With 10 taken, each draw succeeds
        // with a chance of 41 in 51.
        if (aiNameInt.Contains(recordAiNameIndex))
        {
            return AiNameTheOneIndex();
        }
        else
        {
            return recordAiNameIndex;
        }
    }
}
