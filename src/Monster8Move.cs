/*
 * Walks a monster along a waypoint array, then to an attack point taken from a shared pool, and
 * starts the attack there. Update moves toward one target at a time and asks for the next only on
 * exact arrival. SetArrayMove arms it, Clear disarms it, and the invisibility flag pauses it.
 */
using UnityEngine;

public class Monster8Move : MonoBehaviour {

    [SerializeField]
    Vector3[] ArrMove;

    [SerializeField]
    Monster8Anim monster8Anim;

    Vector3 TargetPosition;
    Vector3 currentPosition;
    /// <summary>
    /// Index of the next waypoint to take as target; it equals ArrMove.Length once the path is
    /// done.
    /// </summary>
    int lastIndex;
    public float speedMove;

    int valueTurnAttack;

    public BasePoinAttack basePoin;

    public FixHeathBarMonsterRotate heathbar;

    public bool IsInvisible;

    public bool isMove;

    bool isInit;

    void Start()
    {
        currentPosition = transform.position;

        TargetPosition = currentPosition;

        isMove = true;
    }

    public void SetArrayMove(Vector3[] arrMove)
    {
        // Needs Monster8Manager.Init to have built monster first.
        speedMove = GetComponent<Monster8Manager>().monster.speedM;

        ArrMove = arrMove;

        lastIndex = 0;

        // Throws if the array is empty; the first waypoint is the spawn position and the first
        // target, also for a monster reused after Clear.
        transform.position = ArrMove[lastIndex];
        TargetPosition = ArrMove[lastIndex];

        isInit = true;
    }

    public void Clear()
    {
        isMove = true;

        isInit = false;

        IsInvisible = false;

        TargetPosition = Vector3.zero;
    }

    private void GetNextPostionTarget()
    {
        if (ArrMove.Length > lastIndex)
        {
            TargetPosition = ArrMove[lastIndex];

            // The first target is the spawn point itself, so this leg has zero length and takes
            // the right-facing branch of SetAnimMove. Example with three waypoints: targets 0, 1
            // and 2 are taken in turn, and the next arrival goes on to the attack point.
            if (lastIndex == 0)
            {
                monster8Anim.SetAnimMove(ArrMove[lastIndex], transform.position);
            }
            else
            {
                monster8Anim.SetAnimMove(ArrMove[lastIndex], ArrMove[lastIndex - 1]);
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
        if (basePoin == null)
        {
            // If the pool returns null the target stays unchanged, so every frame retries until a
            // point is free.
            basePoin = ArrayPoinAtkPlayerAoe.This.GetTarget();

            if (basePoin != null)
            {

                TargetPosition = basePoin.position;
                monster8Anim.SetAnimMove(TargetPosition, ArrMove[ArrMove.Length - 1]);
                valueTurnAttack = basePoin.turnValue;
                heathbar.FixRotation();
            }

        }
        else
        {
            // Stopping here halts Update and ends the invisibility cycle, which checks isMove.
            isMove = false;
            GetComponent<Monster8Atk>().CallAtk();
            GetComponent<Monster8Anim>().SetAnimAttack(basePoin.turnValue);
        }
    }

    void Update()
    {
        if (isInit && !IsInvisible && isMove)
        {
            currentPosition = transform.position;

            if (currentPosition != TargetPosition)
            {
                transform.position = Vector3.MoveTowards(transform.position, TargetPosition, speedMove * Time.deltaTime);
            }
            else
            {
                GetNextPostionTarget();
            }

        }
    }
}
