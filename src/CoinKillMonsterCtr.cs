/*
 * Floats a coin amount upward. SetParam places and shows the text, then Hiden repeats every 0.07
 * seconds, growing, raising and fading it until alpha runs out, and finally hides and resets it.
 */
using UnityEngine;

public class CoinKillMonsterCtr : MonoBehaviour 
{
	[SerializeField]
	TextMesh textmesh;
	[SerializeField]
	Renderer meshRend;
	public void SetParam(int coinRev, Vector3 pos)
	{
		meshRend.enabled = true;
		transform.position = pos;
		textmesh.text = "$" + coinRev.ToString();
		Hiden();
	}

	void Hiden()
	{
		if(textmesh.color.a > 0f)
		{					
			transform.localScale += new Vector3(0.07f, 0.07f, 0f);
			transform.position += new Vector3(0f, 0.1f, 0f);
			// From full alpha this takes about 20 steps, roughly 1.4 seconds.
			textmesh.color = textmesh.color - new Color(0f, 0f, 0f, 0.05f);
			Invoke("Hiden", 0.07f);
		}
		else
		{
			meshRend.enabled = false;
			textmesh.color = textmesh.color + new Color(0f, 0f, 0f, 1);
			transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}

	/// <summary>
	/// True while the text is still showing or fading.
	/// </summary>
	public bool GetStatus()
	{
		return meshRend.enabled;
	}
}
