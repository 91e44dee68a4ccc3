/*
 * Each time Character_SubHeaths is posted, swaps the sprite to sprCircleRed for 0.1 seconds and
 * then restores sprCircleNormal.
 */
using UnityEngine;
using System.Collections;
using ObServerDispatcher;

public class CircleCharacterCtr : MonoBehaviour 
{
	[SerializeField]
	Sprite sprCircleRed;

	[SerializeField]
	Sprite sprCircleNormal;

	[SerializeField]
	SpriteRenderer sprRenderer;

	void Start()
	{
		this.RegisterListener(EventID.Character_SubHeaths, (sender, param) => StartCoroutine(OnCallBack()));
	}

	IEnumerator OnCallBack()
	{
		sprRenderer.sprite = sprCircleRed;
		// WaitForSeconds runs on scaled time, so while timeScale is zero the red sprite stays.
		yield return new WaitForSeconds(0.1f);
		sprRenderer.sprite = sprCircleNormal;
	}
}
