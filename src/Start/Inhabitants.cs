using UnityEngine;

/// <summary>
/// The people, animals, rivals and props of the islands, placed in the groups that the
/// gameplay scene holds for them (NPCManager, CompetitionSystem, PlayerSpawnManager).
/// </summary>
public static class Inhabitants
{
	public static void Build(GameObject manager)
	{
	}
}
