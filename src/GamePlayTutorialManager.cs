/*
 * Runs the tutorial spawn timeline and maps the pause events to Time.timeScale 0 and 1. Start
 * posts Create_New_Trial and enables spawning. Update then adds up elapsed time; each time that
 * total reaches 2*index + 0.1 seconds, it increments index and spawns a random monster from every
 * spawner, adding boss6 when index reaches 20.
 */
using UnityEngine;
using System.Collections.Generic;
using ObServerDispatcher;

public class GamePlayTutorialManager : MonoBehaviour {
	
	public static GamePlayTutorialManager This;
	
	public bool isDoneTutorial;
	
	private float SumTime;
	
	// Lưu danh sách sóng waves trong Tutorial.
	
	public List<TutorialPlay> List_Wave;
	
	[SerializeField]
	private SpawnMonsterTutorial[] SpawnMonster;
	
	[SerializeField]
	private SpawnBossTutorial SpawnBoss;
	
	private int index;
	
	
	
	void Awake () {
		if (This == null) {
			This = this;
		}
		else {
			Destroy(this);
		}
		this.RegisterListener(EventID.Game_Set_Pause, (sender, param) => { Time.timeScale = 0 ;});
		this.RegisterListener(EventID.Game_Remove_Pause, (sender, param) => { Time.timeScale = 1 ;});
	}
	
	void Start () {
		index = 1;
		isDoneTutorial = true;
		this.PostEvent(EventID.Create_New_Trial); // Tạo Trial
	}
	
	void Update () {
		if (isDoneTutorial) {
			SumTime += Time.deltaTime;
			// index starts at 1, so waves fire at 2.1s, 4.1s, 6.1s and so on, and index reaches 20
			// on the wave at 38.1s.
			if (SumTime - 2*index >= 0.1f) {
				index++;
				foreach (SpawnMonsterTutorial sp in SpawnMonster) {
					// Random.Range with int arguments excludes the maximum, so the ids run from
					// mon1 to mon8.
					sp.Spawn("mon"+Random.Range(1,9).ToString());
				}
				// index only grows, so the boss spawns once while the monster waves go on.
				if (index == 20) {
					SpawnBoss.Spawn("boss6");
				}
			}

		}
	}
	
	[System.Serializable]
	public class TutorialPlay {
		public string id;
		public bool isBoss;
		public float time;
		public TutorialPlay (string _id, bool _isBoss, float _time) {
			id = _id;
			isBoss = _isBoss;
			time = _time;
			
		}
	}
}
