using UnityEngine;
using System.Collections;

public class HitRobot : MonoBehaviour {

    public SpriteRenderer sprRender;
    public void Init(Vector3 pos) {
        sprRender.enabled = true;
        transform.position = pos;
        // The effect hides itself 0.3 seconds after each Init. The coroutine is started by name,
        // so StopCoroutine("Hiden") cancels the one of an earlier Init.
        StopCoroutine("Hiden");
        StartCoroutine("Hiden");
    }

    IEnumerator Hiden() {
        yield return new WaitForSeconds(0.3f);
        sprRender.enabled = false;
        transform.position = Vector3.zero;
    }
}
