using UnityEngine;

public class bulletBoss2Ctr : MonoBehaviour {

    [SerializeField]
    GameObject parentBulletSmall;
	
	// Update is called once per frame
	void Update () {
        // Spins the small-bullet parent at 700 degrees per second, independent of frame rate.
        parentBulletSmall.transform.eulerAngles += new Vector3(0, 0, 700) * Time.deltaTime;
    }
}
