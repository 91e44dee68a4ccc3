/*
 * Holds one bullet's stats, which SetBullet copies from a server SFS object, reading each field
 * under a key spelled like it.
 */
using Sfs2X.Entities.Data;
using UnityEngine;

[System.Serializable]
public class Bullet {
	public string id;
	public int speed;
	public int atk;
	public int aoe;
	public int rank;
	public int cost;

	public void SetBullet(ISFSObject obj){
		this.id = obj.GetUtfString("id");
		this.speed = obj.GetInt ("speed");
		this.atk = obj.GetInt ("atk");
		this.aoe = obj.GetInt ("aoe");
		this.rank = obj.GetInt ("rank");
		this.cost = obj.GetInt ("cost");
	}
}
