/*
 * Runs one spawn door. A GameManager_Call_DoorSpawn event passes a Wave config, which is turned
 * into per-slot levels and cumulative chance thresholds, and then StartSpawnMonster begins a
 * self-rescheduling Invoke loop. Each tick that passes the time check posts Spawn_one_Monster,
 * schedules the next tick after a random gap, rolls a number and picks a slot by threshold. The
 * matching SpawnMonsterN reuses an inactive pooled object or instantiates a new child, initialises
 * it with the slot's level and gives it one of five waypoint paths. Kill-all and boss-death events
 * cancel the loop, and freeze and end-freeze pause and resume it through isFreezeSpawn.
 */
using System.Collections.Generic;
using UnityEngine;
using ObServerDispatcher;

public class SpawnMonsterCtr : MonoBehaviour
{

    /// <summary>
    /// Prefabs set in the Inspector; monster_typeN is instantiated by SpawnMonsterN. monster_type8
    /// is driven through Monster8Manager and Monster8Move, and the other seven through
    /// MonsterManager and MonsterMove.
    /// </summary>
    [SerializeField] private GameObject monster_type1;
    [SerializeField] private GameObject monster_type2;
    [SerializeField] private GameObject monster_type3;
    [SerializeField] private GameObject monster_type4;
    [SerializeField] private GameObject monster_type5;
    [SerializeField] private GameObject monster_type6;
    [SerializeField] private GameObject monster_type7;
    [SerializeField] private GameObject monster_type8;

    /// <summary>
    /// Per-prefab pools, each created on the first spawn of its type. Entries are only ever added,
    /// never removed: a pooled monster is reused once it is inactive, so a list grows only when
    /// every entry is active at spawn time.
    /// </summary>
    private List<GameObject> Arr_Monster1;
    private List<GameObject> Arr_Monster2;
    private List<GameObject> Arr_Monster3;
    private List<GameObject> Arr_Monster4;
    private List<GameObject> Arr_Monster5;
    private List<GameObject> Arr_Monster6;
    private List<GameObject> Arr_Monster7;
    private List<GameObject> Arr_Monster8;
    private List<GameObject> Arr_Monster9;
    private List<GameObject> Arr_Monster10;
    private List<GameObject> Arr_Monster11;


    /// <summary>
    /// Five waypoint paths set in the Inspector. Each spawned or reused monster gets one of them,
    /// chosen by Random.Range(1, 6), which yields 1 to 5 because the int overload excludes its
    /// maximum.
    /// </summary>
    [SerializeField] private Vector3[] arrPost1;
    [SerializeField] private Vector3[] arrPost2;
    [SerializeField] private Vector3[] arrPost3;
    [SerializeField] private Vector3[] arrPost4;
    [SerializeField] private Vector3[] arrPost5;

    /// <summary>
    /// Path number rolled by the spawn methods. It is overwritten on every roll, and only the value
    /// rolled just before a switch is used.
    /// </summary>
    int index;
    bool isSlowSpawn;
    /// <summary>
    /// True from a freeze until the matching end-freeze. Kill-all, boss death and a new wave reset
    /// it, so an end-freeze cannot restart a loop that one of them stopped.
    /// </summary>
    bool isFreezeSpawn;

    //config
    bool isBoss;
    /// <summary>
    /// Sum of the random gaps drawn so far in the current wave, in seconds. It is compared with
    /// sum_time_config to end a normal wave.
    /// </summary>
    float total_time_respawn;
    int random_chance;

    /// <summary>
    /// Wave length in whole seconds; the refresh bounds below stay in milliseconds.
    /// </summary>
    int sum_time_config;
    int max_refresh_time;
    int min_refresh_time;

    /// <summary>
    /// Slot N of the wave: Mons_TypeN is passed as the level argument to that slot's spawn method,
    /// and Mons_ChanceN is the slot's weight out of the 0 to 98 roll.
    /// </summary>
    int Mons_Type0;
    int Mons_Chance0;
    int Mons_Type1;
    int Mons_Chance1;
    int Mons_Type2;
    int Mons_Chance2;
    int Mons_Type3;
    int Mons_Chance3;
    int Mons_Type4;
    int Mons_Chance4;
    int Mons_Type5;
    int Mons_Chance5;
    int Mons_Type6;
    int Mons_Chance6;
    int Mons_Type7;
    int Mons_Chance7;
    int Mons_Type8;
    int Mons_Chance8;
    int Mons_Type9;
    int Mons_Chance9;
    int Mons_Type10;
    int Mons_Chance10;

    /// <summary>
    /// Running sums of the chances: total_chanceN is Mons_Chance0 plus every chance up to N. Slot N
    /// wins a roll r when total_chance(N-1) &lt;= r &lt; total_chanceN.
    /// </summary>
    int total_chance0;
    int total_chance1;
    int total_chance2;
    int total_chance3;
    int total_chance4;
    int total_chance5;
    int total_chance6;
    int total_chance7;
    int total_chance8;
    int total_chance9;
    int total_chance10;

    /// <summary>
    /// Because subscription happens in Awake, the door is already listening when other objects'
    /// Start methods run.
    /// </summary>
    void Awake()
    {
        // Kill-all only stops future ticks; monsters already on the field are not touched here.
        // Clearing isFreezeSpawn keeps a later end-freeze from resuming the loop.
        this.RegisterListener(EventID.Kill_All_Monster, (sender, param) =>
        {
            print("stop");
            CancelInvoke("StartSpawnMonster");
            isFreezeSpawn = false;

            
        });

        // The payload is passed on unchecked; OnCallSpawn casts it to Wave.
        this.RegisterListener(EventID.GameManager_Call_DoorSpawn, (sender, param) =>
        {
            OnCallSpawn(param);
        });

        // Boss death ends the loop the same way kill-all does. For a boss wave this is one of the
        // ways spawning stops, since such waves ignore the time limit.
        this.RegisterListener(EventID.Killed_Boss, (sender, param) =>
        {
            CancelInvoke("StartSpawnMonster");
            isFreezeSpawn = false;
        });

        this.RegisterListener(EventID.Run_Skill_Freeze, (sender, param) =>
        {
            CallBack_Event_Take_Skill_Freeze();
        });
        this.RegisterListener(EventID.End_Skill_Freeze, (sender, param) =>
        {
            CallBack_Event_Remove_Skill_Freeze();
        });
    }


    void TakeSkillSlow()
    {
        isSlowSpawn = true;
    }
    void RemoveSkillSlow()
    {
        isSlowSpawn = false;
    }

    public void OnCallSpawn(object obj)
    {
        // A payload that is not a Wave makes this cast throw InvalidCastException before any field
        // changes.
        Wave wave = (Wave)obj;
        // bat khi nao la boss
        if (wave.bossid == "null")
        {
            // Only the literal text "null" marks a normal wave. A real null or any other bossid
            // makes it a boss wave, which runs until an event cancels it.
            isBoss = false;
        }
        else
        {
            isBoss = true;
        }

        sum_time_config = wave.sum_time;
        // Integer division from milliseconds drops the remainder: a sum_time of 45999 gives 45
        // seconds.
        sum_time_config = sum_time_config / 1000;
        // Gap bounds in milliseconds; StartSpawnMonster draws between them, both ends included.
        max_refresh_time = wave.max_refesh_time;
        min_refresh_time = wave.min_refresh_time;

        // These values reach the spawn methods as their level argument. Slot N goes to
        // SpawnMonster(N+1), so etype0 feeds SpawnMonster1.
        Mons_Type0 = wave.etype0;
        Mons_Type1 = wave.etype1;
        Mons_Type2 = wave.etype2;
        Mons_Type3 = wave.etype3;
        Mons_Type4 = wave.etype4;
        Mons_Type5 = wave.etype5;
        Mons_Type6 = wave.etype6;
        Mons_Type7 = wave.etype7;
        Mons_Type8 = wave.etype8;
        Mons_Type9 = wave.etype9;
        Mons_Type10 = wave.etype10;

        Mons_Chance0 = wave.echance0;
        // Build the cumulative thresholds. Example: echance0 to echance2 of 50, 30 and 20, with
        // the rest 0, give totals 50, 80, 100, 100 and so on. Rolls 0 to 49 then pick slot 0, 50
        // to 79 slot 1, and 80 to 98 slot 2. A slot with chance 0 repeats the previous total and
        // can never win.
        total_chance0 = Mons_Chance0;

        Mons_Chance1 = wave.echance1;
        total_chance1 = Mons_Chance1 + total_chance0;

        Mons_Chance2 = wave.echance2;
        total_chance2 = Mons_Chance2 + total_chance1;

        Mons_Chance3 = wave.echance3;
        total_chance3 = Mons_Chance3 + total_chance2;

        Mons_Chance4 = wave.echance4;
        total_chance4 = Mons_Chance4 + total_chance3;

        Mons_Chance5 = wave.echance5;
        total_chance5 = Mons_Chance5 + total_chance4;

        Mons_Chance6 = wave.echance6;
        total_chance6 = Mons_Chance6 + total_chance5;

        Mons_Chance7 = wave.echance7;
        total_chance7 = Mons_Chance7 + total_chance6;

        Mons_Chance8 = wave.echance8;
        total_chance8 = Mons_Chance8 + total_chance7;

        Mons_Chance9 = wave.echance9;
        total_chance9 = Mons_Chance9 + total_chance8;

        Mons_Chance10 = wave.echance10;
        // If the chances add up to less than 99, rolls at or above total_chance10 fall to the
        // final else in StartSpawnMonster and spawn slot 0. With a total of 90, rolls 90 to 98 do
        // this.
        total_chance10 = Mons_Chance10 + total_chance9;

        // Reset the per-wave state so the new wave's time limit is measured from zero.
        random_chance = 0;
        total_time_respawn = 0;
        isFreezeSpawn = false;
        // The first tick runs synchronously here rather than through Invoke.
        StartSpawnMonster();
    }

    void StartSpawnMonster()
    {
        // Random.Range with ints excludes its maximum, hence the +1. A min of 1000 and a max of
        // 3000 give 1000 to 3000 ms, which is 1.0 to 3.0 seconds after dividing by 1000f.
        float random_time = Random.Range(min_refresh_time, max_refresh_time + 1) / 1000f;

        // The gap is counted before the check, and the same gap schedules the next tick. Example:
        // with sum_time_config 10 and a total of 9.2, a new gap of 1.5 brings the total to 10.7,
        // so a normal wave stops here without spawning or rescheduling.
        total_time_respawn += random_time;
        // && binds tighter than ||, so this reads (time left && not boss) || boss. Boss waves keep
        // spawning until an event cancels the Invoke, while a normal wave ends on its own. With
        // sum_time_config 0 and a min_refresh_time that is not negative, a normal wave spawns
        // nothing.
        if (total_time_respawn < sum_time_config && isBoss == false || isBoss == true)
        {
            // Posted once per passing tick, before the slot is chosen.
            this.PostEvent(EventID.Spawn_one_Monster);
            // Rescheduling before spawning keeps the loop queued even if a spawn call below
            // throws. CancelInvoke elsewhere stops the loop by this method name.
            Invoke("StartSpawnMonster", random_time);
            random_chance = Random.Range(0, 99);
            // Slots are tried in order against the cumulative totals, using a roll from 0 to 98.
            // Rolls in slots 8, 9 and 10 spawn nothing this tick, and rolls past total_chance10
            // fall back to slot 0.
            if (random_chance < total_chance0) // type monster 0
            {
                SpawnMonster1(Mons_Type0);
            }
            else if (random_chance < total_chance1) // type monster 1
            {
                SpawnMonster2(Mons_Type1);
            }
            else if (random_chance < total_chance2)
            {
                SpawnMonster3(Mons_Type2);
            }
            else if (random_chance < total_chance3)
            {
                SpawnMonster4(Mons_Type3);
            }
            else if (random_chance < total_chance4)
            {
                SpawnMonster5(Mons_Type4);
            }
            else if (random_chance < total_chance5)
            {
                SpawnMonster6(Mons_Type5);
            }
            else if (random_chance < total_chance6)
            {
                SpawnMonster7(Mons_Type6);
            }
            else if(random_chance < total_chance7)
            {
                // Slot 7 uses the monster_type8 prefab, whose spawn method works through
                // Monster8Manager and Monster8Move.
                SpawnMonster8(Mons_Type7);
            }
            else if (random_chance < total_chance8)
            {
            }
            else if (random_chance < total_chance9)
            {
                
            }
            else if (random_chance < total_chance10)
            {
                
            }
            else SpawnMonster1(Mons_Type0);
        }
        
    }

    /// <summary>
    /// Spawns or reuses one monster_type1 for slot 0, which is also the fallback slot. The pool is
    /// scanned for the first inactive object. If one exists it is reset at the door and reused;
    /// otherwise a new instance is created and added to the pool. In both cases the monster gets
    /// one of the five paths at random.
    /// </summary>
    void SpawnMonster1(int level)
    {
        if (Arr_Monster1 == null)
        {
            Arr_Monster1 = new List<GameObject>();
        }
        

		// Active pooled monsters are skipped; a monster becomes reusable only once something
		// deactivates it.
		foreach(GameObject _monsters in Arr_Monster1)
		{
			// A path is rolled for every object visited, skipped active ones included, and only
			// the roll made on the reused object reaches the switch.
			index = Random.Range(1, 6);

			if(!_monsters.activeSelf)
			{
                // Order on reuse: move to the door, Init with this slot's level, activate, then
                // assign the path.
                _monsters.transform.position = this.transform.position;
                _monsters.GetComponent<MonsterManager>().Init(level);
				_monsters.SetActive(true);
				switch(index)
				{
					case 1:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
						break;
					case 2:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
						break;
					case 3:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
						break;
					case 4:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
						break;
					case 5:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
						break;
				}
				// Return after the first reuse, so each call brings out at most one monster and
				// leaves the rest of the pool alone.
				return;

			}
		}

			// No inactive entry was found, so the pool grows by one. The instance is placed at the
			// door and parented to the spawner, so its transform follows the spawner's.
			GameObject _monster = Instantiate(monster_type1, this.transform.position, Quaternion.identity) as GameObject;

			_monster.transform.SetParent(this.gameObject.transform);
        _monster.GetComponent<MonsterManager>().Init(level);
			// Added to the pool so it can be reused once it is deactivated.
			Arr_Monster1.Add(_monster);
			// This is the same uniform 1 to 5 path roll as on reuse; no other value can occur, so
			// the switch needs no default.
			index = Random.Range(1, 6);

			switch(index)
			{
				case 1:
					_monster.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
					break;
				case 2:
					_monster.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
					break;
				case 3:
					_monster.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
					break;
				case 4:
					_monster.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
					break;
				case 5:
					_monster.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
					break;
			}


		
    }

    /// <summary>
    /// Slot 1: the same pooling and path logic as SpawnMonster1, using monster_type2 and
    /// Arr_Monster2.
    /// </summary>
    void SpawnMonster2(int level)
	{
        if (Arr_Monster2 == null)
        {
            Arr_Monster2 = new List<GameObject>();
        }
        foreach(GameObject _monsters in Arr_Monster2)
		{
			index = Random.Range(1, 6);

			if(!_monsters.activeSelf)
			{
                _monsters.transform.position = this.transform.position;
                _monsters.GetComponent<MonsterManager>().Init(level);
				_monsters.SetActive(true);
				switch(index)
				{
					case 1:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
						break;
					case 2:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
						break;
					case 3:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
						break;
					case 4:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
						break;
					case 5:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
						break;
				}
				return;

			}
		}
        
        index = Random.Range(1, 6);
        GameObject _monster = Instantiate(monster_type2, this.transform.position, Quaternion.identity) as GameObject;

        _monster.transform.SetParent(this.gameObject.transform);
        _monster.GetComponent<MonsterManager>().Init(level);
        Arr_Monster2.Add(_monster);

        switch (index)
        {
            case 1:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
                break;
            case 2:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
                break;
            case 3:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
                break;
            case 4:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
                break;
            case 5:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
                break;
        }
    }

    /// <summary>
    /// Slot 2: the same logic with monster_type3 and Arr_Monster3.
    /// </summary>
    void SpawnMonster3(int level)
    {
        if (Arr_Monster3 == null)
        {
            Arr_Monster3 = new List<GameObject>();
        }
        foreach (GameObject _monsters in Arr_Monster3)
        {
            index = Random.Range(1, 6);

            if (!_monsters.activeSelf)
            {
                _monsters.transform.position = this.transform.position;
                _monsters.GetComponent<MonsterManager>().Init(level);
                _monsters.SetActive(true);
                switch (index)
                {
                    case 1:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
                        break;
                    case 2:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
                        break;
                    case 3:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
                        break;
                    case 4:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
                        break;
                    case 5:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
                        break;
                }
                return;

            }
        }
        index = Random.Range(1, 6);
        GameObject _monster = Instantiate(monster_type3, this.transform.position, Quaternion.identity) as GameObject;

        _monster.transform.SetParent(this.gameObject.transform);
        _monster.GetComponent<MonsterManager>().Init(level);
        Arr_Monster3.Add(_monster);

        switch (index)
        {
            case 1:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
                break;
            case 2:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
                break;
            case 3:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
                break;
            case 4:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
                break;
            case 5:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
                break;
        }
    }

    /// <summary>
    /// Slot 3: the same logic with monster_type4 and Arr_Monster4; here the level parameter is
    /// named lvl.
    /// </summary>
    void SpawnMonster4(int lvl)
	{

        if (Arr_Monster4 == null)
        {
            Arr_Monster4 = new List<GameObject>();
        }
        foreach (GameObject _monsters in Arr_Monster4)
		{
			index = Random.Range(1, 6);
			if(!_monsters.activeSelf)
			{
                _monsters.transform.position = this.transform.position;
                _monsters.GetComponent<MonsterManager>().Init(lvl);
				_monsters.SetActive(true);
				switch(index)
				{
					case 1:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
						break;
					case 2:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
						break;
					case 3:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
						break;
					case 4:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
						break;
					case 5:
						_monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
						break;
				}
				return;

			}
		}
        index = Random.Range(1, 6);
        GameObject _monster = Instantiate(monster_type4, this.transform.position, Quaternion.identity) as GameObject;

        _monster.transform.SetParent(this.gameObject.transform);
        _monster.GetComponent<MonsterManager>().Init(lvl);
        Arr_Monster4.Add(_monster);

        switch (index)
        {
            case 1:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
                break;
            case 2:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
                break;
            case 3:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
                break;
            case 4:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
                break;
            case 5:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
                break;
        }
    }

    /// <summary>
    /// Slot 4: the same logic with monster_type5 and Arr_Monster5.
    /// </summary>
    void SpawnMonster5(int lvl)
    {
        if (Arr_Monster5 == null)
        {
            Arr_Monster5 = new List<GameObject>();
        }
        foreach (GameObject _monsters in Arr_Monster5)
        {
            index = Random.Range(1, 6);
            if (!_monsters.activeSelf)
            {
                _monsters.transform.position = this.transform.position;
                _monsters.GetComponent<MonsterManager>().Init(lvl);
                _monsters.SetActive(true);
                switch (index)
                {
                    case 1:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
                        break;
                    case 2:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
                        break;
                    case 3:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
                        break;
                    case 4:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
                        break;
                    case 5:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
                        break;
                }
                return;

            }
        }
        index = Random.Range(1, 6);
        GameObject _monster = Instantiate(monster_type5, this.transform.position, Quaternion.identity) as GameObject;

        _monster.transform.SetParent(this.gameObject.transform);
        _monster.GetComponent<MonsterManager>().Init(lvl);
        Arr_Monster5.Add(_monster);

        switch (index)
        {
            case 1:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
                break;
            case 2:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
                break;
            case 3:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
                break;
            case 4:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
                break;
            case 5:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
                break;
        }
    }

    /// <summary>
    /// Slot 5: the same logic with monster_type6 and Arr_Monster6.
    /// </summary>
    void SpawnMonster6(int lvl)
    {
        if (Arr_Monster6 == null)
        {
            Arr_Monster6 = new List<GameObject>();
        }

        foreach (GameObject _monsters in Arr_Monster6)
        {
            index = Random.Range(1, 6);
            if (!_monsters.activeSelf)
            {
                _monsters.transform.position = this.transform.position;
                _monsters.GetComponent<MonsterManager>().Init(lvl);
                _monsters.SetActive(true);
                switch (index)
                {
                    case 1:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
                        break;
                    case 2:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
                        break;
                    case 3:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
                        break;
                    case 4:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
                        break;
                    case 5:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
                        break;
                }
                return;

            }
        }
        index = Random.Range(1, 6);
        GameObject _monster = Instantiate(monster_type6, this.transform.position, Quaternion.identity) as GameObject;

        _monster.transform.SetParent(this.gameObject.transform);
        _monster.GetComponent<MonsterManager>().Init(lvl);
        Arr_Monster6.Add(_monster);

        switch (index)
        {
            case 1:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
                break;
            case 2:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
                break;
            case 3:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
                break;
            case 4:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
                break;
            case 5:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
                break;
        }
    }

    /// <summary>
    /// Slot 6: the same logic with monster_type7 and Arr_Monster7.
    /// </summary>
    void SpawnMonster7(int lvl)
    {
        if (Arr_Monster7 == null)
        {
            Arr_Monster7 = new List<GameObject>();
        }
        foreach (GameObject _monsters in Arr_Monster7)
        {
            index = Random.Range(1, 6);
            if (!_monsters.activeSelf)
            {
                _monsters.transform.position = this.transform.position;
                _monsters.GetComponent<MonsterManager>().Init(lvl);
                _monsters.SetActive(true);
                switch (index)
                {
                    case 1:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
                        break;
                    case 2:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
                        break;
                    case 3:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
                        break;
                    case 4:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
                        break;
                    case 5:
                        _monsters.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
                        break;
                }
                return;

            }
        }
        index = Random.Range(1, 6);
        GameObject _monster = Instantiate(monster_type7, this.transform.position, Quaternion.identity) as GameObject;

        _monster.transform.SetParent(this.gameObject.transform);
        _monster.GetComponent<MonsterManager>().Init(lvl);
        Arr_Monster7.Add(_monster);

        switch (index)
        {
            case 1:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost1);
                break;
            case 2:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost2);
                break;
            case 3:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost3);
                break;
            case 4:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost4);
                break;
            case 5:
                _monster.GetComponent<MonsterMove>().SetArrayMove(arrPost5);
                break;
        }
    }
    /// <summary>
    /// Slot 7: the same pooling with monster_type8 and Arr_Monster8, but Init and the path go
    /// through Monster8Manager and Monster8Move instead of MonsterManager and MonsterMove.
    /// </summary>
    void SpawnMonster8(int lvl)
    {
        if (Arr_Monster8 == null)
        {
            Arr_Monster8 = new List<GameObject>();
        }
        foreach (GameObject _monsters in Arr_Monster8)
        {
            index = Random.Range(1, 6);
            if (!_monsters.activeSelf)
            {
                _monsters.transform.position = this.transform.position;
                // GetComponent returns null when the component is missing, and this call then
                // throws NullReferenceException out of the method.
                _monsters.GetComponent<Monster8Manager>().Init(lvl);
                _monsters.SetActive(true);
                switch (index)
                {
                    case 1:
                        _monsters.GetComponent<Monster8Move>().SetArrayMove(arrPost1);
                        break;
                    case 2:
                        _monsters.GetComponent<Monster8Move>().SetArrayMove(arrPost2);
                        break;
                    case 3:
                        _monsters.GetComponent<Monster8Move>().SetArrayMove(arrPost3);
                        break;
                    case 4:
                        _monsters.GetComponent<Monster8Move>().SetArrayMove(arrPost4);
                        break;
                    case 5:
                        _monsters.GetComponent<Monster8Move>().SetArrayMove(arrPost5);
                        break;
                }
                return;

            }
        }
        index = Random.Range(1, 6);
        GameObject _monster = Instantiate(monster_type8, this.transform.position, Quaternion.identity) as GameObject;

        _monster.transform.SetParent(this.gameObject.transform);
        _monster.GetComponent<Monster8Manager>().Init(lvl);
        Arr_Monster8.Add(_monster);
        // Only the path assignment for a new instance is wrapped. If it throws, the message is
        // printed and the monster stays in the pool, already initialised but given no path by this
        // call.
        try
        {
            switch (index)
            {
                case 1:
                    _monster.GetComponent<Monster8Move>().SetArrayMove(arrPost1);
                    break;
                case 2:
                    _monster.GetComponent<Monster8Move>().SetArrayMove(arrPost2);
                    break;
                case 3:
                    _monster.GetComponent<Monster8Move>().SetArrayMove(arrPost3);
                    break;
                case 4:
                    _monster.GetComponent<Monster8Move>().SetArrayMove(arrPost4);
                    break;
                case 5:
                    _monster.GetComponent<Monster8Move>().SetArrayMove(arrPost5);
                    break;
            }
        }catch(System.Exception e)
        {
            print(e.Message);
        }
    }

   
    /// <summary>
    /// Returns pooled monsters to the pool through SetPooling.
    /// </summary>
    void CallBack_Event_New_Game()
    {
        if (Arr_Monster1 != null)
        {
            // Pool 1 calls SetPooling on every entry, inactive ones included; pools 2 to 8 below
            // call it only on active entries.
            foreach (GameObject _monsters in Arr_Monster1)
            {
                _monsters.GetComponent<MonsterManager>().SetPooling();
            }
        }

        if (Arr_Monster2 != null)
        {
            foreach (GameObject _monsters in Arr_Monster2)
            {
                if (_monsters.activeSelf)
                {
                    _monsters.GetComponent<MonsterManager>().SetPooling();
                }
            }
        }

        if (Arr_Monster3 != null)
        {
            foreach (GameObject _monsters in Arr_Monster3)
            {
                if (_monsters.activeSelf)
                {
                    _monsters.GetComponent<MonsterManager>().SetPooling();
                }
            }
        }

        if (Arr_Monster4 != null)
        {
            foreach (GameObject _monsters in Arr_Monster4)
            {
                if (_monsters.activeSelf)
                {
                    _monsters.GetComponent<MonsterManager>().SetPooling();
                }
            }
        }

        if (Arr_Monster5 != null)
        {
            foreach (GameObject _monsters in Arr_Monster5)
            {
                if (_monsters.activeSelf)
                {
                    _monsters.GetComponent<MonsterManager>().SetPooling();
                }
            }
        }

        if (Arr_Monster6 != null)
        {
            foreach (GameObject _monsters in Arr_Monster6)
            {
                if (_monsters.activeSelf)
                {
                    _monsters.GetComponent<MonsterManager>().SetPooling();
                }
            }
        }

        if (Arr_Monster7 != null)
        {
            foreach (GameObject _monsters in Arr_Monster7)
            {
                if (_monsters.activeSelf)
                {
                    _monsters.GetComponent<MonsterManager>().SetPooling();
                }
            }
        }

        if (Arr_Monster8 != null)
        {
            foreach (GameObject _monsters in Arr_Monster8)
            {
                if (_monsters.activeSelf)
                {
                    _monsters.GetComponent<MonsterManager>().SetPooling();
                }
            }
        }
    }

    /// <summary>
    /// Freeze pauses spawning by cancelling the pending tick. Elapsed wave time is kept, so the
    /// wave resumes where it stopped, unless a kill-all, the boss's death or a new wave came first.
    /// </summary>
    void CallBack_Event_Take_Skill_Freeze()
    {
        CancelInvoke("StartSpawnMonster");
        // The flag is set even when no loop was running, for example after a normal wave has run
        // out of time. The matching end-freeze then runs one tick, which adds a gap, finds the
        // total already past the limit and stops without spawning.
        isFreezeSpawn = true;
    }

    void CallBack_Event_Remove_Skill_Freeze()
    {
        // The loop resumes only if a freeze paused it. The tick is queued through Invoke with no
        // delay rather than called directly, and it draws a fresh gap before its limit check.
        if (isFreezeSpawn)
            Invoke("StartSpawnMonster", 0);
        // Cleared after use, so a repeated end-freeze does nothing.
        isFreezeSpawn = false;
    }


}
