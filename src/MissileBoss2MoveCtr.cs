/*
 * Each frame, moves the missile by a fixed step and turns it one degree. This continues until its
 * z rotation is within 2 degrees of the direction from the point (0, -4) to the missile.
 */
using UnityEngine;

public class MissileBoss2MoveCtr : MonoBehaviour
{

    public Transform mTarget;
    private Transform mTransform;

    public float mVelocity = 10.0f;
    public float mRotationSpeed = 90.0f;


    void Awake()
    {
        mTransform = transform;
    }

    void Start()
    {

    }
    void Update()
    {
        // For a missile at (0, 0), the vector is (0, 4), which gives an angle of 90 degrees.
        Vector2 direction2 = (Vector2)(transform.position - new Vector3(0, -4, 0));

        float angle2 = Mathf.Atan2(direction2.y, direction2.x) * Mathf.Rad2Deg;
        print(Mathf.Abs(angle2 - transform.eulerAngles.z));
        if (Mathf.Abs(angle2 - transform.eulerAngles.z) >= 2)
        {
            Vector2 v2;
            // Atan(1) is about 0.785, so each frame moves the missile 0.1 right and about 0.079
            // up.
            v2 = new Vector2(transform.position.x + 0.1f, transform.position.y + 0.1f * Mathf.Atan(1));
            transform.position = v2;
            transform.eulerAngles += new Vector3(0, 0, 1);
        }
    }
}
