/*
 * Moves a head object that a chain of body segments follows. The chain grows from eaten food, and
 * runs of three matching segments merge into one segment of a higher tier. FixedUpdate moves the
 * head and appends each position to headTransform, and body_array turns that trail into one index
 * per segment, eight samples apart. OnTriggerEnter handles walls, food and other bodies; eating
 * calls spawn, which inserts a segment at the front of gbcon.list_body_gb and starts the three
 * coroutine. That coroutine alternates threeRemove, which merges basic colours with "color"
 * wildcards, and threeRemove_, which upgrades exact triples. Both edit the shared segment list,
 * the length cap, the score and the saved achievement progress.
 */
using ZaldeVex;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class headController : MonoBehaviour
{
	public enum ActivityID
	{
		None,
		RedStorm,
		GreenMood
	}

	/// <summary>
	/// Distance moved per movement step along move_dir. Start sets 0.12, so one FixedUpdate moves
	/// 0.12 units normally, or 0.24 while gbcon.speed_up makes two steps.
	/// </summary>
	public float speed;

	private Rigidbody ri;

	/// <summary>
	/// Rebuilt from move_dir on every movement step, so any value written here from outside lasts
	/// only until the next FixedUpdate.
	/// </summary>
	public Quaternion quat;

	private Vector3 lookrot;

	private GameObject mainCamera;

	public bool Deceleration_bool;

	public Text score_text;

	/// <summary>
	/// Score shown on screen. Update raises it by one per frame until it reaches score_int_move,
	/// and UpdateLevel reads this value, so the level follows the counted-up display rather than
	/// the target.
	/// </summary>
	public int score_int;

	/// <summary>
	/// Target score. Merges add to it at once, and AchievementScore compares it with the saved
	/// best.
	/// </summary>
	public int score_int_move;

	/// <summary>
	/// Raised by threeRemove_ whenever a long_seven or color_1 triple merges.
	/// </summary>
	public int longSphereLeg;

	private string str;

	public string die_str;

	private joystick_controller joystick;

	/// <summary>
	/// Per-merge scores set in Start are the powers of three from 3 (3^1) up to shen_long 19683
	/// (3^9). Each tier is worth three times the one below, matching a merge that consumes three
	/// segments of the lower tier.
	/// </summary>
	public int normal_sphere_Score;

	public int long_one_sphere_Score;

	public int long_two_sphere_Score;

	public int long_three_sphere_Score;

	public int long_four_sphere_Score;

	public int long_five_sphere_Score;

	public int long_six_sphere_Score;

	public int long_seven_sphere_Score;

	public int shen_long_sphere_Score;

	private Vector3 direction;

	/// <summary>
	/// Prefab name built as "food_" plus a segment colour. For example, "long_two" becomes
	/// "food_long_two", the same name the food's tag uses.
	/// </summary>
	private string spit_str;

	public Text head_level;

	public Text play_name;

	/// <summary>
	/// Score thresholds for levels, filled by Assignment and read by UpdateLevel.
	/// </summary>
	private float[] exp_array;

	public int judgeLevelMy;

	/// <summary>
	/// Level for which segment effects were last refreshed; starts at 1 in Start.
	/// </summary>
	private int level_min;

	private gamecontroller gbcon;

	private bool big_head_bool;

	private float big_head_speed;

	private GameObject playerName;

	private food_controller food_con;

	public AIcontroller AIcon;

	public ActivityID actID;

	private bool bullet_speed_bool;

	/// <summary>
	/// Direction of travel used by HeadMove for both rotation and translation; a wall hit negates
	/// it.
	/// </summary>
	public Vector3 move_dir;

	public GameObject freeResurrectionPanel;

	/// <summary>
	/// When false, OnTriggerEnter ignores contacts with other bodies and bombs. It is cleared by a
	/// wall or body hit, so later body contacts don't repeat the crash effect, sound and panel.
	/// </summary>
	public bool IsTrigger;

	public GameObject speedUp;

	private UserItem mUser;

	private bool wanNengQiu;

	/// <summary>
	/// Multiplier for basic merges in threeRemove: 1 plus the number of "color" segments in the
	/// matched triple. It is reset to 1 after each candidate position.
	/// </summary>
	private int wanNengQiu_int;

	/// <summary>
	/// Colour of the last non-"color" member seen in a matched triple. Because k walks from i + 1
	/// down to i - 1, this is the member nearest the head. It stays empty when all three members
	/// are "color", which selects the all-wildcard branch.
	/// </summary>
	private string threeRemove_color = string.Empty;

	/// <summary>
	/// Cursor that walks the three members of a matched triple, from i + 1 down to i - 1.
	/// </summary>
	private int k;

	private AudioSource audioSource;

	private string recordColor0;

	private string recordColor1;

	private Vector3 testFoodPosition;

	public List<GameObject> list_body_gb = new List<GameObject>();

	/// <summary>
	/// Food count passed to SpawnOneFood when a tier is reached for the first time while one of
	/// gbcon's StartEnd flags is still set.
	/// </summary>
	private int spawnOneCount = 10;

	/// <summary>
	/// Gates only the wall-collision handling; food and body contacts are checked regardless of it.
	/// </summary>
	public bool OnTriggerEn = true;

	private List<int> DelectFoodV3 = new List<int>();

	/// <summary>
	/// Trail of head positions, one entry per movement step. This class only appends to it, and
	/// body_array reads its Count to place each segment a fixed number of samples behind the head.
	/// </summary>
	public List<Vector3> headTransform = new List<Vector3>();

	private static Dictionary<string, int> sz;

	/// <summary>
	/// Called right after every HeadMove, so the trail gets exactly one sample per step, including
	/// both steps of a speed-up tick.
	/// </summary>
	public void Addposition()
	{
		headTransform.Add(transform.position);
	}

	private void Awake()
	{
		// Start reads gbcon's AudioSource, so the lookup has to be done here, in Awake, which runs
		// before any Start.
		gbcon = GameObject.Find("GameController").GetComponent<gamecontroller>();
	}

	/// <summary>
	/// Finds its collaborators by scene name, so each named object must exist when this runs. The
	/// Operation preference picks between two sets of controls: 0 selects joystick_panel and "speed
	/// up", any other value selects joystick_panel1 and SpeedUp1.
	/// </summary>
	private void Start()
	{
		mUser = GameObject.Find("Client").GetComponent<UserItem>();
		play_name = GameObject.Find("PlayerName").transform.Find("name").GetComponent<Text>();
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		score_text = GameObject.Find("scoreNumber").GetComponent<Text>();
		if (PlayerPrefs.GetInt("Operation") == 0)
		{
			joystick = GameObject.Find("joystick_panel").GetComponent<joystick_controller>();
		}
		else
		{
			joystick = GameObject.Find("joystick_panel1").GetComponent<joystick_controller>();
		}
		playerName = GameObject.Find("PlayerName");
		food_con = GameObject.Find("foodController").GetComponent<food_controller>();
		AIcon = GameObject.Find("AIcontroller").GetComponent<AIcontroller>();
		if (PlayerPrefs.GetInt("Operation") == 0)
		{
			speedUp = GameObject.Find("speed up");
		}
		else
		{
			speedUp = GameObject.Find("SpeedUp1");
		}
		// Level starts at 1, which matches level_min, so UpdateLevel refreshes effects only when
		// the computed level moves away from 1.
		judgeLevelMy = 1;
		level_min = 1;
		normal_sphere_Score = 3;
		long_one_sphere_Score = 9;
		long_two_sphere_Score = 27;
		long_three_sphere_Score = 81;
		long_four_sphere_Score = 243;
		long_five_sphere_Score = 729;
		long_six_sphere_Score = 2187;
		long_seven_sphere_Score = 6561;
		shen_long_sphere_Score = 19683;
		speed = 0.12f;
		// Shows the saved user name, or the translated default when that name is null or empty.
		if (!string.IsNullOrEmpty(mUser.player.userName))
		{
			play_name.text = mUser.player.userName;
		}
		else
		{
			play_name.text = ZaldeVex.Translator.Instance.GetText("PLAYER_NAME");
		}
		// Fills exp_array. This must happen before the first Update, because UpdateLevel indexes
		// the array; Start runs before the first Update, so it does.
		Assignment();
		big_head_speed = 2f;
		actID = ActivityID.None;
		wanNengQiu_int = 1;
		audioSource = gbcon.GetComponent<AudioSource>();
	}

	/// <summary>
	/// Faces the head along move_dir, then translates in world space, so the step follows move_dir
	/// itself and not the rotation just applied.
	/// </summary>
	private void HeadMove()
	{
		quat = Quaternion.LookRotation(move_dir);
		transform.rotation = quat;
		transform.Translate(move_dir * speed, Space.World);
	}

	/// <summary>
	/// Builds ten score thresholds with e[0] = 3 and e[i] = 3·e[i-1] + 3^(i+1), which equals
	/// (i+1)·3^(i+1).
	/// </summary>
	private void Assignment()
	{
		exp_array = new float[10];
		for (int i = 0; i < exp_array.Length; i++)
		{
			if (i == 0)
			{
				exp_array[i] = 3f;
				continue;
			}
			// Worked values: e[1] = 9 + 9 = 18, e[2] = 54 + 27 = 81, e[3] = 243 + 81 = 324, e[4] =
			// 972 + 243 = 1215, and so on up to e[9] = 10·3^10 = 590490.
			exp_array[i] = exp_array[i - 1] * 3f + Mathf.Pow(3f, i + 1);
		}
	}

	/// <summary>
	/// During speed-up, two steps run per physics tick, each recording its own trail sample. The
	/// samples therefore stay 0.12 units apart, and segments placed eight samples back stay about
	/// 0.96 units apart in space at either speed.
	/// </summary>
	private void FixedUpdate()
	{
		if (gbcon.speed_up)
		{
			for (int j = 0; j < 2; j++)
			{
				HeadMove();
				Addposition();
			}
			// Return here so the single normal step below doesn't also run during speed-up.
			return;
		}
		HeadMove();
		Addposition();
	}

	private void Update()
	{
		// The camera sits 3 units above the head and keeps its own rotation, because only its
		// position is set.
		mainCamera.transform.position = transform.position + Vector3.up * 3f;
		UpdateLevel();
		playerName.transform.position = transform.position + Vector3.forward * 1.5f;
		// Adds one point per frame toward the target. A merge worth 27 points therefore takes 27
		// frames to count up, and UpdateLevel sees the intermediate values.
		if (score_int < score_int_move)
		{
		    score_int++;
		    score_text.text = " " + score_int.ToString();
		}
	}

	/// <summary>
	/// Three independent checks run in order: walls (only while OnTriggerEn), food (always), then
	/// other bodies and bombs (only while IsTrigger). One contact can match only one tag group, but
	/// the order decides which flags are already cleared.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		if (OnTriggerEn)
		{
			// A wall hit stops the background music if the Music preference is 0, disables
			// joystick steering, clears IsTrigger and plays the hit effect. It then reverses
			// direction and opens gbcon's panel.
			if (other.tag.Equals("boundary_left") || other.tag.Equals("boundary_right") || other.tag.Equals("boundary_up") || other.tag.Equals("boundary_down"))
			{
				if (PlayerPrefs.GetInt("Music") == 0)
				{
					gbcon.audioSourceBGM.Stop();
				}
				joystick.Control_bool = false;
				IsTrigger = false;
				// The hit effect spawns at height 6 over the head and is turned 90° about z;
				// gbcon.ienum_ takes it from here.
				GameObject hitEffect = UnityEngine.Object.Instantiate(Resources.Load("Effects/bomb/2D_WaterHit_01") as GameObject, new Vector3(transform.position.x, 6f, transform.position.z), Quaternion.identity);
				hitEffect.transform.Rotate(0f, 0f, 90f);
				gbcon.ienum_(hitEffect);
				if (PlayerPrefs.GetInt("Voice") == 0)
				{
					audioSource.clip = gbcon.audioClip[5];
					audioSource.Play();
				}
				// Negating move_dir sends the head straight back the way it came, because joystick
				// input was just switched off.
				move_dir = -move_dir;
				gbcon.GbOpenPanel();
			}
		}
		// Eating a food item removes it, grows the chain by one matching segment through spawn,
		// and plays clip 2 when the Voice preference is 0.
		if (other.tag.Equals("food_color") || other.tag.Equals("food_color_1") || other.tag.Equals("food_red") || other.tag.Equals("food_blue") || other.tag.Equals("food_green") || other.tag.Equals("food_yellow") || other.tag.Equals("food_violet") || other.tag.Equals("food_long_one") || other.tag.Equals("food_long_two") || other.tag.Equals("food_long_three") || other.tag.Equals("food_long_four") || other.tag.Equals("food_long_five") || other.tag.Equals("food_long_six") || other.tag.Equals("food_long_seven"))
		{
			big_head_bool = true;
			// The ball is removed from the manager's dictionary under its mIndox key before the
			// object is destroyed, so the dictionary no longer holds the eaten ball.
			food_con.ballManager.ball_Dic.Remove(other.gameObject.GetComponent<Ball>().mIndox);
			Destroy(other.gameObject);
			gbcon.body_leg++;
			spawn(other.tag);
			// SpitBallOne runs only while both the saved maxStartCount and this run's MaxStart are
			// below 3.
			if (mUser.player.maxStartCount < 3 && gbcon.MaxStart < 3)
			{
				gbcon.SpitBallOne();
			}
			if (PlayerPrefs.GetInt("Voice") == 0)
			{
				audioSource.clip = gbcon.audioClip[2];
				audioSource.Play();
			}
		}
		if (!IsTrigger)
		{
			return;
		}
		if (other.tag.Equals("food_black_body") || other.tag.Equals("food_red_body") || other.tag.Equals("food_blue_body") || other.tag.Equals("food_green_body") || other.tag.Equals("food_yellow_body") || other.tag.Equals("food_violet_body") || other.tag.Equals("food_long_one_body") || other.tag.Equals("food_long_two_body") || other.tag.Equals("food_long_three_body") || other.tag.Equals("food_long_four_body") || other.tag.Equals("food_long_five_body") || other.tag.Equals("food_long_six_body") || other.tag.Equals("food_long_seven_body") || other.tag.Equals("bomb_effect") || other.tag.Equals("rotationBomb"))
		{
			// Segments this head creates get a body_controller added in spawn, so touching them
			// does nothing. Only tagged objects without that component count as a crash.
			if (other.gameObject.GetComponent<body_controller>() == null)
			{
				IsTrigger = false;
				GameObject hitEffect = UnityEngine.Object.Instantiate(Resources.Load("Effects/bomb/2D_WaterHit_01") as GameObject, new Vector3(transform.position.x, 6f, transform.position.z), Quaternion.identity);
				hitEffect.transform.Rotate(0f, 0f, 90f);
				gbcon.ienum_(hitEffect);
				if (PlayerPrefs.GetInt("Voice") == 0)
				{
					audioSource.clip = gbcon.audioClip[5];
					audioSource.Play();
				}
				gbcon.GbOpenPanel();
			}
		}
	}

	/// <summary>
	/// Turns a food tag into a new segment. Each known tag instantiates the prefab named tag +
	/// "_body" at the head, links it to this head and gbcon, and sets its colour to the tag without
	/// "food_". It then inserts the segment at the front of the chain and starts a three coroutine.
	/// An unknown tag creates nothing but still reaches the overflow check below.
	/// </summary>
	private void spawn(string tag_str)
	{
		switch (tag_str)
		{
		case "food_black":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_black_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "black";
			body.GetComponent<body_controller>().gameCon = gbcon;
			// Index 0 is the slot directly behind the head, so the newest segment is always first
			// and older ones shift one slot toward the tail.
			gbcon.list_body_gb.Insert(0, body);
			// A segment created during speed-up starts in the speed-up movement state; otherwise
			// its body_move_bool is left at whatever the component's default is.
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			// Order matters here: indices are recomputed first so the new segment is placed, then
			// effects and the tail effect are rebuilt over the new list, and only then is the
			// merge coroutine started.
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_blue":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_blue_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "blue";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_green":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_green_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "green";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_violet":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_violet_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "violet";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_yellow":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_yellow_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "yellow";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_red":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_red_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "red";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_long_one":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_one_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "long_one";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_long_two":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_two_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "long_two";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_long_three":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_three_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "long_three";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_long_four":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_four_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "long_four";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_long_five":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_five_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "long_five";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_long_six":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_six_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "long_six";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_long_seven":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_seven_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "long_seven";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_color":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_color_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "color";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		case "food_color_1":
		{
			GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_color_1_body") as GameObject, base.transform.position, Quaternion.identity);
			body.AddComponent<body_controller>().headcontroller = this;
			body.GetComponent<body_controller>().head_gb = base.gameObject;
			body.GetComponent<body_controller>().color = "color_1";
			body.GetComponent<body_controller>().gameCon = gbcon;
			gbcon.list_body_gb.Insert(0, body);
			// Only color_1 segments are turned 180° about y, both here and when threeRemove_
			// creates one.
			body.transform.Rotate(0f, 180f, 0f);
			if (gbcon.speed_up)
			{
				body.GetComponent<body_controller>().body_move_bool = true;
			}
			body_array();
			UpdateLevelEffect();
			gbcon.UpdateTailEffect();
			StartCoroutine(three());
			break;
		}
		}
		// Trims one segment when the chain is longer than body_array_max, but only if there are
		// more than 3 segments and the front two differ in colour. For example, with a cap of 10,
		// 11 segments and a red one just added in front of a blue one, the segment at index 10 is
		// spat out as food and the chain returns to 10.
		if (gbcon.list_body_gb.Count > 3 && gbcon.list_body_gb[0].GetComponent<body_controller>().color != gbcon.list_body_gb[1].GetComponent<body_controller>().color && gbcon.list_body_gb.Count > gbcon.body_array_max)
		{
			// Rebuilds the food prefab name from the segment's colour, so this works only for
			// colours that have a matching "food_" prefab in Resources.
			spit_str = "food_" + gbcon.list_body_gb[gbcon.body_array_max].GetComponent<body_controller>().color;
			GameObject spitFood = UnityEngine.Object.Instantiate(Resources.Load(spit_str) as GameObject, gbcon.list_body_gb[gbcon.body_array_max].transform.position, Quaternion.identity);
			food_con.start_coroutine(spitFood);
			Destroy(gbcon.list_body_gb[gbcon.body_array_max]);
			// The object is destroyed before its list entry is removed, because RemoveAt shifts
			// the entries and body_array_max would then point at the next segment.
			gbcon.list_body_gb.RemoveAt(gbcon.body_array_max);
			gbcon.body_leg--;
			ZaldeVex.ShowTip.instance.ShowTips(ZaldeVex.Translator.Instance.GetText("BAL_AWAY"), Anim.DownUp);
		}
	}

	/// <summary>
	/// Assigns each segment the trail index it follows: headTransform.Count - 8 - 8·i. The i == 0
	/// branch gives the same value as the general formula. With 100 samples, segments 0, 1 and 2
	/// get 92, 84 and 76. This must be rerun whenever the list changes order or length.
	/// </summary>
	public void body_array()
	{
		for (int i = 0; i < gbcon.list_body_gb.Count; i++)
		{
			if (i == 0)
			{
				gbcon.list_body_gb[i].GetComponent<body_controller>().index = headTransform.Count - 8;
			}
			else
			{
				gbcon.list_body_gb[i].GetComponent<body_controller>().index = headTransform.Count - 8 - i * 8;
			}
		}
	}

	/// <summary>
	/// Merges triples of basic colours, with "color" segments acting as wildcards, into one
	/// long_one segment. A triple matches when all three are equal, when two agree and the third is
	/// "color", or when any two are "color". Only an all-"color" triple or one whose non-wildcard
	/// member is yellow, blue, red, violet or green is merged; other matches fall through to
	/// threeRemove_.
	/// </summary>
	public void threeRemove(GameObject other_gb)
	{
		// This scans from the tail toward the head. Each candidate is the triple i + 1, i and
		// i - 1, and i stops at 1 so i - 1 stays in range.
		for (int i = gbcon.list_body_gb.Count - 2; i > 0; i--)
		{
			// The seven alternatives in order: all equal; i+1 and i equal with i-1 "color"; ends
			// equal with middle "color"; i and i-1 equal with i+1 "color"; i and i-1 both "color";
			// i and i+1 both "color"; both ends "color".
			if ((gbcon.list_body_gb.Count >= i + 2 && gbcon.list_body_gb[i + 1].GetComponent<body_controller>().color.Equals(gbcon.list_body_gb[i].GetComponent<body_controller>().color) && gbcon.list_body_gb[i + 1].GetComponent<body_controller>().color.Equals(gbcon.list_body_gb[i - 1].GetComponent<body_controller>().color)) || (gbcon.list_body_gb.Count >= i + 2 && gbcon.list_body_gb[i + 1].GetComponent<body_controller>().color.Equals(gbcon.list_body_gb[i].GetComponent<body_controller>().color) && gbcon.list_body_gb[i - 1].GetComponent<body_controller>().color.Equals("color")) || (gbcon.list_body_gb.Count >= i + 2 && gbcon.list_body_gb[i + 1].GetComponent<body_controller>().color.Equals(gbcon.list_body_gb[i - 1].GetComponent<body_controller>().color) && gbcon.list_body_gb[i].GetComponent<body_controller>().color.Equals("color")) || (gbcon.list_body_gb.Count >= i + 2 && gbcon.list_body_gb[i].GetComponent<body_controller>().color.Equals(gbcon.list_body_gb[i - 1].GetComponent<body_controller>().color) && gbcon.list_body_gb[i + 1].GetComponent<body_controller>().color.Equals("color")) || (gbcon.list_body_gb.Count >= i + 2 && gbcon.list_body_gb[i].GetComponent<body_controller>().color.Equals(gbcon.list_body_gb[i - 1].GetComponent<body_controller>().color) && gbcon.list_body_gb[i].GetComponent<body_controller>().color.Equals("color")) || (gbcon.list_body_gb.Count >= i + 2 && gbcon.list_body_gb[i].GetComponent<body_controller>().color.Equals(gbcon.list_body_gb[i + 1].GetComponent<body_controller>().color) && gbcon.list_body_gb[i].GetComponent<body_controller>().color.Equals("color")) || (gbcon.list_body_gb.Count >= i + 2 && gbcon.list_body_gb[i + 1].GetComponent<body_controller>().color.Equals(gbcon.list_body_gb[i - 1].GetComponent<body_controller>().color) && gbcon.list_body_gb[i - 1].GetComponent<body_controller>().color.Equals("color")))
			{
				k = i + 1;
				// Counts the wildcards in the triple and records the last non-wildcard colour. For
				// example, red, color, red gives wanNengQiu_int 2 and threeRemove_color "red".
				for (int j = 3; j > 0; j--)
				{
					if (gbcon.list_body_gb[k].GetComponent<body_controller>().color.Equals("color"))
					{
						wanNengQiu = true;
						wanNengQiu_int++;
					}
					else
					{
						threeRemove_color = gbcon.list_body_gb[k].GetComponent<body_controller>().color;
					}
					k--;
				}
				// An empty colour means all three members were "color", so wanNengQiu_int is 4 and
				// the merge adds 3 × 4 = 12 points.
				if (threeRemove_color == string.Empty)
				{
					// Raises the chain cap to at least 10; a higher cap from an earlier merge is
					// kept.
					if (gbcon.body_array_max < 10)
					{
						gbcon.body_array_max = 10;
					}
					GameObject mergeEffect = UnityEngine.Object.Instantiate(Resources.Load("Effects/Synthesis/hecheng") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 6.47f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
					mergeEffect.transform.Rotate(0f, 0f, -90f);
					gbcon.ienum_(mergeEffect);
					if (PlayerPrefs.GetInt("Voice") == 0)
					{
						audioSource.clip = gbcon.audioClip[0];
						audioSource.Play();
					}
					GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 4.41f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
					gbcon.ienum_(levelTextEffect);
					// The score is added before AchievementScore, so the saved best includes this
					// merge.
					score_int_move += normal_sphere_Score * wanNengQiu_int;
					AchievementScore(9);
					levelTextEffect.transform.Find("Text").GetComponent<Text>().text = ZaldeVex.Translator.Instance.GetText("ACHIEVEMENT_NAME9") + "+20";
					// Entries are removed from the highest index down, so each RemoveAt leaves the
					// lower indices still pointing at the intended segments.
					Destroy(gbcon.list_body_gb[i + 1]);
					Destroy(gbcon.list_body_gb[i]);
					Destroy(gbcon.list_body_gb[i - 1]);
					gbcon.list_body_gb.RemoveAt(i + 1);
					gbcon.list_body_gb.RemoveAt(i);
					gbcon.list_body_gb.RemoveAt(i - 1);
					// Three segments leave and one merged segment arrives, a net change of two.
					gbcon.body_leg -= 2;
					// Achievement slot 0 counts long_one merges. It is read from the saved player
					// data, incremented and written back, and the save below stores it.
					gbcon.oneStarCount = mUser.player.mAchivList[0].progress;
					gbcon.oneStarCount++;
					mUser.player.mAchivList[0].progress = gbcon.oneStarCount;
					BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
					AchievementSynthesisTimes(10);
					gbcon.JudgeAchievementIsComplete();
					// Runs only the first time a long_one is made in this run: it records the new
					// top tier, shows its icon and text, and checks the prompt.
					if (gbcon.MaxStart < 1)
					{
						gbcon.MaxStart = 1;
						gbcon.RealTimeStorage();
						gbcon.maxStarSphereLevelImage.sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/1");
						gbcon.maxStarSphereLevelImage.color = new Color(1f, 1f, 1f, 1f);
						gbcon.SetNoicBooTText("NEWCOMER2");
						gbcon.JudgeGetMaxSpherePrompt();
					}
					gbcon.startOne++;
					GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_one_body") as GameObject, base.transform.position, Quaternion.identity);
					body.AddComponent<body_controller>().headcontroller = this;
					body.GetComponent<body_controller>().head_gb = base.gameObject;
					body.GetComponent<body_controller>().color = "long_one";
					body.GetComponent<body_controller>().gameCon = gbcon;
					// The merged ball goes in at i - 1, the slot where the triple began, so the
					// segments ahead of it keep their order.
					gbcon.list_body_gb.Insert(i - 1, body);
					UpdateLevelEffect();
					if (gbcon.speed_up)
					{
						body.GetComponent<body_controller>().body_move_bool = true;
					}
					body_array();
					gbcon.UpdateTailEffect();
				}
				else if (threeRemove_color == "yellow" || threeRemove_color == "blue" || threeRemove_color == "red" || threeRemove_color == "violet" || threeRemove_color == "green")
				{
					if (gbcon.body_array_max < 10)
					{
						gbcon.body_array_max = 10;
					}
					GameObject mergeEffect = UnityEngine.Object.Instantiate(Resources.Load("Effects/Synthesis/hecheng") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 6.47f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
					mergeEffect.transform.Rotate(0f, 0f, -90f);
					gbcon.ienum_(mergeEffect);
					if (PlayerPrefs.GetInt("Voice") == 0)
					{
						audioSource.clip = gbcon.audioClip[0];
						audioSource.Play();
					}
					GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 4.41f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
					gbcon.ienum_(levelTextEffect);
					Destroy(gbcon.list_body_gb[i + 1]);
					Destroy(gbcon.list_body_gb[i]);
					Destroy(gbcon.list_body_gb[i - 1]);
					gbcon.list_body_gb.RemoveAt(i + 1);
					gbcon.list_body_gb.RemoveAt(i);
					gbcon.list_body_gb.RemoveAt(i - 1);
					gbcon.body_leg -= 2;
					gbcon.oneStarCount = mUser.player.mAchivList[0].progress;
					gbcon.oneStarCount++;
					mUser.player.mAchivList[0].progress = gbcon.oneStarCount;
					BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
					AchievementSynthesisTimes(10);
					if (gbcon.MaxStart < 1)
					{
						gbcon.MaxStart = 1;
						gbcon.RealTimeStorage();
						gbcon.maxStarSphereLevelImage.sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/1");
						gbcon.maxStarSphereLevelImage.color = new Color(1f, 1f, 1f, 1f);
						gbcon.SetNoicBooTText("NEWCOMER2");
						gbcon.JudgeGetMaxSpherePrompt();
					}
					gbcon.startOne++;
					GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_one_body") as GameObject, base.transform.position, Quaternion.identity);
					body.AddComponent<body_controller>().headcontroller = this;
					body.GetComponent<body_controller>().head_gb = base.gameObject;
					body.GetComponent<body_controller>().color = "long_one";
					body.GetComponent<body_controller>().gameCon = gbcon;
					gbcon.list_body_gb.Insert(i - 1, body);
					UpdateLevelEffect();
					if (gbcon.speed_up)
					{
						body.GetComponent<body_controller>().body_move_bool = true;
					}
					body_array();
					// Worked example: red, color, red gives 3 × 2 = 6 points and a label of "+10"
					// (wanNengQiu_int × 5).
					score_int_move += normal_sphere_Score * wanNengQiu_int;
					AchievementScore(9);
					gbcon.JudgeAchievementIsComplete();
					levelTextEffect.transform.Find("Text").GetComponent<Text>().text = ZaldeVex.Translator.Instance.GetText("ACHIEVEMENT_NAME9") + "+" + (wanNengQiu_int * 5);
					gbcon.UpdateTailEffect();
				}
			}
			// Reset after every candidate position, matched or not, so counts from one triple
			// never carry into the next.
			wanNengQiu = false;
			threeRemove_color = string.Empty;
			wanNengQiu_int = 1;
		}
	}

	/// <summary>
	/// Upgrades exact triples of one colour into the next tier and handles each tier's one-time
	/// unlocks. The branch is chosen by the middle segment's colour: long_one becomes long_two and
	/// so on up to long_seven, which becomes color_1. A color_1 triple becomes another color_1, and
	/// any other colour becomes long_one.
	/// </summary>
	public void threeRemove_(GameObject other_gb)
	{
		for (int i = gbcon.list_body_gb.Count - 2; i > 0; i--)
		{
			// Only exact equality counts here; "color" wildcards are handled by threeRemove, which
			// the coroutine runs first in each round.
			if (gbcon.list_body_gb.Count >= i + 2 && gbcon.list_body_gb[i + 1].GetComponent<body_controller>().color.Equals(gbcon.list_body_gb[i].GetComponent<body_controller>().color) && gbcon.list_body_gb[i + 1].GetComponent<body_controller>().color.Equals(gbcon.list_body_gb[i - 1].GetComponent<body_controller>().color))
			{
				GameObject mergeEffect = UnityEngine.Object.Instantiate(Resources.Load("Effects/Synthesis/hecheng") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 6.47f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
				mergeEffect.transform.Rotate(0f, 0f, -90f);
				gbcon.ienum_(mergeEffect);
				if (PlayerPrefs.GetInt("Voice") == 0)
				{
					audioSource.clip = gbcon.audioClip[0];
					audioSource.Play();
				}
				// Cap floors rise by two per tier: 12 for long_two, then 14, 16, 18, 20, 22 and 24
				// for color_1.
				if (gbcon.list_body_gb[i].GetComponent<body_controller>().color == "long_one")
				{
					if (gbcon.body_array_max < 12)
					{
						gbcon.body_array_max = 12;
					}
					GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 4.41f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
					levelTextEffect.transform.Find("Text").GetComponent<Text>().text = ZaldeVex.Translator.Instance.GetText("ACHIEVEMENT_NAME9") + "+15";
					gbcon.ienum_(levelTextEffect);
					score_int_move += long_one_sphere_Score;
					Destroy(gbcon.list_body_gb[i + 1]);
					Destroy(gbcon.list_body_gb[i]);
					Destroy(gbcon.list_body_gb[i - 1]);
					gbcon.list_body_gb.RemoveAt(i + 1);
					gbcon.list_body_gb.RemoveAt(i);
					gbcon.list_body_gb.RemoveAt(i - 1);
					gbcon.twoStarCount = mUser.player.mAchivList[1].progress;
					gbcon.twoStarCount++;
					mUser.player.mAchivList[1].progress = gbcon.twoStarCount;
					if (gbcon.MaxStart < 2)
					{
						gbcon.MaxStart = 2;
						gbcon.RealTimeStorage();
						gbcon.maxStarSphereLevelImage.sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/2");
						gbcon.JudgeGetMaxSpherePrompt();
					}
					gbcon.startTwo++;
					// Each StartEnd flag is cleared after use, so its food spawn runs once until
					// gbcon sets the flag again.
					if (gbcon.StartEnd4)
					{
						food_con.RandomFoodColor(ref food_con.spawnColor2);
						food_con.SpawnOneFood(food_con.spawnColor2, spawnOneCount);
						food_con.RandomFoodSpawnTimes(2, 20);
						gbcon.StartJudge_ = true;
						gbcon.StartEnd4 = false;
					}
					if (gbcon.StartEnd1)
					{
						food_con.RandomFoodColor(ref food_con.spawnColor3);
						food_con.SpawnOneFood(food_con.spawnColor3, spawnOneCount);
						food_con.RandomFoodSpawnTimes(3, 20);
						gbcon.StartEnd1 = false;
					}
					GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_two_body") as GameObject, base.transform.position, Quaternion.identity);
					body.AddComponent<body_controller>().headcontroller = this;
					body.GetComponent<body_controller>().head_gb = base.gameObject;
					body.GetComponent<body_controller>().color = "long_two";
					body.GetComponent<body_controller>().gameCon = gbcon;
					gbcon.list_body_gb.Insert(i - 1, body);
					UpdateLevelEffect();
					if (gbcon.speed_up)
					{
						body.GetComponent<body_controller>().body_move_bool = true;
					}
					body_array();
				}
				else if (gbcon.list_body_gb[i].GetComponent<body_controller>().color == "long_two")
				{
					// A bomb spawns when either gbcon.gameTimes or the saved maxStartCount is at
					// most 3.
					if (gbcon.gameTimes <= 3 || mUser.player.maxStartCount <= 3)
					{
						food_con.BombSpawn();
					}
					if (gbcon.body_array_max < 14)
					{
						gbcon.body_array_max = 14;
					}
					GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 4.41f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
					levelTextEffect.transform.Find("Text").GetComponent<Text>().text = ZaldeVex.Translator.Instance.GetText("ACHIEVEMENT_NAME9") + "+45";
					gbcon.ienum_(levelTextEffect);
					score_int_move += long_two_sphere_Score;
					Destroy(gbcon.list_body_gb[i + 1]);
					Destroy(gbcon.list_body_gb[i]);
					Destroy(gbcon.list_body_gb[i - 1]);
					gbcon.list_body_gb.RemoveAt(i + 1);
					gbcon.list_body_gb.RemoveAt(i);
					gbcon.list_body_gb.RemoveAt(i - 1);
					gbcon.threeStarCount = mUser.player.mAchivList[2].progress;
					gbcon.threeStarCount++;
					mUser.player.mAchivList[2].progress = gbcon.threeStarCount;
					if (gbcon.MaxStart < 3)
					{
						gbcon.MaxStart = 3;
						gbcon.RealTimeStorage();
						gbcon.maxStarSphereLevelImage.sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/3");
						gbcon.JudgeGetMaxSpherePrompt();
						gbcon.mIsAlwaysPromeSpitSphere = true;
					}
					gbcon.startThree++;
					if (gbcon.StartEnd5)
					{
						food_con.RandomFoodColor(ref food_con.spawnColor3);
						food_con.RandomFoodColor(ref food_con.spawnColor4);
						food_con.RandomFoodSpawnTimes(3, 20);
						food_con.SpawnOneFood(food_con.spawnColor3, 5);
						food_con.SpawnOneFood(food_con.spawnColor4, 5);
						gbcon.StartJudge_ = false;
						gbcon.StartJudge_1 = false;
						gbcon.StartJudge_2 = false;
						// The Operation preference picks which spit and speed buttons to show,
						// matching the choice made in Start. AddSpeed is attached once because
						// StartEnd5 is cleared afterwards.
						if (PlayerPrefs.GetInt("Operation") == 0)
						{
							gbcon.spitBall0.SetActive(true);
							gbcon.spitBall0.transform.localScale = Vector3.one * 1.3f;
							gbcon.SpeedUp0.SetActive(true);
							ZaldeVex.EventTriggerListener.Get(gbcon.SpeedUp0).onClick += gbcon.AddSpeed;
						}
						else
						{
							gbcon.spitBall1.SetActive(true);
							gbcon.spitBall1.transform.localScale = Vector3.one * 1.3f;
							gbcon.SpeedUp1.SetActive(true);
							ZaldeVex.EventTriggerListener.Get(gbcon.SpeedUp1).onClick += gbcon.AddSpeed;
						}
						gbcon.NoicBootGB.SetActive(false);
						gbcon.StartEnd5 = false;
					}
					if (gbcon.StartEnd2)
					{
						food_con.RandomFoodColor(ref food_con.spawnColor4);
						food_con.RandomFoodSpawnTimes(4, 20);
						food_con.SpawnOneFood(food_con.spawnColor4, spawnOneCount);
						gbcon.StartEnd2 = false;
					}
					// The tips object is shown only when the saved maxStartCount is exactly 3;
					// reaching long_four hides it again.
					if (!gbcon.tips.activeSelf && ZaldeVex.MonoSingleton<UserItem>.instance.player.maxStartCount == 3)
					{
						gbcon.tips.SetActive(true);
					}
					GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_three_body") as GameObject, base.transform.position, Quaternion.identity);
					body.AddComponent<body_controller>().headcontroller = this;
					body.GetComponent<body_controller>().head_gb = base.gameObject;
					body.GetComponent<body_controller>().color = "long_three";
					body.GetComponent<body_controller>().gameCon = gbcon;
					gbcon.list_body_gb.Insert(i - 1, body);
					UpdateLevelEffect();
					if (gbcon.speed_up)
					{
						body.GetComponent<body_controller>().body_move_bool = true;
					}
					body_array();
				}
				else if (gbcon.list_body_gb[i].GetComponent<body_controller>().color == "long_three")
				{
					// Reaching long_four sets buildNBSphereBool_4; reaching long_five clears it,
					// resets buildNBSphereValue to 0 and sets buildNBSphereBool_5.
					gbcon.buildNBSphereBool_4 = true;
					if (gbcon.body_array_max < 16)
					{
						gbcon.body_array_max = 16;
					}
					GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 4.41f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
					levelTextEffect.transform.Find("Text").GetComponent<Text>().text = ZaldeVex.Translator.Instance.GetText("ACHIEVEMENT_NAME9") + "+135";
					gbcon.ienum_(levelTextEffect);
					score_int_move += long_three_sphere_Score;
					Destroy(gbcon.list_body_gb[i + 1]);
					Destroy(gbcon.list_body_gb[i]);
					Destroy(gbcon.list_body_gb[i - 1]);
					gbcon.list_body_gb.RemoveAt(i + 1);
					gbcon.list_body_gb.RemoveAt(i);
					gbcon.list_body_gb.RemoveAt(i - 1);
					gbcon.fourStarCount = mUser.player.mAchivList[3].progress;
					gbcon.fourStarCount++;
					mUser.player.mAchivList[3].progress = gbcon.fourStarCount;
					if (gbcon.MaxStart < 4)
					{
						gbcon.MaxStart = 4;
						gbcon.RealTimeStorage();
						gbcon.maxStarSphereLevelImage.sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/4");
						gbcon.JudgeGetMaxSpherePrompt();
						gbcon.JudgeIsSpwanOneBomb();
					}
					gbcon.startFour++;
					if (gbcon.StartEnd3)
					{
						food_con.RandomFoodColor(ref food_con.spawnColor5);
						food_con.RandomFoodSpawnTimes(5, 20);
						food_con.SpawnOneFood(food_con.spawnColor5, spawnOneCount);
						gbcon.StartEnd3 = false;
					}
					if (gbcon.tips.activeSelf)
					{
						gbcon.tips.SetActive(false);
					}
					GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_four_body") as GameObject, base.transform.position, Quaternion.identity);
					body.AddComponent<body_controller>().headcontroller = this;
					body.GetComponent<body_controller>().head_gb = base.gameObject;
					body.GetComponent<body_controller>().color = "long_four";
					body.GetComponent<body_controller>().gameCon = gbcon;
					gbcon.list_body_gb.Insert(i - 1, body);
					UpdateLevelEffect();
					if (gbcon.speed_up)
					{
						body.GetComponent<body_controller>().body_move_bool = true;
					}
					body_array();
				}
				else if (gbcon.list_body_gb[i].GetComponent<body_controller>().color == "long_four")
				{
					gbcon.buildNBSphereBool_4 = false;
					gbcon.buildNBSphereValue = 0f;
					gbcon.buildNBSphereBool_5 = true;
					if (gbcon.body_array_max < 18)
					{
						gbcon.body_array_max = 18;
					}
					GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 4.41f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
					levelTextEffect.transform.Find("Text").GetComponent<Text>().text = ZaldeVex.Translator.Instance.GetText("ACHIEVEMENT_NAME9") + "+405";
					gbcon.ienum_(levelTextEffect);
					score_int_move += long_four_sphere_Score;
					Destroy(gbcon.list_body_gb[i + 1]);
					Destroy(gbcon.list_body_gb[i]);
					Destroy(gbcon.list_body_gb[i - 1]);
					gbcon.list_body_gb.RemoveAt(i + 1);
					gbcon.list_body_gb.RemoveAt(i);
					gbcon.list_body_gb.RemoveAt(i - 1);
					gbcon.fiveStarCount = mUser.player.mAchivList[4].progress;
					gbcon.fiveStarCount++;
					mUser.player.mAchivList[4].progress = gbcon.fiveStarCount;
					if (gbcon.MaxStart < 5)
					{
						gbcon.MaxStart = 5;
						gbcon.RealTimeStorage();
						gbcon.maxStarSphereLevelImage.sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/5");
						gbcon.JudgeGetMaxSpherePrompt();
						gbcon.JudgeIsSpwanTwoBomb();
					}
					gbcon.startFive++;
					GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_five_body") as GameObject, base.transform.position, Quaternion.identity);
					body.AddComponent<body_controller>().headcontroller = this;
					body.GetComponent<body_controller>().head_gb = base.gameObject;
					body.GetComponent<body_controller>().color = "long_five";
					body.GetComponent<body_controller>().gameCon = gbcon;
					gbcon.list_body_gb.Insert(i - 1, body);
					UpdateLevelEffect();
					if (gbcon.speed_up)
					{
						body.GetComponent<body_controller>().body_move_bool = true;
					}
					body_array();
				}
				else if (gbcon.list_body_gb[i].GetComponent<body_controller>().color == "long_five")
				{
					if (gbcon.body_array_max < 20)
					{
						gbcon.body_array_max = 20;
					}
					GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 4.41f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
					levelTextEffect.transform.Find("Text").GetComponent<Text>().text = ZaldeVex.Translator.Instance.GetText("ACHIEVEMENT_NAME9") + "+1215";
					gbcon.ienum_(levelTextEffect);
					score_int_move += long_five_sphere_Score;
					Destroy(gbcon.list_body_gb[i + 1]);
					Destroy(gbcon.list_body_gb[i]);
					Destroy(gbcon.list_body_gb[i - 1]);
					gbcon.list_body_gb.RemoveAt(i + 1);
					gbcon.list_body_gb.RemoveAt(i);
					gbcon.list_body_gb.RemoveAt(i - 1);
					gbcon.sixStarCount = mUser.player.mAchivList[5].progress;
					gbcon.sixStarCount++;
					mUser.player.mAchivList[5].progress = gbcon.sixStarCount;
					if (gbcon.MaxStart < 6)
					{
						gbcon.MaxStart = 6;
						gbcon.RealTimeStorage();
						gbcon.maxStarSphereLevelImage.sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/6");
						gbcon.JudgeGetMaxSpherePrompt();
						gbcon.JudgeIsSpwanThreeBomb();
					}
					gbcon.startSix++;
					GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_six_body") as GameObject, base.transform.position, Quaternion.identity);
					body.AddComponent<body_controller>().headcontroller = this;
					body.GetComponent<body_controller>().head_gb = base.gameObject;
					body.GetComponent<body_controller>().color = "long_six";
					body.GetComponent<body_controller>().gameCon = gbcon;
					gbcon.list_body_gb.Insert(i - 1, body);
					UpdateLevelEffect();
					if (gbcon.speed_up)
					{
						body.GetComponent<body_controller>().body_move_bool = true;
					}
					body_array();
				}
				else if (gbcon.list_body_gb[i].GetComponent<body_controller>().color == "long_six")
				{
					if (gbcon.body_array_max < 22)
					{
						gbcon.body_array_max = 22;
					}
					GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 4.41f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
					levelTextEffect.transform.Find("Text").GetComponent<Text>().text = ZaldeVex.Translator.Instance.GetText("ACHIEVEMENT_NAME9") + "+3645";
					gbcon.ienum_(levelTextEffect);
					score_int_move += long_six_sphere_Score;
					Destroy(gbcon.list_body_gb[i + 1]);
					Destroy(gbcon.list_body_gb[i]);
					Destroy(gbcon.list_body_gb[i - 1]);
					gbcon.list_body_gb.RemoveAt(i + 1);
					gbcon.list_body_gb.RemoveAt(i);
					gbcon.list_body_gb.RemoveAt(i - 1);
					gbcon.sevenStarCount = mUser.player.mAchivList[6].progress;
					gbcon.sevenStarCount++;
					mUser.player.mAchivList[6].progress = gbcon.sevenStarCount;
					if (gbcon.MaxStart < 7)
					{
						gbcon.MaxStart = 7;
						gbcon.RealTimeStorage();
						gbcon.maxStarSphereLevelImage.sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/7");
						gbcon.JudgeGetMaxSpherePrompt();
					}
					gbcon.startSeven++;
					GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_seven_body") as GameObject, base.transform.position, Quaternion.identity);
					body.AddComponent<body_controller>().headcontroller = this;
					body.GetComponent<body_controller>().head_gb = base.gameObject;
					body.GetComponent<body_controller>().color = "long_seven";
					body.GetComponent<body_controller>().gameCon = gbcon;
					gbcon.list_body_gb.Insert(i - 1, body);
					UpdateLevelEffect();
					if (gbcon.speed_up)
					{
						body.GetComponent<body_controller>().body_move_bool = true;
					}
					body_array();
				}
				else if (gbcon.list_body_gb[i].GetComponent<body_controller>().color == "long_seven")
				{
					if (gbcon.body_array_max < 24)
					{
						gbcon.body_array_max = 24;
					}
					longSphereLeg++;
					GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 4.41f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
					levelTextEffect.transform.Find("Text").GetComponent<Text>().text = ZaldeVex.Translator.Instance.GetText("ACHIEVEMENT_NAME9") + "+10935";
					gbcon.ienum_(levelTextEffect);
					score_int_move += long_seven_sphere_Score;
					Destroy(gbcon.list_body_gb[i + 1]);
					Destroy(gbcon.list_body_gb[i]);
					Destroy(gbcon.list_body_gb[i - 1]);
					gbcon.list_body_gb.RemoveAt(i + 1);
					gbcon.list_body_gb.RemoveAt(i);
					gbcon.list_body_gb.RemoveAt(i - 1);
					gbcon.longSphereCount = mUser.player.mAchivList[7].progress;
					gbcon.longSphereCount++;
					mUser.player.mAchivList[7].progress = gbcon.longSphereCount;
					if (gbcon.MaxStart < 8)
					{
						gbcon.MaxStart = 8;
						gbcon.RealTimeStorage();
						gbcon.maxStarSphereLevelImage.sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/8");
						gbcon.JudgeGetMaxSpherePrompt();
					}
					gbcon.startEight++;
					// A long_seven triple produces a color_1 segment, which is turned 180° about y
					// before its component is added.
					GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_color_1_body") as GameObject, base.transform.position, Quaternion.identity);
					body.transform.Rotate(0f, 180f, 0f);
					body.AddComponent<body_controller>().headcontroller = this;
					body.GetComponent<body_controller>().head_gb = base.gameObject;
					body.GetComponent<body_controller>().color = "color_1";
					body.GetComponent<body_controller>().gameCon = gbcon;
					gbcon.list_body_gb.Insert(i - 1, body);
					UpdateLevelEffect();
					if (gbcon.speed_up)
					{
						body.GetComponent<body_controller>().body_move_bool = true;
					}
					body_array();
				}
				else if (gbcon.list_body_gb[i].GetComponent<body_controller>().color == "color_1")
				{
					// Unlike the fixed floors, each color_1 merge raises the cap by one, for
					// example from 24 to 25.
					gbcon.body_array_max++;
					longSphereLeg++;
					GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 4.41f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
					levelTextEffect.transform.Find("Text").GetComponent<Text>().text = ZaldeVex.Translator.Instance.GetText("ACHIEVEMENT_NAME9") + "+10935";
					gbcon.ienum_(levelTextEffect);
					score_int_move += shen_long_sphere_Score;
					Destroy(gbcon.list_body_gb[i + 1]);
					Destroy(gbcon.list_body_gb[i]);
					Destroy(gbcon.list_body_gb[i - 1]);
					gbcon.list_body_gb.RemoveAt(i + 1);
					gbcon.list_body_gb.RemoveAt(i);
					gbcon.list_body_gb.RemoveAt(i - 1);
					// color_1 merges share achievement slot 7 and top tier 8 with long_seven
					// merges.
					gbcon.longSphereCount = mUser.player.mAchivList[7].progress;
					gbcon.longSphereCount++;
					mUser.player.mAchivList[7].progress = gbcon.longSphereCount;
					if (gbcon.MaxStart < 8)
					{
						gbcon.MaxStart = 8;
						gbcon.RealTimeStorage();
						gbcon.maxStarSphereLevelImage.sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/8");
						gbcon.JudgeGetMaxSpherePrompt();
					}
					gbcon.startEight++;
					GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_color_1_body") as GameObject, base.transform.position, Quaternion.identity);
					body.transform.Rotate(0f, 180f, 0f);
					body.AddComponent<body_controller>().headcontroller = this;
					body.GetComponent<body_controller>().head_gb = base.gameObject;
					body.GetComponent<body_controller>().color = "color_1";
					body.GetComponent<body_controller>().gameCon = gbcon;
					gbcon.list_body_gb.Insert(i - 1, body);
					UpdateLevelEffect();
					if (gbcon.speed_up)
					{
						body.GetComponent<body_controller>().body_move_bool = true;
					}
					body_array();
				}
				else
				{
					if (gbcon.body_array_max < 10)
					{
						gbcon.body_array_max = 10;
					}
					GameObject levelTextEffect = UnityEngine.Object.Instantiate(Resources.Load("level_text_effect") as GameObject, new Vector3(gbcon.list_body_gb[i].transform.position.x, 4.41f, gbcon.list_body_gb[i].transform.position.z), Quaternion.identity);
					gbcon.ienum_(levelTextEffect);
					Destroy(gbcon.list_body_gb[i + 1]);
					Destroy(gbcon.list_body_gb[i]);
					Destroy(gbcon.list_body_gb[i - 1]);
					gbcon.list_body_gb.RemoveAt(i + 1);
					gbcon.list_body_gb.RemoveAt(i);
					gbcon.list_body_gb.RemoveAt(i - 1);
					gbcon.oneStarCount = mUser.player.mAchivList[0].progress;
					gbcon.oneStarCount++;
					mUser.player.mAchivList[0].progress = gbcon.oneStarCount;
					if (gbcon.MaxStart < 1)
					{
						gbcon.MaxStart = 1;
						gbcon.RealTimeStorage();
						gbcon.maxStarSphereLevelImage.sprite = Resources.Load<Sprite>("Textures/SevenLongSphere/1");
						gbcon.maxStarSphereLevelImage.color = new Color(1f, 1f, 1f, 1f);
						gbcon.SetNoicBooTText("NEWCOMER2");
						gbcon.JudgeGetMaxSpherePrompt();
					}
					gbcon.startOne++;
					GameObject body = UnityEngine.Object.Instantiate(Resources.Load("food_long_one_body") as GameObject, base.transform.position, Quaternion.identity);
					body.AddComponent<body_controller>().headcontroller = this;
					body.GetComponent<body_controller>().head_gb = base.gameObject;
					body.GetComponent<body_controller>().color = "long_one";
					body.GetComponent<body_controller>().gameCon = gbcon;
					gbcon.list_body_gb.Insert(i - 1, body);
					UpdateLevelEffect();
					if (gbcon.speed_up)
					{
						body.GetComponent<body_controller>().body_move_bool = true;
					}
					body_array();
					score_int_move += normal_sphere_Score;
					levelTextEffect.transform.Find("Text").GetComponent<Text>().text = ZaldeVex.Translator.Instance.GetText("ACHIEVEMENT_NAME9") + "+5";
				}
				// Shared by all branches: the net length drops by two, the merge count (slot 10)
				// and best score (slot 9) are updated and saved, completed achievements are
				// checked, and the tail effect is rebuilt.
				gbcon.body_leg -= 2;
				AchievementSynthesisTimes(10);
				AchievementScore(9);
				BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
				gbcon.JudgeAchievementIsComplete();
				gbcon.UpdateTailEffect();
			}
		}
	}

	/// <summary>
	/// Runs seven rounds of threeRemove, then threeRemove_, then body_array, with 0.4 s between
	/// passes: 14 waits, about 5.6 s in all. Each eaten food starts its own copy, so several can
	/// run over the same list at once.
	/// </summary>
	public IEnumerator three()
	{
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove();
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove_();
		body_array();
		// This trim has no colour-difference or minimum-length condition, unlike the one in spawn.
		// Any chain longer than the cap loses its segment at index body_array_max.
		if (gbcon.list_body_gb.Count > gbcon.body_array_max)
		{
			spit_str = "food_" + gbcon.list_body_gb[gbcon.body_array_max].GetComponent<body_controller>().color;
			GameObject spitFood = UnityEngine.Object.Instantiate(Resources.Load(spit_str) as GameObject, gbcon.list_body_gb[gbcon.body_array_max].transform.position, Quaternion.identity);
			food_con.start_coroutine(spitFood);
			Destroy(gbcon.list_body_gb[gbcon.body_array_max]);
			gbcon.list_body_gb.RemoveAt(gbcon.body_array_max);
			gbcon.body_leg--;
			ZaldeVex.ShowTip.instance.ShowTips(ZaldeVex.Translator.Instance.GetText("BAL_AWAY"), Anim.DownUp);
		}
		if (mUser.player.maxStartCount < 3 && gbcon.MaxStart < 3)
		{
			gbcon.SpitBallOne();
		}
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove();
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove_();
		body_array();
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove();
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove_();
		body_array();
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove();
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove_();
		body_array();
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove();
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove_();
		body_array();
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove();
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove_();
		body_array();
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove();
		yield return new WaitForSeconds(0.4f);
		IsThreeRemove_();
		body_array();
		// Called once after the last round.
		gbcon.AddSphereCount();
	}

	/// <summary>
	/// Unity's overloaded == reports a destroyed component as null, so this pass is skipped if the
	/// head was destroyed during the wait.
	/// </summary>
	private void IsThreeRemove_()
	{
		if (this != null)
		{
			threeRemove_(null);
		}
	}

	private void IsThreeRemove()
	{
		if (this != null)
		{
			threeRemove(null);
		}
	}

	/// <summary>
	/// Picks the level from the displayed score: the i with e[i] ≤ score &lt; e[i+1] gives level i
	/// + 2. A score of 100 lies in [81, 324), so the level is 4. Scores below 3 or at least e[9]
	/// match nothing and leave gbcon.level unchanged.
	/// </summary>
	public void UpdateLevel()
	{
		for (int i = 0; i < exp_array.Length - 1; i++)
		{
			if (score_int >= exp_array[i] && score_int < exp_array[i + 1])
			{
				gbcon.level = i + 2;
				// Only a rise above the highest level already celebrated spawns the LevelUp
				// effect; levelEffect stores that highest level.
				if (gbcon.level != gbcon.levelEffect && gbcon.level > gbcon.levelEffect)
				{
					UpdateLevelEffect();
					gbcon.levelEffect = gbcon.level;
					UnityEngine.Object.Instantiate(Resources.Load("LevelUp") as GameObject, new Vector3(transform.position.x, 6.4f, transform.position.z), Quaternion.identity);
				}
				// Any change from level_min, up or down, refreshes the segment effects. After a
				// new high level, both this block and the one above run.
				if (gbcon.level != level_min)
				{
					UpdateLevelEffect();
					level_min = gbcon.level;
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the per-segment effect: it strips each segment's children, except those named
	/// "tuowei(Clone)", "effectx8", "effectx7" and "effectx6", then attaches one effect chosen by
	/// gbcon.MaxStart. Calling it after any change to the list keeps every segment showing the same
	/// tier effect.
	/// </summary>
	private void UpdateLevelEffect()
	{
		for (int i = 0; i < gbcon.list_body_gb.Count; i++)
		{
			if (gbcon.list_body_gb[i].transform.childCount > 0)
			{
				// The child count is read once before the loop. Object.Destroy takes effect only
				// after the current frame's update, so the children stay at the same indices while
				// the loop runs.
				int childCount = gbcon.list_body_gb[i].transform.childCount;
				for (int j = 0; j < childCount; j++)
				{
					GameObject child = gbcon.list_body_gb[i].transform.GetChild(j).gameObject;
					if (gbcon.list_body_gb[i].transform.GetChild(j).name != "tuowei(Clone)" && gbcon.list_body_gb[i].transform.GetChild(j).name != "effectx8" && gbcon.list_body_gb[i].transform.GetChild(j).name != "effectx7" && gbcon.list_body_gb[i].transform.GetChild(j).name != "effectx6")
					{
						UnityEngine.Object.Destroy(child);
					}
				}
			}
		}
		// MaxStart 0 adds nothing, 1 to 7 each use their own prefab, and any other value uses the
		// default. Each effect sits 0.2 units above its segment's origin in local space.
		switch (gbcon.MaxStart)
		{
		case 0:
			break;
		case 1:
		{
			for (int i = 0; i < gbcon.list_body_gb.Count; i++)
			{
				GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/UI_Light_04_Loop/UI_Light_04_Loop") as GameObject, transform.position, Quaternion.identity);
				effect.transform.SetParent(gbcon.list_body_gb[i].transform);
				effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
			}
			break;
		}
		case 2:
		{
			for (int i = 0; i < gbcon.list_body_gb.Count; i++)
			{
				GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/guangmang/guangmang") as GameObject, transform.position, Quaternion.identity);
				effect.transform.SetParent(gbcon.list_body_gb[i].transform);
				effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
			}
			break;
		}
		case 3:
		{
			for (int i = 0; i < gbcon.list_body_gb.Count; i++)
			{
				GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/fengche/fengche") as GameObject, transform.position, Quaternion.identity);
				effect.transform.SetParent(gbcon.list_body_gb[i].transform);
				effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
			}
			break;
		}
		case 4:
		{
			for (int i = 0; i < gbcon.list_body_gb.Count; i++)
			{
				GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/xingxing/xingxing") as GameObject, transform.position, Quaternion.identity);
				effect.transform.SetParent(gbcon.list_body_gb[i].transform);
				effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
			}
			break;
		}
		case 5:
		{
			for (int i = 0; i < gbcon.list_body_gb.Count; i++)
			{
				GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/huoquan/huoquan") as GameObject, transform.position, Quaternion.identity);
				effect.transform.SetParent(gbcon.list_body_gb[i].transform);
				effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
			}
			break;
		}
		case 6:
		{
			for (int i = 0; i < gbcon.list_body_gb.Count; i++)
			{
				GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/xuanzhuanlanse/xuanzhuanlanse") as GameObject, transform.position, Quaternion.identity);
				effect.transform.SetParent(gbcon.list_body_gb[i].transform);
				effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
			}
			break;
		}
		case 7:
		{
			for (int i = 0; i < gbcon.list_body_gb.Count; i++)
			{
				GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/xuanzhuanhua/xuanzhuanhua") as GameObject, transform.position, Quaternion.identity);
				effect.transform.SetParent(gbcon.list_body_gb[i].transform);
				effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
			}
			break;
		}
		default:
		{
			for (int i = 0; i < gbcon.list_body_gb.Count; i++)
			{
				GameObject effect = UnityEngine.Object.Instantiate(Resources.Load("Effects/mofa/mofa") as GameObject, transform.position, Quaternion.identity);
				effect.transform.SetParent(gbcon.list_body_gb[i].transform);
				effect.transform.localPosition = new Vector3(0f, 0.2f, 0f);
			}
			break;
		}
		}
	}

	/// <summary>
	/// Increments the saved progress in achievement slot count, mirrors it in gbcon.SynthesisTimes
	/// and saves the player data at once.
	/// </summary>
	private void AchievementSynthesisTimes(int count)
	{
		gbcon.SynthesisTimes = mUser.player.mAchivList[count].progress;
		gbcon.SynthesisTimes++;
		mUser.player.mAchivList[count].progress = gbcon.SynthesisTimes;
		BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
	}

	/// <summary>
	/// Keeps the highest score_int_move seen in achievement slot count, and saves only when the
	/// current target beats the stored value.
	/// </summary>
	private void AchievementScore(int count)
	{
		gbcon.achievementScore = mUser.player.mAchivList[count].progress;
		if (score_int_move > gbcon.achievementScore)
		{
			mUser.player.mAchivList[count].progress = score_int_move;
			BinarySerializer.SerializeMethod(string.Format(BinarySerializer.filePath1, mUser.version), mUser.player);
		}
	}
}
