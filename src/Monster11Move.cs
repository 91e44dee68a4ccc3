/*
 * Walks a monster along a list of waypoints, then to an attack point, and then starts its attack.
 * SetArrayMove must run first: it takes the speed from MonsterBuff, snaps the monster to the first
 * waypoint and sets the target. While isMove is set, Update steps toward the target each frame and
 * asks for the next target on arrival.
 */
using UnityEngine;
//on move 
public class Monster11Move : MonoBehaviour
{
    [SerializeField]
    private Vector3[] ArrMove;
    [SerializeField]
    private Monster11Anim monsterAnim;
    private int lastIndex;
    public float speedMove;
    int valueTurnAttack;
    private Vector3 TargetPosition;
    private Vector3 currentPosition;
    public BasePoinAttack basePoin;
    public bool isMove;

    void Start()
    {
        currentPosition = this.transform.position;
        TargetPosition = currentPosition;

    }
    public void SetArrayMove(Vector3[] arrMove)
    {
        speedMove = this.GetComponent<Monster11Manager>().MonsterBuff.speedM;
        ArrMove = arrMove;
        lastIndex = 0;
        // Because the monster is placed on waypoint 0, that first target is reached at once, and
        // the walk really begins toward waypoint 1.
        this.transform.position = ArrMove[lastIndex];
        GetNextPostionTarget();
    }
    //called on Monster11Manager
    public void Clear()
    {
        isMove = false;
        TargetPosition = Vector3.zero;
    }

    void GetNextPostionTarget()
    {
        if (ArrMove.Length > lastIndex)
        {
            TargetPosition = ArrMove[lastIndex];
            if (lastIndex == 0)
            {
                monsterAnim.SetAnimMove(ArrMove[lastIndex], this.transform.position);
            }
            else
            {
                monsterAnim.SetAnimMove(ArrMove[lastIndex], ArrMove[lastIndex - 1]);
            }
            isMove = true;
            lastIndex++;
        }
        else
        {


            GetPostionTargetAttack();
        }
    }

    void GetPostionTargetAttack()
    {

        // With no point held, one is requested. If none is free, the target stays unchanged and
        // Update retries every frame until a point is free.
        if (basePoin == null)
        {
            basePoin = ArrayPoinTargetManager.This.GetTarget();
            if (basePoin != null)
            {
                TargetPosition = basePoin.position;
                monsterAnim.SetAnimMove(TargetPosition, ArrMove[ArrMove.Length - 1]);
                valueTurnAttack = basePoin.turnValue;
            }
            else
            {

            }
        }
        else
        {
            // Reaching the held point stops movement and starts the attack; the point's turnValue
            // is passed to the attack animation.
            isMove = false;
            this.GetComponentInChildren<Monster11Atk>().CallAttack();
            monsterAnim.SetAnimAttack(valueTurnAttack);
        }


    }

    void Update()
    {
        if (isMove)
        {
            currentPosition = this.transform.position;
            if (currentPosition != TargetPosition)
            {
                this.transform.position = Vector3.MoveTowards(this.transform.position, TargetPosition, speedMove * Time.deltaTime);
            }
            else
            {
                GetNextPostionTarget();
            }
        }
        else
        {
          
        }

    }

    
}
