/*
 * Spawns tutorial monsters by string id as children of this object, at its position. Each clone
 * gets Init(1) and then one of five serialized waypoint arrays, picked at random, as its movement
 * path. The "mon8" prefab goes through its own method because it uses Monster8Manager and
 * Monster8Move instead of MonsterManager and MonsterMove.
 */
using UnityEngine;

public class SpawnMonsterTutorial : MonoBehaviour {


	[SerializeField]
	private Vector3[] arrPost1, arrPost2, arrPost3, arrPost4, arrPost5;
	[SerializeField]
	private GameObject mon1, mon2, mon3,  mon4, mon5, mon6,  mon7, mon8;

	public void Spawn (string id)
	{
		
		switch (id) {
		case "mon1":
			
			SpawnMonster (mon1);
			break;
		case "mon2":

			SpawnMonster (mon2);

			break;
		case "mon3":

			SpawnMonster (mon3);
			break;

			case "mon4":

			SpawnMonster (mon4);
			break;
		case "mon5":

			SpawnMonster (mon5);
			break;
		case "mon6":

			SpawnMonster (mon6);
			break;
		case "mon7":

			SpawnMonster (mon7);
			break;
			
		case "mon8":
			
			SpawnMonster8 (mon8);
			break;
		}
	}

	private void SpawnMonster(GameObject mons)
	{
		GameObject _mons = Instantiate (mons, transform.position, Quaternion.identity) as GameObject;
		// Parenting to the spawner makes each clone follow its transform and be destroyed along
		// with it.
		_mons.transform.SetParent (transform);
		_mons.GetComponent<MonsterManager> ().Init (1);
		// Integer Random.Range excludes its upper bound, so value runs 1 to 5 and every case below
		// assigns a path.
		int value = Random.Range (1, 6);
		switch (value) {
		case 1:
			_mons.GetComponent<MonsterMove> ().SetArrayMove (arrPost1);
			break;
		case 2:
			_mons.GetComponent<MonsterMove> ().SetArrayMove (arrPost2);
			break;
		
		case 3:
			_mons.GetComponent<MonsterMove> ().SetArrayMove (arrPost3);

			break;
		case 4:
			_mons.GetComponent<MonsterMove> ().SetArrayMove (arrPost4);
			break;

		case 5:
			_mons.GetComponent<MonsterMove> ().SetArrayMove (arrPost5);
			break;
		}
	}


	/// <summary>
	/// Mirrors SpawnMonster step for step; drawing the random value before instantiating does not
	/// change which paths can be chosen.
	/// </summary>
	private void SpawnMonster8(GameObject mons)
	{

		int value = Random.Range (1, 6);
		GameObject _mons = Instantiate (mons, transform.position, Quaternion.identity) as GameObject;
		_mons.transform.SetParent (transform);
		_mons.GetComponent<Monster8Manager>().Init(1);
		switch (value) {
		case 1:
			_mons.GetComponent<Monster8Move> ().SetArrayMove (arrPost1);
			break;
		case 2:
			_mons.GetComponent<Monster8Move> ().SetArrayMove (arrPost2);
			break;

		case 3:
			_mons.GetComponent<Monster8Move> ().SetArrayMove (arrPost3);

			break;
		case 4:
			_mons.GetComponent<Monster8Move> ().SetArrayMove (arrPost4);
			break;

		case 5:
			_mons.GetComponent<Monster8Move> ().SetArrayMove (arrPost5);
			break;
		}
	}
}
