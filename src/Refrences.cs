/*
 * Collects the children of five parent transforms into waypoint arrays on Awake and holds the
 * per-level area table that quest mode reads. Each frame, when VR is enabled, the headset back
 * button loads MenuScene and sets the game state to MAINMENU.
 */
using UnityEngine;

public class Refrences : MonoBehaviour
{
	private void Awake()
	{
		this.Player = GameObject.FindGameObjectWithTag("Player");
		// Each array keeps its parent's child order, so entry i is child i. All five parents must
		// be assigned, or Awake stops with an exception.
		this.RunningPoints = new GameObject[this.RunningPointsParent.childCount];
		for (int i = 0; i < this.RunningPointsParent.childCount; i++)
		{
			this.RunningPoints[i] = this.RunningPointsParent.GetChild(i).gameObject;
		}
		// Awake rebuilds these public arrays, so whatever the inspector held for them is replaced.
		this.RunningPoints1 = new GameObject[this.RunningPointsParent1.childCount];
		for (int i = 0; i < this.RunningPointsParent1.childCount; i++)
		{
			this.RunningPoints1[i] = this.RunningPointsParent1.GetChild(i).gameObject;
		}
		// The animal sets feed quest-mode areas 3 and 4; the two human sets feed areas 1 and 2 and
		// StartSwimming's path choice.
		this.AnimalRunningPoints = new GameObject[this.AnimalRunningPointsParent.childCount];
		for (int i = 0; i < this.AnimalRunningPointsParent.childCount; i++)
		{
			this.AnimalRunningPoints[i] = this.AnimalRunningPointsParent.GetChild(i).gameObject;
		}
		this.AnimalRunningPoints1 = new GameObject[this.AnimalRunningPointsParent1.childCount];
		for (int i = 0; i < this.AnimalRunningPointsParent1.childCount; i++)
		{
			this.AnimalRunningPoints1[i] = this.AnimalRunningPointsParent1.GetChild(i).gameObject;
		}
		this.JetSkiMovePoints = new GameObject[this.JetSkiMovePointsParent.childCount];
		for (int i = 0; i < this.JetSkiMovePointsParent.childCount; i++)
		{
			this.JetSkiMovePoints[i] = this.JetSkiMovePointsParent.GetChild(i).gameObject;
		}
	}

	private void Update()
	{
		if (SingeltonBase<GameManager>.Instance.isVREnabled && GvrViewer.Instance.BackButtonPressed)
		{
			Application.LoadLevel("MenuScene");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.MAINMENU);
		}
	}

	private GameObject Player;

	public Transform RunningPointsParent;

	public Transform AnimalRunningPointsParent;

	public Transform JetSkiMovePointsParent;

	public Transform RunningPointsParent1;

	public Transform AnimalRunningPointsParent1;

	public GameObject[] RunningPoints;

	public GameObject[] AnimalRunningPoints;

	public GameObject[] AnimalRunningPoints1;

	public GameObject[] RunningPoints1;

	public GameObject[] JetSkiMovePoints;

	/// <summary>
	/// Indexed by UserPrefs.currentLevel; QuestModeManager reads each entry as an area number from
	/// 1 to 4.
	/// </summary>
	public int[] AreaIndexforQuestMode;
}
