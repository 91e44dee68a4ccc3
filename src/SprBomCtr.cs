/*
 * Animation event targets for an explosion sprite: the clip's start shows the sprite, and its end
 * hides it, stops the animator, then deactivates and destroys the parent.
 */
using UnityEngine;

public class SprBomCtr : MonoBehaviour {
	public GameObject parent;
	[SerializeField]
	private Animator anm;
	[SerializeField]
	private SpriteRenderer sprRender;

	public void StartAnimEvent()
	{
		sprRender.enabled = true;
	}

	public void EndAnimEvent()
	{
		sprRender.enabled = false;
		anm.enabled = false;
		parent.SetActive (false);

		Destroy (parent);
	}
		


}
