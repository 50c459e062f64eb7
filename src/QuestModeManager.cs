/*
 * In MaxKill mode, spawns one random NPC at a random point chosen by the current level's area. The
 * area number from Refrences.AreaIndexforQuestMode picks humans or animals and one of the four
 * point sets Refrences collected. In any other mode the method returns at once.
 */
using System;
using UnityEngine;

public class QuestModeManager : MonoBehaviour
{
	private void Start()
	{
		this._references = base.GetComponent<Refrences>();
	}

	public void SpawnEnemy()
	{
		if (!Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
		{
			return;
		}
		// Areas 1 and 2 use the human prefabs, and 3 and 4 the animal prefabs, each with its own
		// point set. For example, if AreaIndexforQuestMode[UserPrefs.currentLevel] is 3, an animal
		// spawns at one of AnimalRunningPoints. Any other value keeps the arrays from the previous
		// call.
		switch (this._references.AreaIndexforQuestMode[UserPrefs.currentLevel])
		{
		case 1:
			this.allNPC = this.humans;
			this.spawningPointsAndMovementPoints = this._references.RunningPoints;
			break;
		case 2:
			this.allNPC = this.humans;
			this.spawningPointsAndMovementPoints = this._references.RunningPoints1;
			break;
		case 3:
			this.allNPC = this.animals;
			this.spawningPointsAndMovementPoints = this._references.AnimalRunningPoints;
			break;
		case 4:
			this.allNPC = this.animals;
			this.spawningPointsAndMovementPoints = this._references.AnimalRunningPoints1;
			break;
		}
		// Random.Range on ints excludes its upper bound, so the indexes run from 0 to Length - 1.
		// An empty array gives 0 and the lookup fails.
		this.npcIndex = UnityEngine.Random.Range(0, this.allNPC.Length);
		this.spawnPointIndex = UnityEngine.Random.Range(0, this.spawningPointsAndMovementPoints.Length);
		UnityEngine.Object.Instantiate(this.allNPC[this.npcIndex], this.spawningPointsAndMovementPoints[this.spawnPointIndex].transform.position, this.spawningPointsAndMovementPoints[this.spawnPointIndex].transform.rotation);
	}

	public GameObject[] humans;

	public GameObject[] animals;

	private GameObject[] allNPC;

	private GameObject[] spawningPointsAndMovementPoints;

	private int npcIndex;

	private int spawnPointIndex;

	private Refrences _references;
}
