/*
 * Wanders between preset points: picks a random entry of arrMove, moves straight to it at speed,
 * then waits 0 to 2 seconds before picking the next. ismove is false during the wait, which is
 * when Monster10Atk may shoot, and isFreeze halts all movement.
 */
using UnityEngine;

public class Monster10Move : MonoBehaviour
{
    [SerializeField] private Vector3[] arrMove;

    public float speed;
    private Vector3 target;
    private Vector3 director;
    public bool ismove;
    public bool isFreeze;

    // Use this for initialization
    void Start()
    {
        speed = GetComponent<Monster10Manager>().monsEdit.speedM;
        target = transform.position;
        GetTarget();
    }

    private void GetTarget()
    {
        target = arrMove[Random.Range(0, arrMove.Length)];
        director = target - transform.position;
        ismove = true;
    }


    // Update is called once per frame
    void Update()
    {
        if (!isFreeze)
        {
            if (ismove)
            {
                // MoveTowards stops exactly on target, so this comparison ends each leg.
                if (transform.position != target)
                {
                    transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
                }
                else
                {
                    Invoke("GetTarget", Random.Range(0, 2f));
                    // Clearing ismove keeps later frames from scheduling another GetTarget while
                    // one is pending.
                    ismove = false;
                }
            }
        }

    }


}
