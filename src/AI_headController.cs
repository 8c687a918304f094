/*
 * Drives one computer-controlled snake. The head moves in a straight line, records its path and
 * picks a new random heading near the arena edges, and its body segments eat food balls, merge in
 * matching triples into higher tiers, and scatter as food when the head is destroyed. FixedUpdate
 * moves the head and appends positions to headTransform, and body_array gives each segment in
 * list_body_gb an index counted back from the end of that trail. Eating a ball calls spawn, which
 * inserts a segment at the front and starts the three coroutine; that coroutine alternates
 * threeRemove_ and threeRemove to merge triples and raise score_int, and UpdateLevel turns the
 * score into a level and segment effects. InvokeRepeating timers drive spawnbullet and AddSpeed,
 * and Update runs the boost drain and recharge that gate AddSpeed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fields are declared at the bottom of the class. list_body_gb is ordered from the head outward:
/// eating inserts at index 0, and a merge replaces three neighbours with one segment at the lowest
/// of their indices, so list positions map to places along the head's recorded path.
/// </summary>
public class AI_headController : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Starts a boost only while the tank is full (IsSpeedUp_bool). It doubles head movement
    /// through speed_up, sets body_move_bool on every current segment, and arms the drain in Update
    /// through speedUpEnergyTank_1_bool. Segments created later during the boost copy speed_up in
    /// spawn and in the merge methods. InvokeRepeating calls this on a timer, so calls that land
    /// during the recharge do nothing.
    /// </summary>
    public void AddSpeed()
    {
        if (this.IsSpeedUp_bool)
        {
            this.speed_up = true;
            for (int i = 0; i < this.list_body_gb.Count; i++)
            {
                this.list_body_gb[i].GetComponent<AI_body_controller>().body_move_bool = true;
            }
            this.speedUpEnergyTank_1_bool = true;
        }
    }

    /// <summary>
    /// Undoes AddSpeed on every segment and also sets each segment's bool_. It checks the same
    /// IsSpeedUp_bool gate, so Update must call it before clearing that flag, or the segments would
    /// keep body_move_bool set.
    /// </summary>
    public void DeleteSpeed()
    {
        if (this.IsSpeedUp_bool)
        {
            this.speed_up = false;
            for (int i = 0; i < this.list_body_gb.Count; i++)
            {
                this.list_body_gb[i].GetComponent<AI_body_controller>().body_move_bool = false;
                this.list_body_gb[i].GetComponent<AI_body_controller>().bool_ = true;
            }
        }
    }

    private void Start()
    {
        // Score starts at 1, below the first threshold of 3 in exp_array, so UpdateLevel finds no
        // bracket and the level stays 1 until the score reaches 3.
        this.score_int = 1;
        // Each tier is worth 3 times the one below it: 5, 15, 45, 135, 405, 1215, 3645. This
        // matches three merged balls making one ball of the next tier.
        this.normal_sphere_Score = 5;
        this.long_one_sphere_Score = 15;
        this.long_two_sphere_Score = 45;
        this.long_three_sphere_Score = 135;
        this.long_four_sphere_Score = 405;
        this.long_five_sphere_Score = 1215;
        this.long_six_sphere_Score = 3645;
        // The pattern continues to 10935 for long_seven; the color_1 merge score of 15000 is a
        // fixed value outside it.
        this.long_seven_sphere_Score = 10935;
        this.shen_long_sphere_Score = 15000;
        // Cap on body length, enforced once per three() run; merges raise it to a floor between 9
        // and 15 and never lower it.
        this.body_leg_max = 8;
        // Distance moved per HeadMove call, which is once per FixedUpdate step, or twice during a
        // boost.
        this.speed = 0.12f;
        // h and v become the x and z parts of the heading, with y set to 0 so the head starts
        // moving in the horizontal plane. Only the heading's direction matters, because HeadMove
        // normalizes it.
        this.h = RandomIndex.getRandom(-10, 10);
        this.v = RandomIndex.getRandom(-10, 10);
        this.direction = new Vector3(this.h, 0f, this.v);
        this.level = 1;
        this.level_min = 1;
        this.judgeLevel = 1;
        this.levelEffect = 1;
        // The GameController, foodController and AIcontroller objects are found by name, so they
        // must exist when Start runs or GetComponent is called on null.
        this.gamecon = GameObject.Find("GameController").GetComponent<gamecontroller>();
        // spawnbullet first runs 3 seconds after Start and then every 10 seconds.
        base.InvokeRepeating("spawnbullet", 3f, 10f);
        this.Assignment();
        this.foodcon = GameObject.Find("foodController").GetComponent<food_controller>();

        // MaxStart from PlayerPrefs (0 when the key is missing) sets how often AddSpeed is
        // retried: every 20 s for 0 to 2, 15 s for 3, 10 s for 4, 8 s for 5, and 6 s for anything
        // higher or negative. The first call comes after a whole number of seconds from 6 to 19,
        // because the int overload of Random.Range excludes its maximum.
        int MaxStart = PlayerPrefs.GetInt("MaxStart");
        switch (MaxStart)
        {
            case 0:
                base.InvokeRepeating("AddSpeed", UnityEngine.Random.Range(6, 20), 20f);
                break;
            case 1:
                base.InvokeRepeating("AddSpeed", UnityEngine.Random.Range(6, 20), 20f);
                break;
            case 2:
                base.InvokeRepeating("AddSpeed", UnityEngine.Random.Range(6, 20), 20f);
                break;
            case 3:
                base.InvokeRepeating("AddSpeed", UnityEngine.Random.Range(6, 20), 15f);
                // Clearing startEnd flags here stops Update from switching later to a slower rate;
                // for example, a snake already on 15 s ignores the gamecon.MaxStart == 2 upgrade.
                this.startEnd1 = false;
                break;
            case 4:
                base.InvokeRepeating("AddSpeed", UnityEngine.Random.Range(6, 20), 10f);
                this.startEnd1 = false;
                this.startEnd2 = false;
                break;
            case 5:
                base.InvokeRepeating("AddSpeed", UnityEngine.Random.Range(6, 20), 8f);
                this.startEnd1 = false;
                this.startEnd2 = false;
                this.startEnd3 = false;
                break;
            default:
                base.InvokeRepeating("AddSpeed", UnityEngine.Random.Range(6, 20), 6f);
                this.startEnd1 = false;
                this.startEnd2 = false;
                this.startEnd3 = false;
                this.startEnd4 = false;
                break;
        }

        // Kill sounds play through the AudioSource on the game controller object, not through one
        // on this snake.
        this.audioSource = this.gamecon.GetComponent<AudioSource>();
        this.aiCon = GameObject.Find("AIcontroller").GetComponent<AIcontroller>();
    }

    /// <summary>
    /// Fills exp_array with the score thresholds used by UpdateLevel. The recurrence works out to
    /// (i + 1) × 3^(i + 1): 3, 18, 81, 324, 1215, 4374, 15309, 52488, 177147, 590490.
    /// </summary>
    private void Assignment()
    {
        this.exp_array = new float[10];
        for (int i = 0; i < this.exp_array.Length; i++)
        {
            if (i == 0)
            {
                this.exp_array[i] = 3f;
            }
            else
            {
                // Example: exp_array[2] = 18 × 3 + 3³ = 54 + 27 = 81.
                this.exp_array[i] = this.exp_array[i - 1] * 3f + Mathf.Pow(3f, i + 1);
            }
        }
    }

    /// <summary>
    /// Records one head position per HeadMove. body_array derives segment indices from the length
    /// of this trail.
    /// </summary>
    private void Addposition()
    {
        this.headTransform.Add(base.transform.position);
    }

    /// <summary>
    /// Faces the head along direction and moves it speed units along the normalized direction in
    /// world space, so the length of direction never changes the step size.
    /// </summary>
    private void HeadMove()
    {
        this.quat = Quaternion.LookRotation(this.direction);
        base.transform.rotation = this.quat;
        base.transform.Translate(this.direction.normalized * this.speed, Space.World);
    }

    /// <summary>
    /// Runs on the fixed timestep, so the distance covered per second does not depend on frame
    /// rate. During a boost it moves and records twice per step, so the head covers double distance
    /// and the trail grows twice as fast. Each entry is still 0.12 apart, so segments spaced seven
    /// entries apart keep the same spacing along the path.
    /// </summary>
    private void FixedUpdate()
    {
        if (this.speed_up)
        {
            for (int i = 0; i < 2; i++)
            {
                this.HeadMove();
                this.Addposition();
            }
        }
        else
        {
            this.HeadMove();
            this.Addposition();
        }
    }

    /// <summary>
    /// Each frame it trims the trail, applies the AddSpeed rate upgrade when the game's MaxStart
    /// rises, rerolls the heading at the arena edges, refreshes the level, moves the attached
    /// markers to the head, and runs the boost drain and recharge.
    /// </summary>
    private void Update()
    {
        // Keeps the trail bounded: once it passes 400 entries the oldest 100 are dropped, so 401
        // becomes 301. Every stored position shifts down by 100, so body_array must recompute
        // segment indices from the new count right away.
        if (this.headTransform.Count > 400)
        {
            for (int i = 0; i < 100; i++)
            {
                this.headTransform.RemoveAt(0);
            }
            this.body_array();
        }


        // Each startEnd flag applies its AddSpeed rate once, when gamecon.MaxStart equals its
        // exact value: 2 gives 15 s, 3 gives 10 s, 4 gives 8 s and 5 gives 6 s. CancelInvoke comes
        // first, or the old and new repeating calls would both run. If MaxStart jumps past a
        // value, that upgrade is skipped.
        if (startEnd1 && gamecon.MaxStart == 2)
        {
            base.CancelInvoke("AddSpeed");
            base.InvokeRepeating("AddSpeed", UnityEngine.Random.Range(6, 20), 15f);
            startEnd1 = false;
        }

        if (startEnd2 && gamecon.MaxStart == 3)
        {
            base.CancelInvoke("AddSpeed");
            base.InvokeRepeating("AddSpeed", UnityEngine.Random.Range(6, 20), 10f);
            startEnd2 = false;
        }

        if (startEnd3 && gamecon.MaxStart == 4)
        {
            base.CancelInvoke("AddSpeed");
            base.InvokeRepeating("AddSpeed", UnityEngine.Random.Range(6, 20), 8f);
            startEnd3 = false;
        }

        if (startEnd4 && gamecon.MaxStart == 5)
        {
            base.CancelInvoke("AddSpeed");
            base.InvokeRepeating("AddSpeed", UnityEngine.Random.Range(6, 20), 6f);
            startEnd4 = false;
        }

        //判断蛇头是否超出界限，随机转向
        if (this.transform.position.z > 20)
        {
            // The arena is taken as |z| ≤ 20 and |x| ≤ 37. Past the +z edge, v is drawn from -10
            // to 0, so the new heading points toward -z, or runs along the edge when v is exactly
            // 0. Because z is checked before x, a head past a corner gets only the z correction
            // that frame. The reroll repeats on every frame the head stays outside.
            h = UnityEngine.Random.Range(-10f, 10f);
            v = UnityEngine.Random.Range(-10f, 0f);
            this.direction = new Vector3(h, 0f, v);
        }
        else if (this.transform.position.z < -20)
        {
            h = UnityEngine.Random.Range(-10f, 10f);
            v = UnityEngine.Random.Range(0f, 10f);
            this.direction = new Vector3(h, 0f, v);
        }
        else if (this.transform.position.x > 37)
        {
            // Past the +x edge, h is non-positive so the head turns back toward -x, and v is
            // non-negative, so it also drifts toward +z.
            h = UnityEngine.Random.Range(-10f, 0f);
            v = UnityEngine.Random.Range(0f, 10f);
            this.direction = new Vector3(h, 0f, v);
        }
        else if (this.transform.position.x < -37)
        {
            // Past the -x edge, both parts are non-negative: the head turns back toward +x and
            // drifts toward +z.
            h = UnityEngine.Random.Range(0f, 10f);
            v = UnityEngine.Random.Range(0f, 10f);
            this.direction = new Vector3(h, 0f, v);
        }



        // Runs every frame, but rebuilds effects only when the level changes.
        this.UpdateLevel();
        // The name label sits 1.5 units toward world +z from the head, whatever the head's
        // rotation.
        this.playerName.transform.position = base.transform.position + Vector3.forward * 1.5f;
        this.TriggerSphereAi.transform.position = base.transform.position;
        if (this.capsuleCollider_bool)
        {
            this.capsuleCollider.transform.position = base.transform.position;
        }
        // Boost drain: a Lerp toward 0 with factor 1.1 × deltaTime removes about that fraction
        // each frame, so from 1 the value falls below 0.05 after roughly ln(20) / 1.1 ≈ 2.7
        // seconds, whatever the frame rate.
        if (this.speedUpEnergyTank_1_bool)
        {
            this.slider_value = Mathf.Lerp(this.slider_value, 0f, Time.deltaTime * 1.1f);
            if (this.slider_value < 0.05)
            {
                this.slider_value = 0f;
                // DeleteSpeed runs while IsSpeedUp_bool is still true; clearing the flag first
                // would make DeleteSpeed return without resetting the segments.
                this.DeleteSpeed();
                this.IsSpeedUp_bool = false;
                this.speed_up = false;
                this.speedUpEnergyTank_1_bool = false;
                // The recharge block below also runs in this same frame once this flag is set.
                this.speedUpEnergyTank_2_bool = true;
            }
        }
        // Recharge adds 0.1 per second, so from 0 the value passes 0.95 after about 9.5 seconds.
        // It then snaps to 1, and AddSpeed can start a boost again on its next scheduled call.
        if (this.speedUpEnergyTank_2_bool)
        {
            this.slider_value += Time.deltaTime * 0.1f;
            if (this.slider_value > 0.95)
            {
                this.slider_value = 1f;
                this.speedUpEnergyTank_2_bool = false;
                this.IsSpeedUp_bool = true;
            }
        }
    }

    /// <summary>
    /// Chooses a heading anywhere in the full -10 to 10 range for both parts, unlike the edge
    /// rerolls in Update, which fix the signs.
    /// </summary>
    private void change_direction()
    {
        h = UnityEngine.Random.Range(-10f, 10f);
        v = UnityEngine.Random.Range(-10f, 10f);
        this.direction = new Vector3(h, 0f, v);
    }

    /// <summary>
    /// Handles two kinds of contact. A food ball is taken out of the food registry, destroyed and
    /// turned into a new segment. Contact with a body, a bomb effect or a rotating bomb counts only
    /// while IsTrigger is true and can destroy this snake.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("food_color") || other.tag.Equals("food_color_1") || other.tag.Equals("food_red") || other.tag.Equals("food_blue") || other.tag.Equals("food_green") || other.tag.Equals("food_yellow") || other.tag.Equals("food_violet") || other.tag.Equals("food_long_one") || other.tag.Equals("food_long_two") || other.tag.Equals("food_long_three") || other.tag.Equals("food_long_four") || other.tag.Equals("food_long_five") || other.tag.Equals("food_long_six") || other.tag.Equals("food_long_seven"))
        {
            // The ball is removed from ball_Dic under its mIndox in the same step that destroys
            // it. An object with one of these tags must carry a Ball component, or GetComponent
            // returns null here.
            this.foodcon.ballManager.ball_Dic.Remove(other.gameObject.GetComponent<Ball>().mIndox);
            UnityEngine.Object.Destroy(other.gameObject);
            this.body_leg++;
            // spawn builds the segment prefab name from this tag, so each food tag listed above
            // needs a matching '<tag>_body' resource.
            this.spawn(other.tag);
        }
        // The same colour tags with a _body suffix mark snake segments; bomb_effect and
        // rotationBomb always lead to death once IsTrigger is set.
        if (this.IsTrigger && (other.tag.Equals("food_red_body") || other.tag.Equals("food_blue_body") || other.tag.Equals("food_green_body") || other.tag.Equals("food_yellow_body") || other.tag.Equals("food_violet_body") || other.tag.Equals("food_long_one_body") || other.tag.Equals("food_long_two_body") || other.tag.Equals("food_long_three_body") || other.tag.Equals("food_long_four_body") || other.tag.Equals("food_long_five_body") || other.tag.Equals("food_long_six_body") || other.tag.Equals("food_long_seven_body") || other.tag.Equals("bomb_effect") || other.tag.Equals("rotationBomb")))
        {
            // A body_controller component on the other object (not AI_body_controller) runs the
            // killCount bookkeeping before the death check below: an optional sound, achievement
            // entry 8 progress plus one, saving the player data, and rechecking achievements.
            if (other.GetComponent<body_controller>() != null)
            {
                // A Voice preference of 0, which is also the value when the key is unset, plays
                // clip index 1.
                if (UnityEngine.PlayerPrefs.GetInt("Voice") == 0)
                {
                    this.audioSource.clip = this.gamecon.audioClip[1];
                    this.audioSource.Play();
                }
                // The count is read from the stored achievement entry, incremented, and written
                // back, so the entry's progress is what persists, not the previous
                // gamecon.killCount.
                this.gamecon.killCount = ZaldeVex.MonoSingleton<UserItem>.instance.player.mAchivList[8].progress;
                this.gamecon.killCount++;
                ZaldeVex.MonoSingleton<UserItem>.instance.player.mAchivList[8].progress = this.gamecon.killCount;
                // Serializes the whole player object to the path built from filePath1 and the
                // UserItem version, once on each such contact.
                BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, ZaldeVex.MonoSingleton<UserItem>.instance.version), ZaldeVex.MonoSingleton<UserItem>.instance.player);
                this.gamecon.JudgeAchievementIsComplete();
            }
            //添加炸弹触发死亡
            if (other.tag.Equals("bomb_effect") || other.tag.Equals("rotationBomb") || other.gameObject.GetComponent<AI_body_controller>() == null || (other.gameObject.GetComponent<AI_body_controller>() != null && other.gameObject.GetComponent<AI_body_controller>().head_gb != this.gameObject))
            {
                // Bombs always kill, and so does any body that is not one of this snake's own
                // segments, including objects without AI_body_controller; touching a segment whose
                // head_gb is this object does not. On death, only the first entry equal to
                // aiNameIndox is removed from aiCon.aiNameInt.
                for (int j = 0; j < this.aiCon.aiNameInt.Count; j++)
                {
                    if (this.aiCon.aiNameInt[j] == this.aiNameIndox)
                    {
                        this.aiCon.aiNameInt.RemoveAt(j);
                        break;
                    }
                }
                // Only the first Count / 3 + 1 segments from the head drop ordinary food; for
                // example, 10 segments give 4. High-tier segments drop wherever they are. Integer
                // division means 0 to 2 segments give 1.
                this.tuchuCount = this.list_body_gb.Count / 3 + 1;
                for (int k = 0; k < this.list_body_gb.Count; k++)
                {
                    // bombRoll stays 0 for everything except long_one to long_three. For those it is a
                    // roll from 1 to 10, so a bomb replaces the drop 20% of the time.
                    int bombRoll = 0;
                    // highTier covers long_one to long_seven and color_1, but not the plain
                    // colours or color.
                    string color = this.list_body_gb[k].GetComponent<AI_body_controller>().color;
                    bool highTier = color == "long_one" || color == "long_two"|| color == "long_three" || color == "long_four" || color == "long_five" || color == "long_six" || color == "long_seven" || color == "color_1";

                    if (k < this.tuchuCount || highTier)
                    {
                        if (highTier)
                        {
                            if (color == "long_one" || color == "long_two" || color == "long_three")
                            {
                                bombRoll = UnityEngine.Random.Range(1, 11);
                            }
                        }
                        // A roll of 1 or 2 replaces the drop with a bomb prefab via SpawnBomb. Any
                        // other roll, including the 0 kept for every other tier, drops ordinary
                        // food.
                        if (bombRoll >= 1 && bombRoll <= 2)
                        {
                            if (color == "long_one")
                            {
                                this.SpawnBomb("oneBomb", "food_long_one");
                            }
                            else
                            {
                                if (color == "long_two")
                                {
                                    this.SpawnBomb("twoBomb", "food_long_two");
                                }
                                else
                                {
                                    if (color == "long_three")
                                    {
                                        this.SpawnBomb("threeBomb", "food_long_two");
                                    }

                                }
                            }
                        }
                        else
                        {
                            // The segment's index is set to 0 before its food is made; the segment
                            // object itself is destroyed at the end of this iteration either way.
                            this.list_body_gb[k].GetComponent<AI_body_controller>().index = 0;
                            // The prefab name is food_ plus the stored colour, so colour strings
                            // must match resource names; for example, long_two loads
                            // food_long_two.
                            this.die_str = "food_" + this.list_body_gb[k].GetComponent<AI_body_controller>().color;
                            this.deathTestFoodPosition = this.foodcon.AIDeathTheOnePosition(this.list_body_gb[k].transform.position.x, this.list_body_gb[k].transform.position.z);
                            // foodcon picks a point from the segment's x and z; a result within
                            // 0.1 of the origin is treated as no free spot, and the drop is
                            // skipped.
                            if (Vector3.Distance(this.deathTestFoodPosition, Vector3.zero) > 0.1f)
                            {
                                // Plain drops happen only while fewer than 75 balls are
                                // registered; high-tier drops ignore that limit.
                                if (this.foodcon.ballManager.ball_Dic.Count < 75 || highTier)
                                {
                                    GameObject dropFood = UnityEngine.Object.Instantiate(Resources.Load(this.die_str) as GameObject, this.deathTestFoodPosition, Quaternion.identity);
                                    dropFood.GetComponent<Ball>().myPosition = this.deathTestFoodPosition;
                                    // The new Ball is registered under its mIndox, and
                                    // Dictionary.Add throws if that key is already present.
                                    this.foodcon.ballManager.ball_Dic.Add(dropFood.GetComponent<Ball>().mIndox, dropFood.GetComponent<Ball>());
                                    this.foodcon.start_coroutine_new(dropFood);
                                }
                            }
                        }
                    }
                    // Every segment is destroyed whether or not it dropped anything; the list
                    // itself is not cleared because the whole head is destroyed below.
                    UnityEngine.Object.Destroy(this.list_body_gb[k]);
                }
                // The splash effect is placed at height 6 over the head's x and z and turned 90°
                // about x, then handed to gamecon.ienum_ like the other effects.
                GameObject hitEffect = UnityEngine.Object.Instantiate(Resources.Load("Effects/bomb/2D_WaterHit_01") as GameObject, new Vector3(base.transform.position.x, 6f, base.transform.position.z), Quaternion.identity);
                hitEffect.transform.Rotate(90f, 0f, 0f);
                this.gamecon.ienum_(hitEffect);
                // The label and trigger sphere are destroyed explicitly along with the head, since
                // Update had been moving them to it each frame.
                UnityEngine.Object.Destroy(this.playerName);
                UnityEngine.Object.Destroy(this.TriggerSphereAi);
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Places a bomb prefab at a spot chosen by foodcon, or skips it when that spot is within 0.1
    /// of the origin. The ball inside the bomb is found as a child named foodColor and registered
    /// in ball_Dic under its mIndox, so the prefab must contain a child with that name.
    /// </summary>
    private void SpawnBomb(string bomb, string foodColor)
    {
        Vector3 turnPosition = this.foodcon.TheOnePositionRotationBomb();
        if (Vector3.Distance(turnPosition, Vector3.zero) > 0.1)
        {
            GameObject bombGb = UnityEngine.Object.Instantiate(Resources.Load(bomb) as GameObject, turnPosition, Quaternion.identity);
            Ball ball = bombGb.transform.Find(foodColor).GetComponent<Ball>();
            ball.myPosition = turnPosition;
            this.foodcon.ballManager.ball_Dic.Add(ball.mIndox, ball);
        }
    }

    /// <summary>
    /// Runs seven merge rounds 0.4 s apart. Each round calls threeRemove_ for exact triples, then
    /// threeRemove for triples with color segments, then body_array; the 14 waits add up to 5.6
    /// seconds. Later rounds can catch triples formed by earlier merges. Every eaten ball starts
    /// its own copy, so several runs can overlap on the same list.
    /// </summary>
    private IEnumerator three()
    {
        yield return new WaitForSeconds(0.4f);
        this.threeRemove_(null);
        yield return new WaitForSeconds(0.4f);
        this.threeRemove(null);
        this.body_array();
        // Once, after the first round, the body is held to body_leg_max: the segment at that
        // position counting from the head is spat out as loose food and removed. Only one segment
        // goes per run; for example, 10 segments with a cap of 8 leave 9.
        if (this.list_body_gb.Count > body_leg_max)
        {
            this.body_leg--;
            this.spit_str = "food_" + this.list_body_gb[this.body_leg_max].GetComponent<AI_body_controller>().color;
            GameObject spitFood = UnityEngine.Object.Instantiate(Resources.Load(this.spit_str) as GameObject, this.list_body_gb[this.body_leg_max].transform.position, Quaternion.identity);
            this.foodcon.start_coroutine(spitFood);
            UnityEngine.Object.Destroy(this.list_body_gb[this.body_leg_max]);
            this.list_body_gb.RemoveAt(this.body_leg_max);
        }
        yield return new WaitForSeconds(0.4f);
        threeRemove_(null);
        yield return new WaitForSeconds(0.4f);
        threeRemove(null);
        body_array();
        yield return new WaitForSeconds(0.4f);
        threeRemove_(null);
        yield return new WaitForSeconds(0.4f);
        threeRemove(null);
        body_array();
        yield return new WaitForSeconds(0.4f);
        threeRemove_(null);
        yield return new WaitForSeconds(0.4f);
        threeRemove(null);
        body_array();
        yield return new WaitForSeconds(0.4f);
        threeRemove_(null);
        yield return new WaitForSeconds(0.4f);
        threeRemove(null);
        body_array();
        yield return new WaitForSeconds(0.4f);
        threeRemove_(null);
        yield return new WaitForSeconds(0.4f);
        threeRemove(null);
        body_array();
        yield return new WaitForSeconds(0.4f);
        threeRemove_(null);
        yield return new WaitForSeconds(0.4f);
        threeRemove(null);
        body_array();
    }


    /// <summary>
    /// Destroys one object half a second after the coroutine starts.
    /// </summary>
    private IEnumerator destroy(GameObject gb1)
    {
        yield return new WaitForSeconds(0.5f);
        UnityEngine.Object.Destroy(gb1);
    }

    /// <summary>
    /// Destroys three objects together, one second after the coroutine starts.
    /// </summary>
    private IEnumerator destroy(GameObject gb1, GameObject gb2, GameObject gb3)
    {
        yield return new WaitForSeconds(1f);
        UnityEngine.Object.Destroy(gb1);
        UnityEngine.Object.Destroy(gb2);
        UnityEngine.Object.Destroy(gb3);
    }

    /// <summary>
    /// Turns an eaten food tag into a new segment at the head's position and puts it first in the
    /// list. Each case follows the same steps: load the '&lt;tag&gt;_body' prefab, add
    /// AI_body_controller linked back to this head, store the colour without the food_ prefix, copy
    /// the boost state, refresh level effects, indices and the tail effect, and start a three()
    /// merge run. Tags with no case do nothing.
    /// </summary>
    private void spawn(string tag_str)
    {
        switch (tag_str)
        {
            case "food_black":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_black_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                // The colour string is later prefixed with food_ or bullet_ to load prefabs, so it
                // has to match the resource names.
                body.GetComponent<AI_body_controller>().color = "black";
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                // Inserting at 0 moves every other segment back one place; body_array below gives
                // them matching indices.
                this.list_body_gb.Insert(0, body);
                this.UpdateLevelEffect();
                this.body_array();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            case "food_blue":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_blue_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "blue";
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.list_body_gb.Insert(0, body);
                this.UpdateLevelEffect();
                this.body_array();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            case "food_green":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_green_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "green";
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.list_body_gb.Insert(0, body);
                this.UpdateLevelEffect();
                this.body_array();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            case "food_violet":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_violet_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "violet";
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.list_body_gb.Insert(0, body);
                this.UpdateLevelEffect();
                this.body_array();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            case "food_yellow":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_yellow_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "yellow";
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.list_body_gb.Insert(0, body);
                this.UpdateLevelEffect();
                this.body_array();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            case "food_red":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_red_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "red";
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.list_body_gb.Insert(0, body);
                this.UpdateLevelEffect();
                this.body_array();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            case "food_long_one":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_one_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "long_one";
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.list_body_gb.Insert(0, body);
                this.body_array();
                this.UpdateLevelEffect();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            case "food_long_two":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_two_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "long_two";
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.list_body_gb.Insert(0, body);
                this.body_array();
                this.UpdateLevelEffect();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            case "food_long_three":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_three_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "long_three";
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.list_body_gb.Insert(0, body);
                this.body_array();
                this.UpdateLevelEffect();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            case "food_long_four":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_four_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "long_four";
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.list_body_gb.Insert(0, body);
                this.body_array();
                this.UpdateLevelEffect();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            case "food_long_five":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_five_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "long_five";
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.list_body_gb.Insert(0, body);
                this.body_array();
                this.UpdateLevelEffect();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            case "food_long_six":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_six_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "long_six";
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.list_body_gb.Insert(0, body);
                this.body_array();
                this.UpdateLevelEffect();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            case "food_long_seven":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_seven_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "long_seven";
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.list_body_gb.Insert(0, body);
                this.body_array();
                this.UpdateLevelEffect();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                break;
            }
            case "food_color":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_color_body") as GameObject, base.transform.position, Quaternion.identity);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "color";
                this.list_body_gb.Insert(0, body);
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.body_array();
                this.UpdateLevelEffect();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            case "food_color_1":
            {
                GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_color_1_body") as GameObject, base.transform.position, Quaternion.identity);
                // The color_1 body is turned 180° about y, here and wherever threeRemove_ creates
                // one.
                body.transform.Rotate(0f, 180f, 0f);
                body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                body.GetComponent<AI_body_controller>().color = "color_1";
                this.list_body_gb.Insert(0, body);
                if (this.speed_up)
                {
                    body.GetComponent<AI_body_controller>().body_move_bool = true;
                }
                this.body_array();
                this.UpdateLevelEffect();
                this.AI_UpdateTailEffect();
                base.StartCoroutine(this.three());
                return;
            }
            default:
                return;
        }
    }

    /// <summary>
    /// Scans triples of neighbours (i + 1, i, i - 1) from the tail toward the head and merges those
    /// whose non-color members agree, with a color segment matching anything. Three color segments,
    /// or a plain colour (red, blue, green, yellow, violet) with color segments, become one
    /// long_one. Other matches, such as long tiers with a color segment, are left as they are. The
    /// shared flags are reset after every scan position.
    /// </summary>
    public void threeRemove(GameObject other_gb)
    {
        for (int i = this.list_body_gb.Count - 2; i > 0; i--)
        {
            // The Count >= i + 2 tests keep i + 1 inside the list after a merge has shrunk it by
            // two. Example: with 5 segments, a merge at i = 3 leaves 3, so i = 2 is skipped and i
            // = 1 is checked next.
            if ((this.list_body_gb.Count >= i + 2 && this.list_body_gb[i + 1].GetComponent<AI_body_controller>().color.Equals(this.list_body_gb[i].GetComponent<AI_body_controller>().color) && this.list_body_gb[i + 1].GetComponent<AI_body_controller>().color.Equals(this.list_body_gb[i - 1].GetComponent<AI_body_controller>().color)) || (this.list_body_gb.Count >= i + 2 && this.list_body_gb[i + 1].GetComponent<AI_body_controller>().color.Equals(this.list_body_gb[i].GetComponent<AI_body_controller>().color) && this.list_body_gb[i - 1].GetComponent<AI_body_controller>().color.Equals("color")) || (this.list_body_gb.Count >= i + 2 && this.list_body_gb[i + 1].GetComponent<AI_body_controller>().color.Equals(this.list_body_gb[i - 1].GetComponent<AI_body_controller>().color) && this.list_body_gb[i].GetComponent<AI_body_controller>().color.Equals("color")) || (this.list_body_gb.Count >= i + 2 && this.list_body_gb[i].GetComponent<AI_body_controller>().color.Equals(this.list_body_gb[i - 1].GetComponent<AI_body_controller>().color) && this.list_body_gb[i + 1].GetComponent<AI_body_controller>().color.Equals("color")) || (this.list_body_gb.Count >= i + 2 && this.list_body_gb[i].GetComponent<AI_body_controller>().color.Equals(this.list_body_gb[i - 1].GetComponent<AI_body_controller>().color) && this.list_body_gb[i].GetComponent<AI_body_controller>().color.Equals("color")) || (this.list_body_gb.Count >= i + 2 && this.list_body_gb[i].GetComponent<AI_body_controller>().color.Equals(this.list_body_gb[i + 1].GetComponent<AI_body_controller>().color) && this.list_body_gb[i].GetComponent<AI_body_controller>().color.Equals("color")) || (this.list_body_gb.Count >= i + 2 && this.list_body_gb[i + 1].GetComponent<AI_body_controller>().color.Equals(this.list_body_gb[i - 1].GetComponent<AI_body_controller>().color) && this.list_body_gb[i - 1].GetComponent<AI_body_controller>().color.Equals("color")))
            {
                // Walks the three positions from i + 1 down to i - 1. Each color segment adds one
                // to wanNengQiu_int, which starts at 1, and any other segment's colour is kept in
                // threeRemove_color. One color segment gives 2; three give 4.
                this.k = i + 1;
                for (int j = 3; j > 0; j--)
                {
                    if (this.list_body_gb[this.k].GetComponent<AI_body_controller>().color.Equals("color"))
                    {
                        this.wanNengQiu = true;
                        this.wanNengQiu_int++;
                    }
                    else
                    {
                        this.threeRemove_color = this.list_body_gb[this.k].GetComponent<AI_body_controller>().color;
                    }
                    this.k--;
                }
                // No plain colour was seen, so all three were color segments, and the bonus is 5 ×
                // 4 = 20.
                if (this.threeRemove_color == string.Empty)
                {
                    // Three segments become one, so the counter drops by 2, and the cap rises to
                    // at least 9.
                    this.body_leg -= 2;
                    if (this.body_leg_max < 9)
                    {
                        this.body_leg_max = 9;
                    }
                    GameObject mergeEffect = UnityEngine.Object.Instantiate(Resources.Load("Effects/Synthesis/hecheng") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 6.47f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                    mergeEffect.transform.Rotate(0f, 0f, -90f);
                    this.gamecon.ienum_(mergeEffect);
                    GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 4.41f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                    this.gamecon.ienum_(levelTextEffect);
                    this.score_int += this.normal_sphere_Score * this.wanNengQiu_int;
                    levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+20";
                    // Destroys and removes from the highest index down so the lower indices stay
                    // valid, then inserts the merged segment where the lowest of the three stood.
                    // RemoveAt takes effect at once, while Destroy waits until the end of the
                    // frame.
                    UnityEngine.Object.Destroy(this.list_body_gb[i + 1]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i - 1]);
                    this.list_body_gb.RemoveAt(i + 1);
                    this.list_body_gb.RemoveAt(i);
                    this.list_body_gb.RemoveAt(i - 1);
                    GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_one_body") as GameObject, base.transform.position, Quaternion.identity);
                    body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                    body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                    body.GetComponent<AI_body_controller>().color = "long_one";
                    this.list_body_gb.Insert(i - 1, body);
                    this.UpdateLevelEffect();
                    if (this.speed_up)
                    {
                        body.GetComponent<AI_body_controller>().body_move_bool = true;
                    }
                    this.body_array();
                    this.AI_UpdateTailEffect();
                }
                else if ((this.threeRemove_color == "yellow" || this.threeRemove_color == "blue" || this.threeRemove_color == "red" || this.threeRemove_color == "violet" || this.threeRemove_color == "green"))
                {
                    this.body_leg -= 2;
                    if (this.body_leg_max < 9)
                    {
                        this.body_leg_max = 9;
                    }
                    GameObject mergeEffect = UnityEngine.Object.Instantiate(Resources.Load("Effects/Synthesis/hecheng") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 6.47f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                    mergeEffect.transform.Rotate(0f, 0f, -90f);
                    this.gamecon.ienum_(mergeEffect);
                    GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 4.41f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                    this.gamecon.ienum_(levelTextEffect);
                    UnityEngine.Object.Destroy(this.list_body_gb[i + 1]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i - 1]);
                    this.list_body_gb.RemoveAt(i + 1);
                    this.list_body_gb.RemoveAt(i);
                    this.list_body_gb.RemoveAt(i - 1);
                    GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_one_body") as GameObject, base.transform.position, Quaternion.identity);
                    body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                    body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                    body.GetComponent<AI_body_controller>().color = "long_one";
                    this.list_body_gb.Insert(i - 1, body);
                    this.UpdateLevelEffect();
                    if (this.speed_up)
                    {
                        body.GetComponent<AI_body_controller>().body_move_bool = true;
                    }
                    this.body_array();
                    this.AI_UpdateTailEffect();
                    // Scoring, with n = wanNengQiu_int: GreenMood green plus color segments gives
                    // 5 × (2 + n), so one color segment gives 5 × 4 = 20. Color segments with any
                    // other colour give 5 × n, e.g. 10. GreenMood green alone gives 10, and
                    // everything else gives 5.
                    if (this.actID == AI_headController.ActivityID.GreenMood && this.threeRemove_color == "green" && this.wanNengQiu)
                    {
                        this.score_int += this.normal_sphere_Score * (2 + this.wanNengQiu_int);
                        levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+" + ((2 + this.wanNengQiu_int) * 5).ToString();
                    }
                    else if (this.wanNengQiu)
                    {
                        this.score_int += this.normal_sphere_Score * this.wanNengQiu_int;
                        levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+" + (this.wanNengQiu_int * 5).ToString();
                    }
                    else if (this.actID == AI_headController.ActivityID.GreenMood && this.threeRemove_color == "green")
                    {
                        this.score_int += this.normal_sphere_Score * 2;
                        levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+10";
                    }
                    else
                    {
                        this.score_int += this.normal_sphere_Score;
                        levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+5";
                    }
                }
            }
            // The reset runs at every scan position, merged or not, so the flags never carry over
            // to the next triple.
            this.wanNengQiu = false;
            this.threeRemove_color = string.Empty;
            this.wanNengQiu_int = 1;
        }
    }

    /// <summary>
    /// Merges exact triples of equal neighbours, scanning from the tail toward the head with the
    /// same bounds guard as threeRemove. Each tier merges into the next: long_one into long_two,
    /// and so on up to long_six into long_seven, then long_seven into color_1 and color_1 into
    /// another color_1. Any other colour, plain or color, becomes long_one. Each tier adds its
    /// score field to score_int.
    /// </summary>
    public void threeRemove_(GameObject other_gb)
    {
        for (int i = this.list_body_gb.Count - 2; i > 0; i--)
        {
            if (this.list_body_gb.Count >= i + 2 && this.list_body_gb[i + 1].GetComponent<AI_body_controller>().color.Equals(this.list_body_gb[i].GetComponent<AI_body_controller>().color) && this.list_body_gb[i + 1].GetComponent<AI_body_controller>().color.Equals(this.list_body_gb[i - 1].GetComponent<AI_body_controller>().color))
            {
                this.body_leg -= 2;
                GameObject mergeEffect = UnityEngine.Object.Instantiate(Resources.Load("Effects/Synthesis/hecheng") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 6.47f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                mergeEffect.transform.Rotate(0f, 0f, -90f);
                this.gamecon.ienum_(mergeEffect);
                // The tier is read from the middle segment; all three are equal, so any of them
                // would do.
                if (this.list_body_gb[i].GetComponent<AI_body_controller>().color == "long_one")
                {
                    // Merging long_one raises the cap to at least 10, and each tier after that
                    // adds one, up to 15 for long_six. The long_seven and color_1 merges leave the
                    // cap alone.
                    if (this.body_leg_max < 10)
                    {
                        this.body_leg_max = 10;
                    }
                    GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 4.41f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                    levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+15";
                    this.gamecon.ienum_(levelTextEffect);
                    this.score_int += this.long_one_sphere_Score;
                    UnityEngine.Object.Destroy(this.list_body_gb[i + 1]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i - 1]);
                    this.list_body_gb.RemoveAt(i + 1);
                    this.list_body_gb.RemoveAt(i);
                    this.list_body_gb.RemoveAt(i - 1);
                    GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_two_body") as GameObject, base.transform.position, Quaternion.identity);
                    body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                    body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                    body.GetComponent<AI_body_controller>().color = "long_two";
                    this.list_body_gb.Insert(i - 1, body);
                    this.UpdateLevelEffect();
                    if (this.speed_up)
                    {
                        body.GetComponent<AI_body_controller>().body_move_bool = true;
                    }
                    this.body_array();
                }
                else if (this.list_body_gb[i].GetComponent<AI_body_controller>().color == "long_two")
                {
                    if (this.body_leg_max < 11)
                    {
                        this.body_leg_max = 11;
                    }
                    GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 4.41f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                    levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+45";
                    this.gamecon.ienum_(levelTextEffect);
                    this.score_int += this.long_two_sphere_Score;
                    UnityEngine.Object.Destroy(this.list_body_gb[i + 1]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i - 1]);
                    this.list_body_gb.RemoveAt(i + 1);
                    this.list_body_gb.RemoveAt(i);
                    this.list_body_gb.RemoveAt(i - 1);
                    GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_three_body") as GameObject, base.transform.position, Quaternion.identity);
                    body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                    body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                    body.GetComponent<AI_body_controller>().color = "long_three";
                    this.list_body_gb.Insert(i - 1, body);
                    this.UpdateLevelEffect();
                    if (this.speed_up)
                    {
                        body.GetComponent<AI_body_controller>().body_move_bool = true;
                    }
                    this.body_array();
                }
                else if (this.list_body_gb[i].GetComponent<AI_body_controller>().color == "long_three")
                {
                    if (this.body_leg_max < 12)
                    {
                        this.body_leg_max = 12;
                    }
                    GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 4.41f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                    levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+135";
                    this.gamecon.ienum_(levelTextEffect);
                    this.score_int += this.long_three_sphere_Score;
                    UnityEngine.Object.Destroy(this.list_body_gb[i + 1]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i - 1]);
                    this.list_body_gb.RemoveAt(i + 1);
                    this.list_body_gb.RemoveAt(i);
                    this.list_body_gb.RemoveAt(i - 1);
                    GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_four_body") as GameObject, base.transform.position, Quaternion.identity);
                    body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                    body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                    body.GetComponent<AI_body_controller>().color = "long_four";
                    this.list_body_gb.Insert(i - 1, body);
                    this.UpdateLevelEffect();
                    if (this.speed_up)
                    {
                        body.GetComponent<AI_body_controller>().body_move_bool = true;
                    }
                    this.body_array();
                }
                else if (this.list_body_gb[i].GetComponent<AI_body_controller>().color == "long_four")
                {
                    if (this.body_leg_max < 13)
                    {
                        this.body_leg_max = 13;
                    }
                    GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 4.41f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                    levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+405";
                    this.gamecon.ienum_(levelTextEffect);
                    this.score_int += this.long_four_sphere_Score;
                    UnityEngine.Object.Destroy(this.list_body_gb[i + 1]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i - 1]);
                    this.list_body_gb.RemoveAt(i + 1);
                    this.list_body_gb.RemoveAt(i);
                    this.list_body_gb.RemoveAt(i - 1);
                    GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_five_body") as GameObject, base.transform.position, Quaternion.identity);
                    body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                    body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                    body.GetComponent<AI_body_controller>().color = "long_five";
                    this.list_body_gb.Insert(i - 1, body);
                    this.UpdateLevelEffect();
                    if (this.speed_up)
                    {
                        body.GetComponent<AI_body_controller>().body_move_bool = true;
                    }
                    this.body_array();
                }
                else if (this.list_body_gb[i].GetComponent<AI_body_controller>().color == "long_five")
                {
                    if (this.body_leg_max < 14)
                    {
                        this.body_leg_max = 14;
                    }
                    GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 4.41f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                    levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+1215";
                    this.gamecon.ienum_(levelTextEffect);
                    this.score_int += this.long_five_sphere_Score;
                    UnityEngine.Object.Destroy(this.list_body_gb[i + 1]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i - 1]);
                    this.list_body_gb.RemoveAt(i + 1);
                    this.list_body_gb.RemoveAt(i);
                    this.list_body_gb.RemoveAt(i - 1);
                    GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_six_body") as GameObject, base.transform.position, Quaternion.identity);
                    body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                    body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                    body.GetComponent<AI_body_controller>().color = "long_six";
                    this.list_body_gb.Insert(i - 1, body);
                    this.UpdateLevelEffect();
                    if (this.speed_up)
                    {
                        body.GetComponent<AI_body_controller>().body_move_bool = true;
                    }
                    this.body_array();
                }
                else if (this.list_body_gb[i].GetComponent<AI_body_controller>().color == "long_six")
                {
                    if (this.body_leg_max < 15)
                    {
                        this.body_leg_max = 15;
                    }
                    GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 4.41f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                    levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+3645";
                    this.gamecon.ienum_(levelTextEffect);
                    this.score_int += this.long_six_sphere_Score;
                    UnityEngine.Object.Destroy(this.list_body_gb[i + 1]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i - 1]);
                    this.list_body_gb.RemoveAt(i + 1);
                    this.list_body_gb.RemoveAt(i);
                    this.list_body_gb.RemoveAt(i - 1);
                    GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_seven_body") as GameObject, base.transform.position, Quaternion.identity);
                    body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                    body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                    body.GetComponent<AI_body_controller>().color = "long_seven";
                    this.list_body_gb.Insert(i - 1, body);
                    this.UpdateLevelEffect();
                    if (this.speed_up)
                    {
                        body.GetComponent<AI_body_controller>().body_move_bool = true;
                    }
                    this.body_array();
                }
                else if (this.list_body_gb[i].GetComponent<AI_body_controller>().color == "long_seven")
                {
                    GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 4.41f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                    levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+10935";
                    this.gamecon.ienum_(levelTextEffect);
                    this.score_int += this.long_seven_sphere_Score;
                    UnityEngine.Object.Destroy(this.list_body_gb[i + 1]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i - 1]);
                    this.list_body_gb.RemoveAt(i + 1);
                    this.list_body_gb.RemoveAt(i);
                    this.list_body_gb.RemoveAt(i - 1);
                    GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_color_1_body") as GameObject, base.transform.position, Quaternion.identity);
                    body.transform.Rotate(0f, 180f, 0f);
                    body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                    body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                    body.GetComponent<AI_body_controller>().color = "color_1";
                    this.list_body_gb.Insert(i - 1, body);
                    this.UpdateLevelEffect();
                    if (this.speed_up)
                    {
                        body.GetComponent<AI_body_controller>().body_move_bool = true;
                    }
                    this.body_array();
                }
                else if (this.list_body_gb[i].GetComponent<AI_body_controller>().color == "color_1")
                {
                    GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 4.41f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                    levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+15000";
                    this.gamecon.ienum_(levelTextEffect);
                    this.score_int += this.shen_long_sphere_Score;
                    UnityEngine.Object.Destroy(this.list_body_gb[i + 1]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i - 1]);
                    this.list_body_gb.RemoveAt(i + 1);
                    this.list_body_gb.RemoveAt(i);
                    this.list_body_gb.RemoveAt(i - 1);
                    GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_color_1_body") as GameObject, base.transform.position, Quaternion.identity);
                    body.transform.Rotate(0f, 180f, 0f);
                    body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                    body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                    body.GetComponent<AI_body_controller>().color = "color_1";
                    this.list_body_gb.Insert(i - 1, body);
                    this.UpdateLevelEffect();
                    if (this.speed_up)
                    {
                        body.GetComponent<AI_body_controller>().body_move_bool = true;
                    }
                    this.body_array();
                }
                else
                {
                    // Plain colours and triples of color segments end up here and score like
                    // threeRemove. wanNengQiu is never set in this method, and threeRemove resets
                    // it to false and wanNengQiu_int to 1 after each position, so in practice the
                    // 5-point case, or the GreenMood green 10-point case, applies.
                    this.threeRemove_color = this.list_body_gb[i].GetComponent<AI_body_controller>().color;
                    GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(this.list_body_gb[i].transform.position.x, 4.41f, this.list_body_gb[i].transform.position.z), Quaternion.identity);
                    this.gamecon.ienum_(levelTextEffect);
                    UnityEngine.Object.Destroy(this.list_body_gb[i + 1]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i]);
                    UnityEngine.Object.Destroy(this.list_body_gb[i - 1]);
                    this.list_body_gb.RemoveAt(i + 1);
                    this.list_body_gb.RemoveAt(i);
                    this.list_body_gb.RemoveAt(i - 1);
                    if (this.body_leg_max < 9)
                    {
                        this.body_leg_max = 9;
                    }
                    GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_one_body") as GameObject, base.transform.position, Quaternion.identity);
                    body.AddComponent<AI_body_controller>().AI_headcontroller = this;
                    body.GetComponent<AI_body_controller>().head_gb = base.gameObject;
                    body.GetComponent<AI_body_controller>().color = "long_one";
                    this.list_body_gb.Insert(i - 1, body);
                    this.UpdateLevelEffect();
                    if (this.speed_up)
                    {
                        body.GetComponent<AI_body_controller>().body_move_bool = true;
                    }
                    this.body_array();
                    if (this.actID == AI_headController.ActivityID.GreenMood && this.threeRemove_color == "green" && this.wanNengQiu)
                    {
                        this.score_int += this.normal_sphere_Score * (2 + this.wanNengQiu_int);
                        levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+" + ((2 + this.wanNengQiu_int) * 5).ToString();
                    }
                    else if (this.wanNengQiu)
                    {
                        this.score_int += this.normal_sphere_Score * this.wanNengQiu_int;
                        levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+" + (this.wanNengQiu_int * 5).ToString();
                    }
                    else if (this.actID == AI_headController.ActivityID.GreenMood && this.threeRemove_color == "green")
                    {
                        this.score_int += this.normal_sphere_Score * 2;
                        levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+10";
                    }
                    else
                    {
                        this.score_int += this.normal_sphere_Score;
                        levelTextEffect.transform.Find("Text").GetComponent<Text>().text = "分数+5";
                    }
                    this.threeRemove_color = string.Empty;
                }
                // The tail effect is refreshed once per merge, after whichever branch ran.
                this.AI_UpdateTailEffect();
            }
        }
    }

    /// <summary>
    /// After 0.8 seconds, the bullet's sphere collider stops being a trigger and becomes solid.
    /// </summary>
    private IEnumerator BulletTransparent(GameObject gb)
    {
        yield return new WaitForSeconds(0.8f);
        gb.GetComponent<SphereCollider>().isTrigger = false;
    }

    /// <summary>
    /// Shoots the front segment as a bullet: the bullet prefab and the food tag given to
    /// gamecon.Coroutine_ both come from that segment's colour, and the bullet records this head.
    /// The segment is then destroyed and removed, so the snake is one shorter. With no segments,
    /// nothing is fired.
    /// </summary>
    public void spawnbullet()
    {
        if (this.list_body_gb.Count > 0)
        {
            this.bullet_gb = UnityEngine.Object.Instantiate(Resources.Load("bullet_" + this.list_body_gb[0].GetComponent<AI_body_controller>().color) as GameObject, base.transform.position, Quaternion.identity);
            this.bullet_gb.GetComponent<bullet_controller>().head_gb = base.gameObject;
            this.gamecon.Coroutine_(this.bullet_gb, "food_" + this.list_body_gb[0].GetComponent<AI_body_controller>().color);
            base.StartCoroutine(this.BulletTransparent(this.bullet_gb));
            UnityEngine.Object.Destroy(this.list_body_gb[0]);
            this.list_body_gb.RemoveAt(0);
            this.body_leg--;
            this.body_array();
        }
        // Below 3 segments the tail effect belongs on the head, so it is refreshed here even when
        // nothing was fired.
        if (this.list_body_gb.Count < 3)
        {
            this.AI_UpdateTailEffect();
        }
    }

    /// <summary>
    /// Gives segment i the index headTransform.Count - 7 - 7i, so segments sit seven recorded
    /// positions apart behind the newest one. Example: with 100 recorded positions the first three
    /// segments get 93, 86 and 79. It has to run after any change to the list order or the trail
    /// length, as every caller here does.
    /// </summary>
    public void body_array()
    {
        for (int i = 0; i < this.list_body_gb.Count; i++)
        {
            if (i == 0)
            {
                this.list_body_gb[i].GetComponent<AI_body_controller>().index = this.headTransform.Count - 7;
            }
            else
            {
                this.list_body_gb[i].GetComponent<AI_body_controller>().index = this.headTransform.Count - 7 - i * 7;
            }
        }
    }

    /// <summary>
    /// Finds the bracket [exp_array[i], exp_array[i + 1]) that contains score_int and sets level to
    /// i + 2. Example: a score of 20 lies in [18, 81), so i = 1 and level is 3. Scores below 3 or
    /// from 590490 up match no bracket and leave level unchanged. When the level rises above
    /// levelEffect, both checks below pass in the same call, and UpdateLevelEffect runs twice.
    /// </summary>
    public void UpdateLevel()
    {
        for (int i = 0; i < this.exp_array.Length - 1; i++)
        {
            if (this.score_int >= this.exp_array[i] && this.score_int < this.exp_array[i + 1])
            {
                this.level = i + 2;
                if (this.level != this.levelEffect && this.level > this.levelEffect)
                {
                    this.UpdateLevelEffect();
                    this.levelEffect = this.level;
                }
                if (this.level != this.level_min)
                {
                    this.UpdateLevelEffect();
                    this.level_min = this.level;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the per-segment level effect. It removes each segment's children except the
    /// tuowei(Clone) trail and the effectx6, effectx7 and effectx8 children, then attaches one
    /// prefab chosen by level to each segment, 0.2 units above it. Level 1 gets none, levels 2 to 8
    /// each have their own prefab, and any other value uses the default.
    /// </summary>
    private void UpdateLevelEffect()
    {
        for (int i = 0; i < this.list_body_gb.Count; i++)
        {
            if (this.list_body_gb[i].transform.childCount > 0)
            {
                for (int j = 0; j < this.list_body_gb[i].transform.childCount; j++)
                {
                    GameObject child = this.list_body_gb[i].transform.GetChild(j).gameObject;
                    if (this.list_body_gb[i].transform.GetChild(j).name != "tuowei(Clone)" && this.list_body_gb[i].transform.GetChild(j).name != "effectx8" && this.list_body_gb[i].transform.GetChild(j).name != "effectx7" && this.list_body_gb[i].transform.GetChild(j).name != "effectx6")
                    {
                        UnityEngine.Object.Destroy(child);
                    }
                }
            }
        }
        // Destroy is deferred to the end of the frame, so the old effect children still exist
        // while the new ones are attached.
        switch (this.level)
        {
            case 1:
                break;
            case 2:
                for (int i = 0; i < this.list_body_gb.Count; i++)
                {
                    GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/UI_Light_04_Loop/UI_Light_04_Loop") as GameObject, base.transform.position, Quaternion.identity);
                    effect.transform.SetParent(this.list_body_gb[i].transform);
                    effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
                }
                break;
            case 3:
                for (int i = 0; i < this.list_body_gb.Count; i++)
                {
                    GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/guangmang/guangmang") as GameObject, base.transform.position, Quaternion.identity);
                    effect.transform.SetParent(this.list_body_gb[i].transform);
                    effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
                }
                break;
            case 4:
                for (int i = 0; i < this.list_body_gb.Count; i++)
                {
                    GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/fengche/fengche") as GameObject, base.transform.position, Quaternion.identity);
                    effect.transform.SetParent(this.list_body_gb[i].transform);
                    effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
                }
                break;
            case 5:
                for (int i = 0; i < this.list_body_gb.Count; i++)
                {
                    GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/xingxing/xingxing") as GameObject, base.transform.position, Quaternion.identity);
                    effect.transform.SetParent(this.list_body_gb[i].transform);
                    effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
                }
                break;
            case 6:
                for (int i = 0; i < this.list_body_gb.Count; i++)
                {
                    GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/huoquan/huoquan") as GameObject, base.transform.position, Quaternion.identity);
                    effect.transform.SetParent(this.list_body_gb[i].transform);
                    effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
                }
                break;
            case 7:
                for (int i = 0; i < this.list_body_gb.Count; i++)
                {
                    GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/xuanzhuanlanse/xuanzhuanlanse") as GameObject, base.transform.position, Quaternion.identity);
                    effect.transform.SetParent(this.list_body_gb[i].transform);
                    effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
                }
                break;
            case 8:
                for (int i = 0; i < this.list_body_gb.Count; i++)
                {
                    GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/xuanzhuanhua/xuanzhuanhua") as GameObject, base.transform.position, Quaternion.identity);
                    effect.transform.SetParent(this.list_body_gb[i].transform);
                    effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
                }
                break;
            default:
                for (int i = 0; i < this.list_body_gb.Count; i++)
                {
                    GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/mofa/mofa") as GameObject, base.transform.position, Quaternion.identity);
                    effect.transform.SetParent(this.list_body_gb[i].transform);
                    effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
                }
                break;
        }
    }

    /// <summary>
    /// Steers toward food that matches the front segment's colour. It collects every object tagged
    /// food_ plus that colour, reorders the array by distance from the head, and points direction
    /// at a randomly chosen element. Nothing changes when there are no segments or no matching
    /// food. Scaling by speed has no effect on the step, since HeadMove normalizes direction.
    /// </summary>
    public void FindSphere()
    {
        if (this.list_body_gb.Count > 0)
        {
            this.food_sphere_gb_array = GameObject.FindGameObjectsWithTag("food_" + this.list_body_gb[0].GetComponent<AI_body_controller>().color);
            for (int i = 0; i < this.food_sphere_gb_array.Length; i++)
            {
                for (int j = i + 1; j < this.food_sphere_gb_array.Length - 1; j++)
                {
                    if (Vector3.Distance(this.food_sphere_gb_array[i].transform.position, base.transform.position) > Vector3.Distance(this.food_sphere_gb_array[j].transform.position, base.transform.position))
                    {
                        this.sphere_gb = this.food_sphere_gb_array[i];
                        this.food_sphere_gb_array[i] = this.food_sphere_gb_array[j];
                        this.food_sphere_gb_array[j] = this.sphere_gb;
                    }
                }
            }
            if (this.food_sphere_gb_array.Length > 0)
            {
                // The int overload of Random.Range excludes its maximum, so any index from 0 to
                // Length - 1 can be picked.
                this.direction = (this.food_sphere_gb_array[UnityEngine.Random.Range(0, this.food_sphere_gb_array.Length)].transform.position - base.transform.position).normalized * this.speed;
            }
        }
    }

    /// <summary>
    /// Keeps a single tuowei trail on the snake. With fewer than 3 segments it sits on the head and
    /// is taken off every segment. Otherwise it is taken off the head and kept only on the segment
    /// at Count - 3, e.g. index 2 of 5. Lookups use the instance name tuowei(Clone), which
    /// UpdateLevelEffect also keeps.
    /// </summary>
    public void AI_UpdateTailEffect()
    {
        if (this.list_body_gb.Count < 3)
        {
            if (base.transform.Find("tuowei(Clone)") == null)
            {
                this.tuoweiGB = UnityEngine.Object.Instantiate(Resources.Load("Effects/tuowei/tuowei") as GameObject, base.transform.position, Quaternion.identity);
                this.tuoweiGB.transform.SetParent(base.transform);
            }
            for (int i = 0; i < this.list_body_gb.Count; i++)
            {
                if (this.list_body_gb[i].transform.Find("tuowei(Clone)") != null)
                {
                    UnityEngine.Object.Destroy(this.list_body_gb[i].transform.Find("tuowei(Clone)").gameObject);
                }
            }
            return;
        }
        if (base.transform.Find("tuowei(Clone)") != null)
        {
            UnityEngine.Object.Destroy(base.transform.Find("tuowei(Clone)").gameObject);
        }
        for (int j = 0; j < this.list_body_gb.Count; j++)
        {
            if (j == this.list_body_gb.Count - 3 && this.list_body_gb[j].transform.Find("tuowei(Clone)") == null)
            {
                this.tuoweiGB = UnityEngine.Object.Instantiate(Resources.Load("Effects/tuowei/tuowei") as GameObject, this.list_body_gb[j].transform.position, Quaternion.identity);
                this.tuoweiGB.transform.SetParent(this.list_body_gb[j].transform);
            }
            if (j != this.list_body_gb.Count - 3 && this.list_body_gb[j].transform.Find("tuowei(Clone)") != null)
            {
                UnityEngine.Object.Destroy(this.list_body_gb[j].transform.Find("tuowei(Clone)").gameObject);
            }
        }
    }


    /// <summary>
    /// True while the boost tank is full. AddSpeed and DeleteSpeed act only when it is set; Update
    /// clears it when a boost drains and sets it again after the recharge.
    /// </summary>
    private bool IsSpeedUp_bool = true;

    /// <summary>
    /// Set by AddSpeed; while it is true, Update drains slider_value.
    /// </summary>
    private bool speedUpEnergyTank_1_bool = false;

    /// <summary>
    /// Set when a drain ends; while it is true, Update refills slider_value.
    /// </summary>
    private bool speedUpEnergyTank_2_bool = false;

    /// <summary>
    /// Head positions, oldest first, one per HeadMove, trimmed by Update once past 400.
    /// </summary>
    public System.Collections.Generic.List<Vector3> headTransform = new System.Collections.Generic.List<Vector3>();

    /// <summary>
    /// Body segments, with index 0 next to the head.
    /// </summary>
    public System.Collections.Generic.List<GameObject> list_body_gb = new System.Collections.Generic.List<GameObject>();

    private System.Collections.Generic.List<GameObject> colorSphere = new System.Collections.Generic.List<GameObject>();

    /// <summary>
    /// Set by threeRemove when a triple includes a color segment, and reset after each scan
    /// position.
    /// </summary>
    private bool wanNengQiu = false;

    /// <summary>
    /// Plain colour seen in the current triple, or empty when all three were color segments.
    /// </summary>
    private string threeRemove_color = string.Empty;

    /// <summary>
    /// Scratch index for threeRemove's walk over a triple.
    /// </summary>
    private int k = 0;

    /// <summary>
    /// One-shot flags for the AddSpeed rate upgrades in Update; Start clears the ones its starting
    /// rate already covers.
    /// </summary>
    private bool startEnd1 = true;

    private bool startEnd2 = true;

    private bool startEnd3 = true;

    private bool startEnd4 = true;

    /// <summary>
    /// Body and bomb contacts in OnTriggerEnter are ignored while this is false.
    /// </summary>
    public bool IsTrigger = false;

    /// <summary>
    /// True during a boost: FixedUpdate moves twice per step, and new segments get body_move_bool.
    /// </summary>
    private bool speed_up = false;

    private float h = 0f;

    private float v = 0f;

    /// <summary>
    /// Heading used by HeadMove. Start replaces this default, and Update and FindSphere overwrite
    /// it.
    /// </summary>
    public Vector3 direction = new Vector3(10f, 0f, 10f);

    /// <summary>
    /// Set to 0.12 in Start; before then the head would not move.
    /// </summary>
    private float speed = 0f;

    private Rigidbody ri;

    private Quaternion quat;

    /// <summary>
    /// Running segment counter: plus one per eaten ball, minus two per merge, minus one per spat
    /// segment or bullet.
    /// </summary>
    public int body_leg = 0;

    /// <summary>
    /// Score that UpdateLevel maps to a level; this class only ever adds to it.
    /// </summary>
    public int score_int = 0;

    private string str = string.Empty;

    public string die_str = string.Empty;

    private int indox_int = 0;

    private string spit_str = string.Empty;

    private int body_leg_max;

    public int normal_sphere_Score;

    public int long_one_sphere_Score;

    public int long_two_sphere_Score;

    public int long_three_sphere_Score;

    public int long_four_sphere_Score;

    public int long_five_sphere_Score;

    public int long_six_sphere_Score;

    public int long_seven_sphere_Score;

    public int shen_long_sphere_Score;

    public int die_body_pos_x;

    public int die_body_pos_z;

    public string play_name = string.Empty;

    public gamecontroller gamecon;

    /// <summary>
    /// Current level from UpdateLevel; it selects the prefab in UpdateLevelEffect.
    /// </summary>
    public int level;

    /// <summary>
    /// Last level UpdateLevel saw; a change triggers an effect rebuild.
    /// </summary>
    private int level_min;

    public int judgeLevel;

    /// <summary>
    /// Highest level whose effect has been applied; it only moves up.
    /// </summary>
    private int levelEffect;

    /// <summary>
    /// The ten ascending score thresholds built by Assignment.
    /// </summary>
    private float[] exp_array;

    public float sliderValue;

    public GameObject playerName;

    public GameObject TriggerSphereAi;

    private GameObject[] food_sphere_gb_array;

    private GameObject[] color_array = new GameObject[50];

    public food_controller foodcon;

    public GameObject capsuleCollider;

    public bool capsuleCollider_bool;

    /// <summary>
    /// GreenMood raises the points for green merges in threeRemove and threeRemove_.
    /// </summary>
    public AI_headController.ActivityID actID;

    private bool triggerDeathBool;

    private AudioSource audioSource;

    /// <summary>
    /// The entry removed from aiCon.aiNameInt when this snake dies.
    /// </summary>
    public int aiNameIndox;

    private AIcontroller aiCon;

    private Vector3 testFoodPosition;

    private int indox;

    /// <summary>
    /// Spot returned for the current death drop; a value near the origin means there is none.
    /// </summary>
    private Vector3 deathTestFoodPosition;

    /// <summary>
    /// How many front segments drop ordinary food on death; set in OnTriggerEnter.
    /// </summary>
    private int tuchuCount;

    private GameObject bullet_gb;

    private GameObject sphere_gb;

    private GameObject color_sphere_gb;

    private GameObject tuoweiGB;

    private static System.Collections.Generic.Dictionary<string, int> js;

    /// <summary>
    /// Boost tank level from 0 to 1, starting full.
    /// </summary>
    private float slider_value = 1f;

    /// <summary>
    /// 1 plus the number of color segments in the current triple, used as a score multiplier.
    /// </summary>
    private int wanNengQiu_int = 1;

    /// <summary>
    /// Selects a scoring rule; both merge methods check for GreenMood.
    /// </summary>
    public enum ActivityID
    {
        None,
        RedStorm,
        GreenMood
    }
}
