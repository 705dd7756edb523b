// Stand-in for PathologicalGames' PoolManager: pools of reusable instances, by name. The level's
// host registers the "Game" pool, as a scene would hold it.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
	public static class PoolManager {
		public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour {
		List<Transform> despawned = new List<Transform>();

		//	a despawned instance of the prefab again, else a new one from its (blank) art
		public Transform Spawn(string prefabName) {
			Transform instance = despawned.Find(t => t != null && t.gameObject.name == prefabName);
			if (instance != null) {
				despawned.Remove(instance);
			} else {
				GameObject made = (GameObject)Instantiate(Resources.Load(prefabName), Vector3.zero, Quaternion.identity);
				made.name = prefabName;
				instance = made.transform;
			}
			instance.gameObject.SetActive(true);
			return instance;
		}
		public Transform Spawn(string prefabName, Vector3 position, Quaternion rotation) {
			Transform instance = Spawn(prefabName);
			instance.position = position;
			return instance;
		}
		public void Despawn(Transform instance) {
			instance.gameObject.SetActive(false);
			despawned.Add(instance);
		}
	}
}
