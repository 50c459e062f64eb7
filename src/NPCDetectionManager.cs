/*
 * Handles a biter catching prey that stays inside this trigger; the biter is the player, or a
 * rival when isCompetitor is set. A catch of an Enemy or Animal disables the prey's colliders,
 * agent and physics, plays sounds and the bite animation, and blocks further catches for 3.2
 * seconds through isCollided. After 0.32 seconds a coroutine schedules the prey's destruction and
 * attaches it to a jaw or grab anchor. It then updates health, the mission and prey counts or the
 * rival scores, depending on level type and game mode, and untags the prey.
 */
using System;
using System.Collections;
using UnityEngine;

public class NPCDetectionManager : MonoBehaviour
{
	private void Start()
	{
		this.KillIt = false;
		this.GetReference();
	}

	/// <summary>
	/// In a scene with a MainMenuAssignTarget the Manager and Hud lookups are skipped, leaving
	/// _competitorSystem and _eventHandler null, which is why several later uses test them first.
	/// </summary>
	private void GetReference()
	{
		if (UnityEngine.Object.FindObjectOfType<MainMenuAssignTarget>())
		{
			return;
		}
		this.mananger = GameObject.FindWithTag("Manager");
		this._competitorSystem = this.mananger.GetComponent<CompetitionSystem>();
		this._eventHandler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
	}

	private void OnTriggerEnter(Collider collide)
	{
	}

	private void OnTriggerStay(Collider collide)
	{
		// OnTriggerStay fires on every physics step while the prey overlaps, so isCollided is what
		// limits this to one catch per 3.2-second window.
		if (collide.tag == "Enemy" && !this.isCollided)
		{
			// WanderingAI reads isGrabbed and stops choosing new destinations once it is set.
			collide.GetComponent<NPCDestroyController>().isGrabbed = true;
			SingeltonBase<SoundManager>.Instance.stopRunSound();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.SCREAMSOUND);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.GRABEATSOUND);
			this.isCollided = true;
			// The 3.2-second reset is longer than the 0.32-second wait before the prey is
			// attached, so a second catch cannot start in the middle of a grab.
			base.Invoke("setIsCollided", 3.2f);
			base.transform.parent.GetComponent<Animator>().SetBool("Bite", true);
			if (this.isCompetitor)
			{
				base.transform.parent.GetComponent<Competitor>().BiteAndEat();
			}
			// Turning off every collider on the prey keeps it from touching this or any other
			// trigger again.
			Collider[] colliders = collide.GetComponents<Collider>();
			for (int i = 0; i < colliders.Length; i++)
			{
				colliders[i].enabled = false;
			}
			if (collide.GetComponent<NavMeshAgent>())
			{
				collide.GetComponent<NavMeshAgent>().enabled = false;
			}
			if (collide.GetComponent<Animator>())
			{
				collide.GetComponent<Animator>().SetBool("Death", true);
			}
			// Sets GrabFactor now, because MakeJawsChild reads it 0.32 seconds later to decide
			// where the prey goes.
			this.GrabAnimationSelection(collide);
			// Prey whose name contains Jet or Boat gets no blood effect; all other prey gets a
			// BloodSplat parented at its origin.
			if (!collide.gameObject.name.Contains("Jet") && !collide.gameObject.name.Contains("Boat"))
			{
				GameObject bloodSplat = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Effects/BloodSplat"), collide.transform.position, Quaternion.identity);
				bloodSplat.transform.parent = collide.gameObject.transform;
				bloodSplat.transform.localPosition = Vector3.zero;
			}
			// Kinematic so physics stops moving the prey once it hangs from a jaw or anchor.
			collide.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			base.StartCoroutine(this.wait(collide));
		}
		// The Animal branch repeats the Enemy steps without the scream or the grab-animation
		// choice. For a rival it also destroys the prey after 4 seconds, on top of the 2.5-second
		// destroy from DestroyNPC.
		if (collide.tag == "Animal" && !this.isCollided)
		{
			collide.GetComponent<NPCDestroyController>().isGrabbed = true;
			SingeltonBase<SoundManager>.Instance.stopRunSound();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.GRABEATSOUND);
			this.isCollided = true;
			base.Invoke("setIsCollided", 3.2f);
			Collider[] colliders = collide.GetComponents<Collider>();
			for (int i = 0; i < colliders.Length; i++)
			{
				colliders[i].enabled = false;
			}
			if (collide.GetComponent<NavMeshAgent>())
			{
				collide.GetComponent<NavMeshAgent>().enabled = false;
			}
			if (collide.GetComponent<Animator>())
			{
				collide.GetComponent<Animator>().SetBool("Death", true);
			}
			GameObject bloodSplat = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Effects/BloodSplat"), collide.transform.position, Quaternion.identity);
			bloodSplat.transform.parent = collide.gameObject.transform;
			bloodSplat.transform.localPosition = Vector3.zero;
			base.transform.parent.GetComponent<Animator>().SetBool("Bite", true);
			if (this.isCompetitor)
			{
				base.transform.parent.GetComponent<Competitor>().BiteAndEat();
				UnityEngine.Object.Destroy(collide.gameObject, 4f);
			}
			collide.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			base.StartCoroutine(this.wait(collide));
		}
	}

	/// <summary>
	/// Destroy with a delay only schedules the removal, so MakeJawsChild still works on a live
	/// object; the prey goes about 2.82 seconds after the catch (0.32 + 2.5).
	/// </summary>
	private IEnumerator wait(Collider collide)
	{
		yield return new WaitForSeconds(0.32f);
		this.DestroyNPC(collide);
		this.MakeJawsChild(collide);
		yield break;
	}

	private void MakeJawsChild(Collider collide)
	{
		// GrabFactor 1 means the prey is carried in the jaw. The player's enemies with GrabFactor 0
		// go to the grab-animation anchor instead, and are not turned; a rival's stay where bitten.
		if (collide.CompareTag("Animal") || (collide.CompareTag("Enemy") && collide.GetComponent<Animator>().GetFloat("GrabFactor") == 1f))
		{
			if (!this.isCompetitor)
			{
				collide.gameObject.transform.parent = GameObject.FindGameObjectWithTag("Player").GetComponent<Player1>().jaw.transform;
			}
			else
			{
				collide.gameObject.transform.parent = base.transform.parent.GetComponent<Competitor>().jaw.transform;
			}
			if (!this.isCompetitor)
			{
				collide.transform.localPosition = new Vector3(0f, 0f, 0f);
			}
			else
			{
				collide.transform.localPosition = new Vector3(0f, 0.5f, 0f);
			}
		}
		else if (!this.isCompetitor && collide.CompareTag("Enemy") && collide.GetComponent<Animator>().GetFloat("GrabFactor") == 0f)
		{
			collide.gameObject.transform.parent = GameObject.Find("NPCPositionOnGrabAnimation").transform;
			collide.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		// The health bar refreshes on every catch, whether the player or a rival made it.
		if (GameObject.FindGameObjectWithTag("Hud"))
		{
			GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler>().updateHealthBar();
		}
		// Prey counts only when it matches the level type: Enemy in HUMAN_KILLING, Animal in
		// ANIMAL_KILLING. For the player, MASSACRE counts kills upward, while CAREER and MaxKill
		// count the remaining target down, and MaxKill also scores the biter.
		if (Constants.currentLevelType.Equals(Constants.LevelType.HUMAN_KILLING) && collide.tag.Equals("Enemy"))
		{
			if (!this.isCompetitor)
			{
				if (Variables._gameMode.Equals(GameManager.GameMode.MASSACRE))
				{
					Variables.currentMissionCount++;
				}
				else if (Variables._gameMode.Equals(GameManager.GameMode.CAREER))
				{
					Variables.currentMissionCount--;
				}
				else if (Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
				{
					if (this._competitorSystem)
					{
						this._competitorSystem.AddScoreTo(base.transform.parent.gameObject);
					}
					Variables.currentMissionCount--;
				}
				if (this._eventHandler)
				{
					this._eventHandler.setPreyCount();
				}
				// Carried human prey is straightened relative to the jaw; prey on the anchor keeps
				// its rotation.
				if (collide.GetComponent<Animator>().GetFloat("GrabFactor") == 1f)
				{
					collide.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				}
			}
			else if (Variables._gameMode.Equals(GameManager.GameMode.MaxKill) && this._competitorSystem)
			{
				// A rival's catch only adds to its own MaxKill score and leaves the mission and
				// prey counts alone.
				this._competitorSystem.AddScoreTo(base.transform.parent.gameObject);
			}
		}
		if (Constants.currentLevelType.Equals(Constants.LevelType.ANIMAL_KILLING) && collide.tag.Equals("Animal"))
		{
			if (!this.isCompetitor)
			{
				if (Variables._gameMode.Equals(GameManager.GameMode.MASSACRE))
				{
					Variables.currentMissionCount++;
				}
				else if (Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
				{
					this._competitorSystem.AddScoreTo(base.transform.parent.gameObject);
					Variables.currentMissionCount--;
				}
				else if (Variables._gameMode.Equals(GameManager.GameMode.CAREER))
				{
					Variables.currentMissionCount--;
				}
				this._eventHandler.setPreyCount();
				// Animal prey is turned 90 degrees about its local y axis and keeps its z tilt.
				collide.transform.localRotation = Quaternion.Euler(0f, 90f, collide.transform.localEulerAngles.z);
			}
			else if (Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
			{
				this._competitorSystem.AddScoreTo(base.transform.parent.gameObject);
			}
		}
		// Once untagged, the prey matches neither the Enemy nor the Animal checks, so no detection
		// sphere catches or counts it again.
		collide.gameObject.tag = "Untagged";
	}

	private void setIsCollided()
	{
		this.isCollided = false;
	}

	/// <summary>
	/// The grab animation is chosen always in MASSACRE, and in CAREER only while
	/// currentMissionCount is above 1. In any other case GrabFactor keeps the value the Animator
	/// already held.
	/// </summary>
	private void GrabAnimationSelection(Collider collide)
	{
		if (Variables._gameMode.Equals(GameManager.GameMode.MASSACRE))
		{
			this.SelctAnimation(collide);
			return;
		}
		if (Variables._gameMode.Equals(GameManager.GameMode.CAREER) && Variables.currentMissionCount > 1)
		{
			this.SelctAnimation(collide);
		}
	}

	/// <summary>
	/// Objects whose name contains one of the listed parts, and every rival catch, always get
	/// GrabFactor 1. Others get a coin flip, because Random.Range on ints returns 0 or 1 and never
	/// 2.
	/// </summary>
	private void SelctAnimation(Collider collide)
	{
		if (collide.gameObject.name.Contains("ShoutingMan") || collide.gameObject.name.Contains("Hunter") || collide.gameObject.name.Contains("jets_ski_for_bull_AI") || collide.gameObject.name.Contains("male_swimmer_") || this.isCompetitor)
		{
			collide.GetComponent<Animator>().SetFloat("GrabFactor", 1f);
			return;
		}
		collide.GetComponent<Animator>().SetFloat("GrabFactor", UnityEngine.Random.Range(0, 2));
	}

	private void DestroyNPC(Collider collide)
	{
		UnityEngine.Object.Destroy(collide.gameObject, 2.5f);
	}

	[ShowOnly]
	public bool KillIt;

	[ShowOnly]
	public bool isCollided;

	/// <summary>
	/// When set, the parent must carry a Competitor that has a jaw; its catches go to the rival's
	/// score.
	/// </summary>
	public bool isCompetitor;

	private GameObject mananger;

	private EventHandler _eventHandler;

	/// <summary>
	/// Found on the object tagged Manager; stays null in scenes where GetReference returns early.
	/// </summary>
	private CompetitionSystem _competitorSystem;
}
