using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;
using ObServerDispatcher;

/// <summary>
/// Holds the game data read from Resources/Data and the player's profile, saved as JSON in
/// PlayerPrefs "profile" on every change. Data and profile are loaded in Awake, so they are ready
/// as soon as Instance exists.
/// </summary>
public class Manager : Singleton<Manager>
{
    const string profileKey = "profile";

    // "vi" shows Vietnamese; any other value English. Set on the scene object.
    public string strLanguage = "vi";

    public PlayerProfile playerProfile;

    // Mission being played: maps[playerProfile.currentMapIndex].list_Mission[missionIndex].
    public int missionIndex;
    public Mission curentMission;

    public List<Map> maps = new List<Map>();
    public List<Gun> guns = new List<Gun>();
    public List<Skill> skills = new List<Skill>();
    public List<Character> characters = new List<Character>();

    List<Bullet> bullets = new List<Bullet>();
    List<Monster> monsters = new List<Monster>();

    protected override void Awake()
    {
        base.Awake();
        if (Instance != this) return;

        Read("maps", o => { Map m = new Map(); m.SetMap(o); maps.Add(m); });
        Read("guns", o => { Gun g = new Gun(); g.SetGun(o); guns.Add(g); });
        Read("bullets", o => { Bullet b = new Bullet(); b.SetBullet(o); bullets.Add(b); });
        Read("characters", o => { Character c = new Character(); c.SetCharacter(o); characters.Add(c); });
        Read("skills", o => skills.Add(new Skill
        {
            id = o.GetUtfString("id"),
            skillName = o.GetUtfString("name"),
            skillName_en = o.GetUtfString("name_en"),
            desc = o.GetUtfString("desc"),
            desc_en = o.GetUtfString("desc_en"),
            price_type = o.GetInt("buy_type"),
            price_Gold = o.GetInt("gold"),
            price_Diamon = o.GetInt("diamon")
        }));
        // Speeds are stored in hundredths: 150 is 1.5.
        Read("monsters", o => monsters.Add(new Monster(o.GetUtfString("id"), o.GetInt("hp"), o.GetInt("atk"),
            o.GetInt("gold"), o.GetInt("speed_move") / 100f, o.GetInt("speed_atk") / 100f, o.GetInt("speed_anim") / 100f)));

        if (PlayerPrefs.HasKey(profileKey))
        {
            playerProfile = JsonUtility.FromJson<PlayerProfile>(PlayerPrefs.GetString(profileKey));
        }
        else
        {
            // First run: some money, char1 in play and gun1 equipped, at the first mission.
            playerProfile = new PlayerProfile { gold = 5000, diamond = 100 };
            UpdateCharater(GetStaticCharacterByID("char1"), true);
            UpdateGun(GetStaticGunByID("gun1"), true);
        }
        missionIndex = playerProfile.missionIndex;
        curentMission = maps[playerProfile.currentMapIndex].list_Mission[missionIndex];
    }

    /// <summary>
    /// The mission screen (2) and the equip screen (4) start the mission the progress names.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (level == 2 || level == 4)
        {
            curentMission = maps[playerProfile.currentMapIndex].list_Mission[missionIndex];
        }
    }

    /// <summary>
    /// Reads Resources/Data/name.json, an object whose array under the same name holds the records.
    /// </summary>
    void Read(string name, Action<ISFSObject> add)
    {
        ISFSArray arr = SFSObject.NewFromJsonData(Resources.Load<TextAsset>("Data/" + name).text).GetSFSArray(name);
        for (int i = 0; i < arr.Size(); i++)
        {
            add(arr.GetSFSObject(i));
        }
    }

    #region data
    public Gun GetStaticGunByID(string id)
    {
        return guns.Find(g => g.id == id);
    }

    public Bullet GetBulletByID(string id)
    {
        return bullets.Find(b => b.id == id);
    }

    /// <summary>
    /// A new copy on each call, so callers may change it.
    /// </summary>
    public Monster GetMonsterById(string id)
    {
        Monster m = monsters.Find(x => x.id == id);
        if (m == null) return null;
        return new Monster(m.id, m.hp, m.atk, m.gold, m.speedM, m.speedA, m.speedAnim);
    }

    public Character GetStaticCharacterByID(string id)
    {
        return characters.Find(c => c.id == id);
    }

    public Skill GetStaticSkillByID(string id)
    {
        return skills.Find(s => s.id == id);
    }
    #endregion

    #region profile
    // Each returns the stored object, or null when the player does not own it.
    public UserChar GetUserCharByID(string id)
    {
        return playerProfile.userChars.Find(u => u.charId == id);
    }

    public UserGun GetUserGunByID(string id)
    {
        return playerProfile.userGuns.Find(u => u.gunId == id);
    }

    public UserSkill GetUserSkillByID(string id)
    {
        return playerProfile.userSkills.Find(u => u.skillId == id);
    }

    public void UseGold(int amount)
    {
        GiftGold(-amount);
    }

    public void GiftGold(int amount)
    {
        playerProfile.gold += amount;
        SaveGame();
        this.PostEvent(EventID.Refresh_Gold);
    }

    public void PurchaseGold(int amount)
    {
        GiftGold(amount);
    }

    public void UseDiamond(int amount)
    {
        PurchaseDiamond(-amount);
    }

    public void PurchaseDiamond(int amount)
    {
        playerProfile.diamond += amount;
        SaveGame();
        this.PostEvent(EventID.Refresh_Diamon);
    }

    /// <summary>
    /// Adds a character at its base stats; isActive puts it in play.
    /// </summary>
    public void UpdateCharater(Character c, bool isActive)
    {
        playerProfile.userChars.Add(new UserChar { charId = c.id, isActive = isActive, health = c.health, defence = c.defend, attack = c.atk });
        SaveGame();
    }

    /// <summary>
    /// Saves stats the caller has already raised on the stored UserChar.
    /// </summary>
    public void UpdateAttributeUserCharater(UserChar c)
    {
        SaveGame();
    }

    public void UpdateActiveUserCharacter(string charId)
    {
        foreach (UserChar u in playerProfile.userChars)
        {
            u.isActive = u.charId == charId;
        }
        SaveGame();
    }

    /// <summary>
    /// Adds a gun; isActive equips it.
    /// </summary>
    public void UpdateGun(Gun g, bool isActive)
    {
        playerProfile.userGuns.Add(new UserGun { gunId = g.id, isActive = isActive });
        SaveGame();
    }

    public void UpdateUserGun(UserGun g, bool isActive)
    {
        g.isActive = isActive;
        SaveGame();
    }

    /// <summary>
    /// Adds n charges, creating the skill on its first purchase.
    /// </summary>
    public void UpdateUserSkill(string skillId, int n)
    {
        UserSkill s = GetUserSkillByID(skillId);
        if (s == null)
        {
            s = new UserSkill { skillId = skillId };
            playerProfile.userSkills.Add(s);
        }
        s.numb += n;
        SaveGame();
    }

    /// <summary>
    /// Keeps the best stars of the mission won and moves the progress to the next mission (the
    /// next map's first after a map's last; the very last mission stays). curentMission keeps the
    /// mission just won.
    /// </summary>
    public void GameEnd(string mapId, int index, int stars, bool win)
    {
        if (!win) return;
        int map = maps.FindIndex(m => m.id == mapId);
        int slot = map * 6 + index;
        while (playerProfile.missionStars.Count <= slot) playerProfile.missionStars.Add(0);
        playerProfile.missionStars[slot] = Math.Max(playerProfile.missionStars[slot], stars);

        playerProfile.currentMapIndex = map;
        missionIndex = index;
        if (index < maps[map].list_Mission.Count - 1)
        {
            missionIndex = index + 1;
        }
        else if (map < maps.Count - 1)
        {
            playerProfile.currentMapIndex = map + 1;
            missionIndex = 0;
        }
        SaveGame();
    }

    /// <summary>
    /// Saves the profile, with the current mission index and skill charges spent in play.
    /// </summary>
    public void SaveGame()
    {
        playerProfile.missionIndex = missionIndex;
        PlayerPrefs.SetString(profileKey, JsonUtility.ToJson(playerProfile));
        PlayerPrefs.Save();
    }
    #endregion
}
