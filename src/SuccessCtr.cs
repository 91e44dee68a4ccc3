/*
 * Once registered in Start, the victory result event posts Game_Set_Pause through the dispatcher
 * and activates the cont object.
 */
using UnityEngine;
using UnityEngine.UI;
public class SuccessCtr : MonoBehaviour {
	[SerializeField]
	private Animator amn;

	[SerializeField]
	private GameObject cont;

	[SerializeField]
	private Image imgPanel;

	void Start () {
		ObServerDispatcher.ObDispatcherExtension.RegisterListener (this, EventID.result_victory, delegate(Component sender, object param) {
			CallBack_ResultVictory();
		});
	}
	
	private void CallBack_ResultVictory()
	{
		ObServerDispatcher.ObDispatcherExtension.PostEvent (this, EventID.Game_Set_Pause);
		cont.SetActive (true);
	}

	public void EventAnim()
	{
		
	}
}
