/*
 * Keeps the arena stocked with colored food balls. Start picks one to five distinct color codes
 * from maxStartCount, splits foodSpawnCount among them and spawns the first batch, and Update
 * spawns a full batch again whenever fewer than 25 tagged food objects remain. Placement goes
 * through TheOnePosition, which rejects spots within 1.05 of any Ball in ballManager.ball_Dic and
 * returns Vector3.zero when it gives up, so spawners register each new ball there to keep later
 * spots apart. ColorSpawn adds food_color balls on a timer until BombSpawn starts the bomb timer,
 * which cancels it, and spawned colliders are switched on one second late by a coroutine on this
 * component.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class food_controller : MonoBehaviour
{
    /// <summary>
    /// Scratch coordinates shared by TheOnePosition, TheOnePositionRotationBomb and SpawnColorFood;
    /// each call overwrites them, and a retry inside TheOnePosition replaces them before the final
    /// spot is built.
    /// </summary>
    private float x=0;
    private float z=0;
    /// <summary>
    /// Last spot picked by SpawnFoodMethod; Vector3.zero here means TheOnePosition found no free
    /// spot.
    /// </summary>
    private Vector3 xzV3;
    private float x_AIDeath = 0;
    private float z_AIDeath = 0;
    private Vector3 xzV3_AIDeath;
    /// <summary>
    /// Tag search results refreshed every frame by updateSphere; only their lengths are used.
    /// </summary>
    private GameObject[] gb_blue;
    private GameObject[] gb_red;
    private GameObject[] gb_yellow;
    private GameObject[] gb_violet;
    private GameObject[] gb_green;
    private GameObject[] gb_color;
    /// <summary>
    /// Total tagged food counted in the last frame; below 25 triggers a refill.
    /// </summary>
    private int leg=0;
    /// <summary>
    /// Per-slot counts for each FoodSpawn batch, set by RandomFoodSpawnTimes; slots past the number
    /// of colors in use keep their Inspector values.
    /// </summary>
    public int spawnTimes1;
    public int spawnTimes2;
    public int spawnTimes3;
    public int spawnTimes4;
    public int spawnTimes5;
    /// <summary>
    /// Found on the GameController object in Start; its StartEnd flags, StartJudge_ and
    /// mIsAlwaysPromeSpitSphere are set from here.
    /// </summary>
    private gamecontroller gameCon;
    private float ceshi_1;
    /// <summary>
    /// Placement checks read ball_Dic, so a spawned ball is kept apart from later ones only if it
    /// is added there with its myPosition.
    /// </summary>
    public BallManager ballManager;
    /// <summary>
    /// Retry counters for the three placement methods; each is set back to 0 on success and on
    /// give-up.
    /// </summary>
    private int TheOnePosition_jishu = 0;
    private int TheOnePositionRotationBomb_jishu = 0;
    private int AIDeathTheOnePosition_jishu = 0;  
    private GameObject colorSphere;

    /// <summary>
    /// Color codes per slot, read by SpawnFoodMethod as 2 red, 3 blue, 4 violet, 5 yellow, 6 green.
    /// The default 1 spawns nothing, so an unused slot adds no food even if its spawnTimes value is
    /// nonzero.
    /// </summary>
    public int spawnColor1 = 1;
    public int spawnColor2 = 1;
    public int spawnColor3 = 1;
    public int spawnColor4 = 1;
    public int spawnColor5 = 1;

    private Vector3 colorPosition;
    /// <summary>
    /// Codes already taken by RandomFoodColor, used to keep slots from sharing a color.
    /// </summary>
    public List<int> colorList = new List<int>();
    private float ceshi_2 = 5.0f;

    public List<float> foodPositionX = new List<float>();
    public List<float> foodPositionZ = new List<float>();
    public List<Ball> ball = new List<Ball>();
    private GameObject bomb_gb;
    private GameObject bomb_;
    private Vector3 OneFoodPosition;
    /// <summary>
    /// Total food split across the color slots for one FoodSpawn batch.
    /// </summary>
    public int foodSpawnCount = 50;
    /// <summary>
    /// Guards BombSpawn so the bomb timer is started once.
    /// </summary>
    private bool bomb_gb_bool = true;

    /// <summary>
    /// Runs once: finds the two components on GameController, schedules ColorSpawn, loads the bomb
    /// prefab that bombspawn later instantiates, then sets up and spawns the first batch.
    /// </summary>
    void Start()
    {
        gameCon = GameObject.Find("GameController").GetComponent<gamecontroller>();

        ballManager = GameObject.Find("GameController").GetComponent<BallManager>();

        InvokeRepeating("ColorSpawn", 5f, 6.0f);

        bomb_gb = Resources.Load("bombNew") as GameObject;

        // More than two start slots also sets mIsAlwaysPromeSpitSphere on the game controller.
        if (ZaldeVex.MonoSingleton<UserItem>.instance.player.maxStartCount > 2)
        {
            gameCon.mIsAlwaysPromeSpitSphere = true;
        }

        // maxStartCount chooses how many slots are filled: 0 and 1 give one, 2 to 4 give that
        // many, any other value five. Colors and counts must be set before FoodSpawn, which reads
        // both. Each case clears its own set of StartEnd flags.
        switch (ZaldeVex.MonoSingleton<UserItem>.instance.player.maxStartCount)
        {
            case 0:
                RandomFoodColor(ref spawnColor1);
                RandomFoodSpawnTimes(1, foodSpawnCount);
                gameCon.StartEnd1 = false;
                gameCon.StartEnd2 = false;
                FoodSpawn();
                break;
            case 1:
                RandomFoodColor(ref spawnColor1);
                RandomFoodSpawnTimes(1, foodSpawnCount);
                gameCon.StartEnd1 = false;
                gameCon.StartEnd2 = false;
                FoodSpawn();
                break;
            case 2:
                RandomFoodColor(ref spawnColor1);
                RandomFoodColor(ref spawnColor2);
                RandomFoodSpawnTimes(2, foodSpawnCount);
                gameCon.StartEnd1 = false;
                gameCon.StartEnd4 = false;
                gameCon.StartEnd2 = false;
                FoodSpawn();
                // The two-slot case is the one that sets StartJudge_ here.
                gameCon.StartJudge_ = true;
                break;
            case 3:
                RandomFoodColor(ref spawnColor1);
                RandomFoodColor(ref spawnColor2);
                RandomFoodColor(ref spawnColor3);
                RandomFoodSpawnTimes(3, foodSpawnCount);
                FoodSpawn();
              
                gameCon.StartEnd1 = false;
                gameCon.StartEnd4 = false;
                gameCon.StartEnd5 = false;
                break;
            case 4:
                RandomFoodColor(ref spawnColor1);
                RandomFoodColor(ref spawnColor2);
                RandomFoodColor(ref spawnColor3);
                RandomFoodColor(ref spawnColor4);
                RandomFoodSpawnTimes(4, foodSpawnCount);
                FoodSpawn();

                gameCon.StartEnd1 = false;
                gameCon.StartEnd2 = false;
                gameCon.StartEnd4 = false;
                gameCon.StartEnd5 = false;
                break;
            default:
                RandomFoodColor(ref spawnColor1);
                RandomFoodColor(ref spawnColor2);
                RandomFoodColor(ref spawnColor3);
                RandomFoodColor(ref spawnColor4);
                RandomFoodColor(ref spawnColor5);
                RandomFoodSpawnTimes(5, foodSpawnCount);
                FoodSpawn();

                gameCon.StartEnd1 = false;
                gameCon.StartEnd2 = false;
                gameCon.StartEnd3 = false;
                gameCon.StartEnd4 = false;
                gameCon.StartEnd5 = false;
                break;
        }
    }

    /// <summary>
    /// Draws a code with RandomIndex.getRandom(2, 7) and records it in colorList, so each slot
    /// filled in Start gets a code no earlier slot holds.
    /// </summary>
    public void RandomFoodColor(ref int spawnColor)
    {
        spawnColor = RandomIndex.getRandom(2, 7);
        if (colorList.Contains(spawnColor))
        {
            // A draw already in colorList is thrown away and replaced by a fresh draw through
            // recursion, which writes straight into the same ref slot.
            RandomFoodColor(ref spawnColor);
        }

        else
        {
            colorList.Add(spawnColor);
        }
    }

    /// <summary>
    /// Draws a spot from getRandom(-38, 38) and getRandom(-20, 20) at height 3.533 and accepts it
    /// only if it is at least 1.05 from every registered Ball's myPosition. The first clash found
    /// abandons the scan and starts a fresh draw; callers treat a Vector3.zero result as failure by
    /// checking its distance from zero against 0.1.
    /// </summary>
    public Vector3 TheOnePosition()
    {
        x = RandomIndex.getRandom(-38, 38);
        z = RandomIndex.getRandom(-20, 20);

        // With no registered balls any draw is accepted.
        if(ballManager.ball_Dic.Count>0)
        {
            foreach (Ball a in ballManager.ball_Dic.Values)
            {
                if (Vector3.Distance(new Vector3(x, 3.533f, z), a.myPosition) < 1.05f)
                {
                    // The retry counter is a field, reset when the attempt gives up and when a
                    // pick succeeds, so each call has its own ten retries.
                    TheOnePosition_jishu++;
                    if (TheOnePosition_jishu > 10)
                    {
                        TheOnePosition_jishu = 0;
                        return Vector3.zero;
                    }
                    return TheOnePosition();
                }
            }
        }
        TheOnePosition_jishu = 0;
        return new Vector3(x, 3.533f, z);
    }

    /// <summary>
    /// Uses a narrower area than TheOnePosition, x in -34..34 and z in -16..16, with the same 1.05
    /// spacing and the same Vector3.zero result on failure.
    /// </summary>
    public Vector3 TheOnePositionRotationBomb()
    {
        x = RandomIndex.getRandom(-34, 34);
        z = RandomIndex.getRandom(-16, 16);

        if (ballManager.ball_Dic.Count > 0)
        {
            foreach (Ball a in ballManager.ball_Dic.Values)
            {

                if (Vector3.Distance(new Vector3(x, 3.533f, z), a.myPosition) < 1.05f)
                {
                    TheOnePositionRotationBomb_jishu++;
                    if (TheOnePositionRotationBomb_jishu > 10)
                    {
                        TheOnePositionRotationBomb_jishu = 0;
                        return Vector3.zero;
                    }
                    return TheOnePositionRotationBomb();
                }
            }
        }
        TheOnePositionRotationBomb_jishu = 0;
        return new Vector3(x, 3.533f, z);
    }

    /// <summary>
    /// Picks a spot near (x, z): each axis is drawn with getRandom from its ceiling minus 2 to its
    /// ceiling plus 2, then clamped to -36..36 and -18..18. For x = 37.2 the draw is getRandom(36,
    /// 40), and every result clamps to 36. The parameters hide the x and z fields, so each retry
    /// keeps the same centre.
    /// </summary>
    public Vector3 AIDeathTheOnePosition(float x, float z)
    {
        x_AIDeath = RandomIndex.getRandom(Mathf.CeilToInt(x) - 2, Mathf.CeilToInt(x) + 2);
        x_AIDeath = Mathf.Clamp(x_AIDeath, -36, 36);
        z_AIDeath = RandomIndex.getRandom(Mathf.CeilToInt(z) - 2, Mathf.CeilToInt(z) + 2);
        z_AIDeath = Mathf.Clamp(z_AIDeath, -18, 18);
        if (ballManager.ball_Dic.Count > 0)
        {
            foreach (Ball a in ballManager.ball_Dic.Values)
            {
                if (Vector3.Distance(new Vector3(x_AIDeath, 3.533f, z_AIDeath), a.myPosition) < 1.05f)
                {
                    AIDeathTheOnePosition_jishu++;
                    // After ten retries it falls back to a spot anywhere through TheOnePosition,
                    // which can itself return Vector3.zero.
                    if (AIDeathTheOnePosition_jishu > 10)
                    {
                        AIDeathTheOnePosition_jishu = 0;
                        return TheOnePosition();
                    }
                    return AIDeathTheOnePosition(x, z);
                }
            }
        }
        AIDeathTheOnePosition_jishu = 0;
        return new Vector3(x_AIDeath, 3.533f, z_AIDeath);
    }
    /// <summary>
    /// Splits MaxSpawnTimes over the first spawnTimes slots. Each slot but the last gets
    /// UnityEngine.Random.Range(q - 4, q + 4), where q = MaxSpawnTimes / spawnTimes in integer
    /// division and the int Range leaves out its upper bound; the last slot takes the remainder.
    /// For 50 and 2, q = 25, slot 1 gets 21 to 28 and slot 2 gets 22 to 29.
    /// </summary>
    public void RandomFoodSpawnTimes(int spawnTimes, int MaxSpawnTimes)
    {
        switch (spawnTimes)
        {
            case 1:
                spawnTimes1 = MaxSpawnTimes;
                break;
            case 2:
                // MaxSpawnTimes / spawnTimes is already a truncated int before CeilToInt sees it,
                // so the ceiling changes nothing.
                spawnTimes1 = UnityEngine.Random.Range(Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) - 4, Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) + 4);
                spawnTimes2 = MaxSpawnTimes - spawnTimes1;
                break;
            case 3:
                spawnTimes1 = UnityEngine.Random.Range(Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) - 4, Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) + 4);
                spawnTimes2 = UnityEngine.Random.Range(Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) - 4, Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) + 4);
                spawnTimes3 = MaxSpawnTimes - spawnTimes1 - spawnTimes2;
                break;
            case 4:
                spawnTimes1 = UnityEngine.Random.Range(Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) - 4, Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) + 4);
                spawnTimes2 = UnityEngine.Random.Range(Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) - 4, Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) + 4);
                spawnTimes3 = UnityEngine.Random.Range(Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) - 4, Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) + 4);
                spawnTimes4 = MaxSpawnTimes - spawnTimes1 - spawnTimes2 - spawnTimes3;
                break;
            // For 50 and 5, q = 10, four slots draw 6 to 13 each, and slot 5 takes 50 minus their
            // sum.
            case 5:
                spawnTimes1 = UnityEngine.Random.Range(Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) - 4, Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) + 4);
                spawnTimes2 = UnityEngine.Random.Range(Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) - 4, Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) + 4);
                spawnTimes3 = UnityEngine.Random.Range(Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) - 4, Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) + 4);
                spawnTimes4 = UnityEngine.Random.Range(Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) - 4, Mathf.CeilToInt(MaxSpawnTimes / spawnTimes) + 4);
                spawnTimes5 = MaxSpawnTimes - spawnTimes1 - spawnTimes2 - spawnTimes3 - spawnTimes4;
                break;
            // Any other slot count leaves every count as it was.
            default:
                break;
        }
    }
    /// <summary>
    /// Spawns one food ball for a color code: loads the prefab, asks TheOnePosition for a free
    /// spot, and skips the ball when it gets Vector3.zero back. Code 1 and codes outside 2 to 6
    /// spawn nothing.
    /// </summary>
    private void SpawnFoodMethod(int spawncolor)
    {
        switch (spawncolor)
        {
            case 1:
                break;
            case 2:
                GameObject food_red = Resources.Load("food_red") as GameObject;
                xzV3 = TheOnePosition();
                if (Vector3.Distance(xzV3, Vector3.zero) > 0.1f)
                {
                    GameObject sphere = Instantiate(food_red, xzV3, Quaternion.identity);
                    // Recording myPosition and adding the Ball under its mIndox lets later
                    // TheOnePosition calls keep clear of this ball.
                    sphere.GetComponent<Ball>().myPosition = xzV3;
                    ballManager.ball_Dic.Add(sphere.GetComponent<Ball>().mIndox, sphere.GetComponent<Ball>());
                    // The collider is switched on a second later by AddSphereCollider.
                    StartCoroutine(AddSphereCollider(sphere));
                }
                break;
            case 3:
                GameObject food_blue = Resources.Load("food_blue") as GameObject;

                xzV3 = TheOnePosition();
                if (Vector3.Distance(xzV3, Vector3.zero) > 0.1f)
                {
                    GameObject sphere = Instantiate(food_blue, xzV3, Quaternion.identity);
                    sphere.GetComponent<Ball>().myPosition = xzV3;
                    ballManager.ball_Dic.Add(sphere.GetComponent<Ball>().mIndox, sphere.GetComponent<Ball>());
                    StartCoroutine(AddSphereCollider(sphere));
                }
                break;
            case 4:
                GameObject food_violet = Resources.Load("food_violet") as GameObject;
                xzV3 = TheOnePosition();
                if (Vector3.Distance(xzV3, Vector3.zero) > 0.1f)
                {
                    GameObject sphere_1 = Instantiate(food_violet, xzV3, Quaternion.identity);
                    sphere_1.GetComponent<Ball>().myPosition = xzV3;
                    ballManager.ball_Dic.Add(sphere_1.GetComponent<Ball>().mIndox, sphere_1.GetComponent<Ball>());

                    StartCoroutine(AddSphereCollider(sphere_1));
                }
                break;
            case 5:
                GameObject food_yellow = Resources.Load("food_yellow") as GameObject;
                xzV3 = TheOnePosition();
                if (Vector3.Distance(xzV3, Vector3.zero) > 0.1f)
                {
                    GameObject sphere_2 = Instantiate(food_yellow, xzV3, Quaternion.identity);
                    sphere_2.GetComponent<Ball>().myPosition = xzV3;
                    ballManager.ball_Dic.Add(sphere_2.GetComponent<Ball>().mIndox, sphere_2.GetComponent<Ball>());
                    StartCoroutine(AddSphereCollider(sphere_2));
                }
                break;
            case 6:
                GameObject food_green = Resources.Load("food_green") as GameObject;

                xzV3 = TheOnePosition();
                if (Vector3.Distance(xzV3, Vector3.zero) > 0.1f)
                {
                    GameObject sphere_3 = Instantiate(food_green, xzV3, Quaternion.identity);
                    sphere_3.GetComponent<Ball>().myPosition = xzV3;
                    ballManager.ball_Dic.Add(sphere_3.GetComponent<Ball>().mIndox, sphere_3.GetComponent<Ball>());
                    StartCoroutine(AddSphereCollider(sphere_3));
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Spawns each slot's count of its color, slots 1 to 5 in order; a count of zero or less runs
    /// no loop, and a ball with no free spot is dropped rather than retried, so a batch can come
    /// out short.
    /// </summary>
    public void FoodSpawn()
    {
        for (int i = 0; i < spawnTimes1; i++)
        {
            SpawnFoodMethod(spawnColor1);
        }

        for (int i = 0; i < spawnTimes2; i++)
        {
            SpawnFoodMethod(spawnColor2);
        }
        for (int i = 0; i < spawnTimes3; i++)
        {
            SpawnFoodMethod(spawnColor3);
        }
        for (int i = 0; i < spawnTimes4; i++)
        {
            SpawnFoodMethod(spawnColor4);
        }
        for (int i = 0; i < spawnTimes5; i++)
        {
            SpawnFoodMethod(spawnColor5);
        }
    }

    void Update()
    {
        updateSphere();

    }
    /// <summary>
    /// Counts food under six tags every frame, food_color included; below 25 it spawns a whole new
    /// batch with the counts and colors chosen in Start, not just the shortfall.
    /// </summary>
    void updateSphere()
    {
        gb_red = GameObject.FindGameObjectsWithTag("food_red");
        gb_blue = GameObject.FindGameObjectsWithTag("food_blue");
        gb_yellow = GameObject.FindGameObjectsWithTag("food_yellow");
        gb_violet = GameObject.FindGameObjectsWithTag("food_violet");
        gb_green = GameObject.FindGameObjectsWithTag("food_green");

        gb_color = GameObject.FindGameObjectsWithTag("food_color");
        leg = gb_blue.Length + gb_color.Length + gb_red.Length + gb_yellow.Length + gb_green.Length + gb_violet.Length;

        if (leg < 25)
        {
            FoodSpawn();
        }
    }

    /// <summary>
    /// Waits one second as a coroutine of this component, then enables the ball's SphereCollider.
    /// </summary>
    IEnumerator AddSphereCollider(GameObject gb)
    {
        yield return new WaitForSeconds(1f);
        gb.GetComponent<SphereCollider>().enabled = true;
    }

    /// <summary>
    /// Same one-second delay as AddSphereCollider, reached through start_coroutine_new.
    /// </summary>
    IEnumerator AddSphereCollider_new(GameObject gb)
    {
        yield return new WaitForSeconds(1f);
        gb.GetComponent<SphereCollider>().enabled = true;
    }

    /// <summary>
    /// Lets other scripts start the delayed collider switch as a coroutine owned by this component.
    /// </summary>
    public void start_coroutine(GameObject gb)
    {
        StartCoroutine(AddSphereCollider(gb));
    }

    public void start_coroutine_new(GameObject gb)
    {
        StartCoroutine(AddSphereCollider_new(gb));
    }

    /// <summary>
    /// Called by InvokeRepeating from Start: first after 5 seconds, then every 6 seconds, until
    /// bombspawn cancels it. Vector3.zero from TheOnePosition means no free spot, so nothing spawns.
    /// </summary>
    void ColorSpawn()
    {
        colorPosition = TheOnePosition();
        if (Vector3.Distance(colorPosition, Vector3.zero) > 0.1f)
        {
            // Registered like regular food, so later placements keep clear of it.
            colorSphere = Instantiate(Resources.Load("food_color") as GameObject, colorPosition, Quaternion.identity);
            colorSphere.GetComponent<Ball>().myPosition = colorPosition;
            ballManager.ball_Dic.Add(colorSphere.GetComponent<Ball>().mIndox, colorSphere.GetComponent<Ball>());
            StartCoroutine(AddSphereCollider(colorSphere));
        }
    }

    /// <summary>
    /// Starts bombspawn after 1 second and then every 8 seconds; once the flag is false, later
    /// calls do nothing.
    /// </summary>
    public void BombSpawn()
    {
        if (bomb_gb_bool == true)
        {
            InvokeRepeating("bombspawn", 1f, 8.0f);
            bomb_gb_bool = false;
        }
    }

    /// <summary>
    /// Each call stops ColorSpawn and drops a bomb from the prefab loaded in Start at x
    /// getRandom(-20, 20), z getRandom(-15, 15), without the spacing check.
    /// </summary>
    private void bombspawn()
    {
        CancelInvoke("ColorSpawn");
        bomb_ = Instantiate(bomb_gb, new Vector3(RandomIndex.getRandom(-20, 20), 3.533F, RandomIndex.getRandom(-15, 15)), Quaternion.identity);
        // The bomb's child named food_color is what goes into ball_Dic, under its mIndox.
        ballManager.ball_Dic.Add(bomb_.transform.Find("food_color").GetComponent<Ball>().mIndox, bomb_.transform.Find("food_color").GetComponent<Ball>());
    }

    /// <summary>
    /// Spawns times balls of one color code through SpawnFoodMethod, with its spacing check and its
    /// codes 2 to 6.
    /// </summary>
    public void SpawnOneFood(int color, int times)
    {
        for (int i = 0; i < times; i++)
        {
            SpawnFoodMethod(color);
        }
    }

    /// <summary>
    /// Spawns times food_long prefabs, codes 1 to 7 choosing food_long_one to food_long_seven, at
    /// spots from getRandom(-38, 38) and getRandom(-20, 20). Unlike SpawnFoodMethod it runs no
    /// spacing check, adds nothing to ball_Dic and overwrites the shared x and z fields.
    /// </summary>
    public void SpawnColorFood(int color, int times)
    {
        for (int i = 0; i < times; i++)
        {
            switch (color)
            {
                case 1:
                    GameObject scallFood_one = Resources.Load("food_long_one") as GameObject;
                    x = RandomIndex.getRandom(-38, 38);
                    z = RandomIndex.getRandom(-20, 20);
                    GameObject foodsphere_one = Instantiate(scallFood_one, new Vector3(x, 3.533f, z), Quaternion.identity);
                    StartCoroutine(AddSphereCollider(foodsphere_one));
                    break;
                case 2:
                    GameObject scallFood_two = Resources.Load("food_long_two") as GameObject;
                    x = RandomIndex.getRandom(-38, 38);
                    z = RandomIndex.getRandom(-20, 20);
                    GameObject foodsphere_two = Instantiate(scallFood_two, new Vector3(x, 3.533f, z), Quaternion.identity);
                    StartCoroutine(AddSphereCollider(foodsphere_two));
                    break;
                case 3:
                    GameObject scallFood_three = Resources.Load("food_long_three") as GameObject;
                    x = RandomIndex.getRandom(-38, 38);
                    z = RandomIndex.getRandom(-20, 20);
                    GameObject foodsphere_three = Instantiate(scallFood_three, new Vector3(x, 3.533f, z), Quaternion.identity);
                    StartCoroutine(AddSphereCollider(foodsphere_three));
                    break;
                case 4:
                    GameObject scallFood_four = Resources.Load("food_long_four") as GameObject;
                    x = RandomIndex.getRandom(-38, 38);
                    z = RandomIndex.getRandom(-20, 20);
                    GameObject foodsphere_four = Instantiate(scallFood_four, new Vector3(x, 3.533f, z), Quaternion.identity);
                    StartCoroutine(AddSphereCollider(foodsphere_four));
                    break;
                case 5:
                    GameObject scallFood_five = Resources.Load("food_long_five") as GameObject;
                    x = RandomIndex.getRandom(-38, 38);
                    z = RandomIndex.getRandom(-20, 20);
                    GameObject foodsphere_five = Instantiate(scallFood_five, new Vector3(x, 3.533f, z), Quaternion.identity);
                    StartCoroutine(AddSphereCollider(foodsphere_five));
                    break;
                case 6:
                    GameObject scallFood_six = Resources.Load("food_long_six") as GameObject;
                    x = RandomIndex.getRandom(-38, 38);
                    z = RandomIndex.getRandom(-20, 20);
                    GameObject foodsphere_six = Instantiate(scallFood_six, new Vector3(x, 3.533f, z), Quaternion.identity);
                    StartCoroutine(AddSphereCollider(foodsphere_six));
                    break;
                case 7:
                    GameObject scallFood_seven = Resources.Load("food_long_seven") as GameObject;
                    x = RandomIndex.getRandom(-38, 38);
                    z = RandomIndex.getRandom(-20, 20);
                    GameObject foodsphere_seven = Instantiate(scallFood_seven, new Vector3(x, 3.533f, z), Quaternion.identity);
                    StartCoroutine(AddSphereCollider(foodsphere_seven));
                    break;
                default:
                    break;
            }
        }
    }
}
