/*
 * Spawns a tutorial boss prefab chosen by a string id, always at world position (0, 2) with no
 * rotation and no parent; ids that match no case do nothing.
 */
using UnityEngine;

public class SpawnBossTutorial : MonoBehaviour {

	[SerializeField]
	private GameObject boss1, boss2,  boss4, boss5,boss6;

	public void Spawn (string id)
	{
		switch (id) {
		case "boss1":
			Boss1Manager _boss1 = Instantiate ((Object)boss1, new Vector2 (0, 2f), Quaternion.identity) as Boss1Manager;
			break;		
		case "boss2":
			Boss2Manager _boss2 = Instantiate ((Object)boss2, new Vector2 (0, 2f), Quaternion.identity) as Boss2Manager;
			break;
		// The "boss3" id is accepted but spawns nothing, since there is no boss3 prefab field.
		case "boss3":
			break;
		case "boss4":
			Boss4Manager _boss4 = Instantiate ((Object)boss4, new Vector2 (0, 2f), Quaternion.identity) as Boss4Manager;
			break;
		case "boss5":
			Boss5Manager _boss5 = Instantiate ((Object)boss5, new Vector2 (0, 2f), Quaternion.identity) as Boss5Manager;
			break;			

		case "boss6":
			Boss6Manager _boss6 = Instantiate ((Object)boss6, new Vector2 (0, 2f), Quaternion.identity) as Boss6Manager;
			break;
		
		}
	}
}
