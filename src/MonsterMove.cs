/*
 * Walks a monster along a waypoint array at its speedM, then claims an attack point from one of
 * two point pools chosen by isAoe, walks to it and starts the attack. Update drives each step, and
 * reaching a target calls GetNextPostionTarget, which hands over to GetPostionTargetAttack after
 * the last waypoint. Each new leg updates the walk animation and resets the health bar's rotation.
 */
using UnityEngine;

public class MonsterMove : MonoBehaviour {

    [SerializeField]
    private Vector3[] ArrMove;

    [SerializeField]
    private MonsterAnimCtr monsterAnim;

    private int lastIndex;

    public float speedMove;

    private int valueTurnAttack;

    public BasePoinAttack basePoin;

    public FixHeathBarMonsterRotate heathbar;

    public bool IsInvisible;

    public bool isMove;

	public bool isAoe;

    private Vector3 TargetPosition;
    
    private Vector3 currentPosition;

    void Start ()
    {
        currentPosition = transform.position;
        TargetPosition = currentPosition;
        isMove = true;
    }
   
    /// <summary>
    /// Needs a non-empty array and an initialised MonsterManager; the first target is the start
    /// point itself, so the next Update advances to index 1.
    /// </summary>
    public void SetArrayMove(Vector3[] arrMove)
    {
        speedMove = GetComponent<MonsterManager>().monster.speedM;
        ArrMove = arrMove;
        lastIndex = 0;
        transform.position = ArrMove[lastIndex];
        GetNextPostionTarget();
    }

    public void Clear()
    {
        isMove = true;
        TargetPosition = Vector3.zero;
    }
    
    private void GetNextPostionTarget()
    {
        if (ArrMove.Length > lastIndex)
        {
            TargetPosition = ArrMove[lastIndex];
            if (lastIndex == 0)
            {
                monsterAnim.SetAnimMove(ArrMove[lastIndex], transform.position);
            }
            else
            {
                monsterAnim.SetAnimMove(ArrMove[lastIndex], ArrMove[lastIndex - 1]);
            }
            lastIndex++;
            heathbar.FixRotation();
        }
        else
        {
            GetPostionTargetAttack();
        }
    }
    
    private void GetPostionTargetAttack()
    {
        // With no free point the target stays put, so Update calls here again each frame until one
        // is returned.
        if (basePoin == null)
        { 
			if (isAoe) {
				basePoin = ArrayPoinAtkPlayerAoe.This.GetTarget ();
			} else {
				basePoin = ArrayPoinTargetManager.This.GetTarget();
			}
			
            if (basePoin != null)
            {
                TargetPosition = basePoin.position;
                monsterAnim.SetAnimMove(TargetPosition, ArrMove[ArrMove.Length - 1]);
                valueTurnAttack = basePoin.turnValue;
                heathbar.FixRotation();
            }
        }
        else
        {
            // Reached only on arrival at the claimed point: movement stops and the attack side
            // comes from that point's turnValue.
            isMove = false;
            GetComponent<MonsterAttackCtr>().CallAttack();
            monsterAnim.SetAnimAttack(valueTurnAttack);
        }
    }

    // Update is called once per frame
    void Update () {
        if (isMove)
        {
           
            currentPosition = transform.position;
            if (currentPosition != TargetPosition)
            {
                // At speedM 2 and a 0.02 s frame the monster moves 0.04 units; MoveTowards lands
                // exactly on the target, so the comparison above ends the leg.
                transform.position = Vector3.MoveTowards(transform.position, TargetPosition, speedMove * Time.deltaTime);
            }
            else
            {
                GetNextPostionTarget();
            }
        }
	}
}
