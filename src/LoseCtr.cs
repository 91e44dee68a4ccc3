/*
 * Shows the cont object when a result_lose event arrives. EventAnim also shows it and turns the
 * animator off.
 */
using UnityEngine;
using ObServerDispatcher;

public class LoseCtr : MonoBehaviour {
    [SerializeField]
    Animator anm;

    [SerializeField]
    GameObject cont;

    // Use this for initialization
    void Start () {
        this.RegisterListener(EventID.result_lose, (sender, param) => CallBack_ResultLose());
	}

    void CallBack_ResultLose() {
        cont.SetActive(true);
    }

    public void EventAnim() {
        anm.enabled = false;
        cont.SetActive(true);
    }
}
