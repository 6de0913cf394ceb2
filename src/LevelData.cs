using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level scene's own data: its player and the enemies LevelManager spawns at start.
/// </summary>
public class LevelData : MonoBehaviour {
	public GameObject obj_player;
	public List<AISpawnData> _AISpawns = new List<AISpawnData>();
}
