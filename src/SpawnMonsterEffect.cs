/*
 * Pulses a sprite's alpha: each frame adds or subtracts 0.003, and the direction flips every 2
 * seconds, so the rate follows the frame rate.
 */
using UnityEngine;

public class SpawnMonsterEffect : MonoBehaviour {
	SpriteRenderer SpriteRenderer;
	int speed;

	void Start(){
		SpriteRenderer = GetComponent<SpriteRenderer> ();
		speed = -1;
		InvokeRepeating ("ChageValue", 2f, 2f);
	}

	void ChageValue(){
		speed *= -1;
	}

	void Update(){
		SpriteRenderer.color += new Color(0, 0, 0, 0.003f) * speed;
	}
}
