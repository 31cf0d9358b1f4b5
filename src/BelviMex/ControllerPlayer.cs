/*
 * Drives the player's Animator and resolves its trigger collisions with items, enemies and the
 * goal gate. Start caches the ControllerGame and ControllerSound components from
 * inspector-assigned objects and stores the Animator in a static field, so the animation methods
 * work only after Start has run. OnTriggerEnter branches on the collider's tag. Item pickups play
 * a sound and then change ControllerGame state: score, timers, or the static BasicGravity,
 * BasicMove and BasicFactor modifiers. Enemy hits are absorbed by an active ItemEffect[3] object,
 * or else apply penalties and set flag_miss. The goal gate disables the event system and calls
 * ScoreCale.
 */
using UnityEngine;

namespace BelviMex
{
	public class ControllerPlayer : MonoBehaviour 
	{
		// オブジェクトをIspectorから取得する
		public GameObject MainUI;
		public GameObject SoundOBJ;

		// スクリプト取得
		private ControllerGame class_game;
		private ControllerSound ClassSound;

		// animator
		public static Animator animator;

		// Use this for initialization
		void Start () 
		{
			class_game = MainUI.GetComponent<ControllerGame>();
			ClassSound = SoundOBJ.GetComponent<ControllerSound>();

			// animator
			animator = GetComponent<Animator>();

		}

		// Update is called once per frame
		void Update () 
		{

		}

		// 采鶩餬淨ｂ稙
		public void RabbitAnimation(float x ,float z)
		{
			// The caller supplies both velocity components, which are passed unchanged to the
			// VelocityX and VelocityZ float parameters.
			animator.SetFloat ("VelocityX", x);
			animator.SetFloat ("VelocityZ", z);
		}
		// 采鶩鶇飜
		public void WindAnimation()
		{
			// Reads the "Fade" bool on the Animator of child index 5 and sets it only while it is
			// false, so later calls do nothing once it is set; nothing in this class resets it.
			if(animator.transform.GetChild (5).GetComponent<Animator>().GetBool ("Fade") == false)
			{
				animator.transform.GetChild (5).GetComponent<Animator>().SetBool ("Fade",true);
			}
		}
		// 采鶩魚弖
		public void RoleAnimetion()
		{
			// The int overload of Random.Range excludes its upper bound, so the result is 0 or 1,
			// giving roughly even odds between the Frontflip and Backflip triggers.
			int random = Random.Range (0, 2);

			//　斤篩滲
			if(random == 0)
			{
				animator.SetTrigger ("Frontflip");
			}
			// 夸篩滲
			else
			{
				animator.SetTrigger ("Backflip");
			}
		}
		// 采鶩稙撃魚弖
		public void ThunderAnimetion()
		{
			animator.SetTrigger ("DmgThunder");
		}
		// 采鶩飛
		public void SpinAnimetionOn()
		{
			// Same 0-or-1 draw as RoleAnimetion: each call sets exactly one of SpinLeft or
			// SpinRight.
			int left_or_right = Random.Range (0, 2);

			//　篩滲
			if(left_or_right == 0)
			{
				animator.SetBool ("SpinLeft",true);
			}
			// 窺篩滲
			else
			{
				animator.SetBool ("SpinRight",true);
			}
		}
		// 采鶩阪
		public void SpinAnimetionOff()
		{
			// 篩滲
			if(animator.GetBool("SpinLeft") == true)
			{
				// Clears SpinLeft if it is set, otherwise SpinRight. If two On calls set both, one
				// Off call clears only SpinLeft and a second call clears SpinRight.
				animator.SetBool ("SpinLeft",false);
			}
			// 窺篩滲
			else if(animator.GetBool("SpinRight") == true)
			{
				animator.SetBool ("SpinRight",false);
			}
		}

		// Rabbitに当たったオブジェクトの当たり判定
		void OnTriggerEnter(Collider hit)
		{
			// Rabbitに当たったオブジェクトにより得られるイベントが違う

			//　勣吽
			if(hit.CompareTag("ItemCarrot"))
			{
				// ユニティちゃんの得点操作
				ClassSound.Item();

				// Child 6 is switched off here and back on a few lines later in the same call,
				// which runs its OnDisable and OnEnable handlers. The carrot, gold carrot,
				// balloon, cloak and star branches do this; the rabbit branch does not.
				transform.GetChild(6).gameObject.SetActive(false);

				// The gain is the item score times BasicFactor, truncated to int. For example, 100
				// × 1.5 adds 150, and 10 × 0.75 adds 7. BasicFactor is changed by the rabbit
				// pickup.
				class_game.GameScore.score += (int)((class_game.ItemStatus[ControllerGame.CARROT].score) * ControllerGame.BasicFactor);
				class_game.Score_write();

				RoleAnimetion();

				transform.GetChild(6).gameObject.SetActive(true);

				// 当たったアイテムを非表示にする
				hit.gameObject.SetActive(false);
			}
			// 竃編勣吽
			if(hit.CompareTag("ItemCarrotGold"))
			{
				// ユニティちゃんの得点操作
				ClassSound.Item();

				transform.GetChild(6).gameObject.SetActive(false);

				class_game.GameScore.score += (int)(class_game.ItemStatus[ControllerGame.CARROTGOLD].score * ControllerGame.BasicFactor);
				class_game.Score_write();

				RoleAnimetion();
				transform.GetChild(6).gameObject.SetActive(true);

				// 当たったアイテムを非表示にする
				hit.gameObject.SetActive(false);
			}
			// 猟牢
			if(hit.CompareTag("ItemBalloon"))
			{
				// ユニティちゃんの状態操作
				ClassSound.Item();

				transform.GetChild(6).gameObject.SetActive(false);

				// Assigns rather than adds the duration, so a second balloon restarts the timer
				// instead of stacking it.
				class_game.TimeStatus.balloon = class_game.ItemStatus[ControllerGame.BALLOON].time;

				// 般泣の醸達盾擦
				ControllerGame.BasicGravity = class_game.ItemStatus[ControllerGame.BALLOON].gravity;
				class_game.ItemEffect[0].ITEM.SetActive(true);

				// 采鶩魚弖
				RoleAnimetion();

				transform.GetChild(6).gameObject.SetActive(true);

				// 当たったアイテムを非表示にする
				hit.gameObject.SetActive(false);
			}
			// 態喘
			if(hit.CompareTag("ItemCloak"))
			{
				ClassSound.Item();

				transform.GetChild(6).gameObject.SetActive(false);

				// ユニティちゃんの状態操作
				class_game.TimeStatus.cloak = class_game.ItemStatus[ControllerGame.CLOAK].time;

				// 般泣の醸達盾擦
				ControllerGame.BasicMove = class_game.ItemStatus[ControllerGame.CLOAK].move;
				class_game.ItemEffect[1].ITEM.SetActive(true);

				RoleAnimetion();

				transform.GetChild(6).gameObject.SetActive(true);

				// 当たったアイテムを非表示にする
				hit.gameObject.SetActive(false);
			}
			// 噐
			if(hit.CompareTag("ItemStar"))
			{
				ClassSound.Item();

				transform.GetChild(6).gameObject.SetActive(false);

				// ユニティちゃんの状態操作
				class_game.ItemEffect[3].ITEM.SetActive (true);

				RoleAnimetion();

				transform.GetChild(6).gameObject.SetActive(true);

				// 当たったオブジェクトを非表示にする
				hit.gameObject.SetActive(false);
			}
			// 関屈
			if(hit.CompareTag("EnemyCloudThunder"))
			{
				// An active ItemEffect[3] object (switched on by the star pickup) absorbs the hit:
				// it plays the shield sound and consumes the effect, with no penalty. The cloud is
				// hidden in both cases.
				if (class_game.ItemEffect [3].ITEM.activeSelf == false) 
				{	
					ClassSound.Cloud ();

					class_game.TimeStatus.cloudthunder = class_game.ItemStatus[ControllerGame.CLOUDTHUNDER].time;

					// 關屈⇡誠壓
					ControllerGame.BasicMove = class_game.ItemStatus[ControllerGame.CLOUDTHUNDER].move;
					class_game.ItemEffect[2].ITEM.SetActive(true);

					class_game.SystemCtrl.flag_miss = true;

				}
				else 
				{
					ClassSound.Shield ();

					class_game.ItemEffect [3].ITEM.SetActive (false);
				}

				hit.gameObject.SetActive (false);
			}
			// 厚揖
			if(hit.CompareTag("EnemyCrow"))
			{
				if (class_game.ItemEffect [3].ITEM.activeSelf == false) 
				{
					ClassSound.Crow ();

					SpinAnimetionOn ();

					// 厚揖⇡誠壓
					ControllerGame.BasicGravity = class_game.ItemStatus[ControllerGame.CROW].gravity;
					ControllerGame.BasicMove = class_game.ItemStatus[ControllerGame.CROW].move;

					// 厚揖宙矢
					class_game.PlayerStatus.flag = true;

					class_game.SystemCtrl.flag_miss = true;

					// 極擄の圭崔から室當にいるかを固協
					Vector3 EN_pos = hit.gameObject.transform.position;
					// Compares the crow's x with the player's x. With the player at x = 3 and the
					// crow to its left, moveC = 10 − 3 = 7. With the crow to its right, moveC =
					// −10 − 3 = −13. So moveC is the offset to x = ±10 on the side away from the
					// crow.
					if (EN_pos.x < transform.position.x)
					{
						// 厚揖姿子彭撹孔
						transform.GetChild (2).gameObject.transform.localPosition = new Vector3 (-1.5f, 0, 0);
						transform.GetChild (2).gameObject.transform.localRotation = Quaternion.Euler (-89.98f, -90f, 0.0f);

						class_game.PlayerStatus.moveC = 10f - transform.position.x;
					} 
					else
					{
						// 厚揖姿子彭撹孔
						transform.GetChild (2).gameObject.transform.localPosition = new Vector3 (1.5f, 0, 0);
						transform.GetChild (2).gameObject.transform.localRotation = Quaternion.Euler (-89.98f, 90f, 0.0f);

						class_game.PlayerStatus.moveC = -10f - transform.position.x;
					}
				} 
				else 
				{
					ClassSound.Shield ();

					class_game.ItemEffect [3].ITEM.SetActive (false);
				}
					
				hit.gameObject.SetActive (false);
			}
			// 弌寂
			if(hit.CompareTag("ItemRabbit"))
			{
				ClassSound.Item();
				// The rabbit pickup sets the timer and replaces BasicFactor, which scales every
				// later carrot score.
				class_game.TimeStatus.rabbit = class_game.ItemStatus[ControllerGame.RABBIT].time;
				ControllerGame.BasicFactor = class_game.ItemStatus [ControllerGame.RABBIT].factor;
				class_game.ItemEffect[4].ITEM.SetActive (true);

				RoleAnimetion();

				hit.gameObject.SetActive (false);
			}
			// ゴール
			if(hit.CompareTag("GoalGate"))
			{
				// The gate sound plays when either |X| or |Z| is at most 2, but ScoreCale runs on
				// every gate hit. A collider has one tag, so at most one branch of this method
				// matches.
				if(Mathf.Abs(class_game.PlayerStatus.X) <= 2 || Mathf.Abs(class_game.PlayerStatus.Z) <= 2)
				{
					ClassSound.Gate();
				}

				class_game.eventsystem.SetActive (false);

				class_game.ScoreCale ();
			}
		}
	}
}
