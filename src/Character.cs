/// <summary>
/// Character.
/// Đối tượng nhân vật trong game
/// </summary>
using Sfs2X.Entities.Data;
using UnityEngine;

/// <summary>
/// A character as read from the server, built either by the full constructor or by SetCharacter on
/// an empty instance.
/// </summary>
public class Character
{
    public string id;

    public string charName;
    public string charName_en;

    public string desc;//mô tả
    public string desc_en;//mô tả

    public string gender;//giới tính

    public string gt;//các mảnh cần để đổi

    public int health;//máu
    public int atk;//sát thương
    public int defend;//phòng thủ

    public int value_buff_hp;//giá trị buff máu level tăng dần
    public int value_buff_armo;//giá trị buff giáp level tăng dần
    public int value_buff_atk;//giá trị buff lực đánh level tăng dần

    public int price_diamon;//giá mua bằng kim cương
    public int price_gold;//giá mua bằng vàng

    public int price_type;//loại mua

    public int level_unlock;//cấp độ có thể sử dụng

    public int itemType;

    /// <summary>
    /// charName_en, desc_en, gender, gt and itemType are not set here; only SetCharacter fills
    /// them.
    /// </summary>
    public Character(string _id, string _name, string _desc, int _health, int _atk, int _defend, int _priceDiamon, int _priceGold,
        int _valueBuffHp, int _valueBuffAtk, int _valueBuffArmo, int _priceType, int _levelUnlock)
    {
        id = _id;
        charName = _name;
        desc = _desc;
        health = _health;
        atk = _atk;
        defend = _defend;
        price_diamon = _priceDiamon;
        price_gold = _priceGold;
        value_buff_armo = _valueBuffArmo;
        value_buff_atk = _valueBuffAtk;
        value_buff_hp = _valueBuffHp;
        price_type = _priceType;
        level_unlock = _levelUnlock;
    }

    public Character ()
    {
    }

    /// <summary>
    /// Server keys differ from the field names: health comes from hp_def, defend from armo_def, atk
    /// from damage_def, gt from get and price_type from buy_type. The level_Unlock key has a
    /// capital U.
    /// </summary>
    public void SetCharacter(ISFSObject charObj)
    {
        this.id = charObj.GetUtfString("id");
        this.level_unlock = charObj.GetInt("level_Unlock");
        this.price_gold = charObj.GetInt("gold");
        this.price_diamon = charObj.GetInt("diamon");
        this.charName = charObj.GetUtfString("name");
        this.charName_en = charObj.GetUtfString("name_en");
        this.gender = charObj.GetUtfString("gender");
        this.desc = charObj.GetUtfString("desc");
        this.desc_en = charObj.GetUtfString("desc_en");
        this.gt = charObj.GetUtfString("get");
        this.health = charObj.GetInt("hp_def");
        this.defend = charObj.GetInt("armo_def");
        this.atk = charObj.GetInt("damage_def");
        this.value_buff_hp = charObj.GetInt("lvl_buff_hp");
        this.value_buff_armo = charObj.GetInt("lvl_buff_armo");
        this.value_buff_atk = charObj.GetInt("lvl_buff_damage");
        this.price_type = charObj.GetInt("buy_type");
        this.itemType = charObj.GetInt("item_type");
    }
}
