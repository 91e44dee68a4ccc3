/*
 * Holds one gun's shop and combat data, built either by the constructor or by SetGun from a server
 * SFS object. The two paths fill different fields. The constructor sets stats and prices but
 * leaves the English text, gt, bullet_id and itemType unset. SetGun reads those plus speed, but
 * not atk, aoe, rank or cost_Shot, which stay 0 on a gun made with the empty constructor.
 */
using Sfs2X.Entities.Data;
using UnityEngine;

public class Gun
{
    public string id;
    public string gunName;
    public string desc;

    public string gunName_en;
    public string desc_en;

    public string gt;

    /// <summary>
    /// Refers to a Bullet by its id string; only SetGun sets it.
    /// </summary>
    public string bullet_id;

    public int atk, aoe, speed, rank;

    public int cost_Shot;

    public int price_Diamon;
    public int price_Gold;

    public int price_type;

    public int itemType;

    public Gun(string _id, string _name, string _desc, int _atk, int _aoe, int _Speed, int _rank, int _costShot,
        int _costDiamon, int _costGold, int _priceType)
    {
        this.id = _id;
        this.gunName = _name;
        this.desc = _desc;
        this.speed = _Speed;
        this.atk = _atk;
        this.aoe = _aoe;
        this.rank = _rank;
        this.cost_Shot = _costShot;
        this.price_Gold = _costGold;
        this.price_Diamon = _costDiamon;
        this.price_type = _priceType;
    }

    public Gun ()
    {
    }

    public void SetGun(ISFSObject gunObj)
    {
        this.id = gunObj.GetUtfString("id");
        this.gunName = gunObj.GetUtfString("name");
        this.gunName_en = gunObj.GetUtfString("name_en");
        this.desc = gunObj.GetUtfString("desc");
        this.desc_en = gunObj.GetUtfString("desc_en");
        this.gt = gunObj.GetUtfString("get");
        this.price_Gold = gunObj.GetInt("gold");
        this.price_Diamon = gunObj.GetInt("diamon");
        this.bullet_id = gunObj.GetUtfString("bullet_id");
        this.speed = gunObj.GetInt("speed");
        this.price_type = gunObj.GetInt("buy_type");
        this.itemType = gunObj.GetInt("item_type");
    }
}
