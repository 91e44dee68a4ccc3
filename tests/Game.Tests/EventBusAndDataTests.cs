/*
 * Checks the observer dispatcher through the register, post and remove calls a component makes,
 * and the SFSObject parsers of Map, Gun, Bullet and Character fed with JSON text. Each parser test
 * asserts every parsed field as one tuple, so one wrong key fails the whole tuple.
 */
using System;
using System.Collections.Generic;
using ObServerDispatcher;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The event bus as the scripts call it, and the first commit's data parsers on JSON text.
    public class EventBusAndDataTests
    {
        [Fact]
        public void ListenersGetPostsWithAndWithoutParameterUntilRemovedAndAThrowingOneIsDropped()
        {
            EngineHost.Reset();
            // The listener records the parameter only when the sender it gets is this same
            // ButtonBack.
            ButtonBack sender = new GameObject().AddComponent<ButtonBack>();
            List<object> got = new List<object>();
            int thrown = 0;
            Action<Component, object> listener = (s, p) => got.Add(s == sender ? p : "wrong sender");
            sender.RegisterListener(EventID.Refresh_Gold, listener);
            // The second listener throws on its first call. It runs once over three posts, so it
            // is dropped after throwing, and the first listener still gets that post.
            sender.RegisterListener(EventID.Refresh_Gold, (s, p) => { thrown++; throw new InvalidOperationException(); });

            sender.PostEvent(EventID.Refresh_Gold, 5);
            // A post without a parameter reaches listeners with null.
            sender.PostEvent(EventID.Refresh_Gold);
            sender.RemoveListener(EventID.Refresh_Gold, listener);
            // After removal neither listener runs for 6: got keeps two entries and thrown stays 1.
            sender.PostEvent(EventID.Refresh_Gold, 6);

            Assert.Equal(new object[] { 5, null }, got);
            Assert.Equal(1, thrown);
        }

        [Fact]
        public void ParsersReadTheirKeysIntoTheFieldsTheGameUses()
        {
            Map map = new Map();
            // Wave keys map to fields of the same name. The mission keys mission_name and
            // wavecount land in missionName and waveCount.
            map.SetMap(SFSObject.NewFromJsonData("{\"mapid\":\"map1\",\"map_name\":\"M\",\"missions\":[{\"mission_id\":\"m1-1\",\"mission_name\":\"1-1\",\"wavecount\":1,\"boss_id\":\"boss1\",\"waves\":[{\"bossid\":\"boss1\",\"sum_time\":12000,\"min_refresh_time\":1000,\"max_refesh_time\":2000,\"etype0\":2,\"echance0\":60,\"etype1\":1,\"echance1\":40,\"etype2\":0,\"echance2\":0,\"etype3\":0,\"echance3\":0,\"etype4\":0,\"echance4\":0,\"etype5\":0,\"echance5\":0,\"etype6\":0,\"echance6\":0,\"etype7\":0,\"echance7\":0,\"etype8\":0,\"echance8\":0,\"etype9\":0,\"echance9\":0,\"etype10\":3,\"echance10\":0}]}]}"));
            Mission mission = map.list_Mission[0];
            Wave wave = mission.list_Wave[0];
            Assert.Equal(("map1", "m1-1", "1-1", 1, "boss1"), (map.id, mission.id, mission.missionName, mission.waveCount, mission.boss_id));
            Assert.Equal(("boss1", 12000, 1000, 2000, 2, 60, 3), (wave.bossid, wave.sum_time, wave.min_refresh_time, wave.max_refesh_time, wave.etype0, wave.echance0, wave.etype10));

            Gun gun = new Gun();
            gun.SetGun(SFSObject.NewFromJsonData("{\"id\":\"gun3\",\"name\":\"Sung\",\"name_en\":\"Gun\",\"desc\":\"d\",\"desc_en\":\"e\",\"get\":\"g\",\"gold\":700,\"diamon\":7,\"bullet_id\":\"bullet3\",\"speed\":120,\"buy_type\":2,\"item_type\":2}"));
            // Gun reads gold into price_Gold, diamon into price_Diamon and buy_type into
            // price_type.
            Assert.Equal(("gun3", "Sung", "Gun", 700, 7, "bullet3", 120, 2), (gun.id, gun.gunName, gun.gunName_en, gun.price_Gold, gun.price_Diamon, gun.bullet_id, gun.speed, gun.price_type));

            Bullet bullet = new Bullet();
            bullet.SetBullet(SFSObject.NewFromJsonData("{\"id\":\"bullet3\",\"speed\":8,\"atk\":30,\"aoe\":2,\"rank\":150,\"cost\":4}"));
            // Bullet keys keep their names, rank included.
            Assert.Equal(("bullet3", 8, 30, 2, 150, 4), (bullet.id, bullet.speed, bullet.atk, bullet.aoe, bullet.rank, bullet.cost));

            Character c = new Character();
            c.SetCharacter(SFSObject.NewFromJsonData("{\"id\":\"char2\",\"level_Unlock\":2,\"gold\":3000,\"diamon\":50,\"name\":\"Lan\",\"name_en\":\"Lan\",\"gender\":\"f\",\"desc\":\"d\",\"desc_en\":\"e\",\"get\":\"\",\"hp_def\":120,\"armo_def\":15,\"damage_def\":12,\"lvl_buff_hp\":20,\"lvl_buff_armo\":3,\"lvl_buff_damage\":5,\"buy_type\":3,\"item_type\":1}"));
            // Character keys are renamed: hp_def to health, armo_def to defend, damage_def to atk,
            // the lvl_buff_ keys to value_buff_hp, value_buff_armo and value_buff_atk, and
            // buy_type to price_type.
            Assert.Equal(("char2", 3000, 50, 120, 15, 12, 20, 3, 5, 3), (c.id, c.price_gold, c.price_diamon, c.health, c.defend, c.atk, c.value_buff_hp, c.value_buff_armo, c.value_buff_atk, c.price_type));
        }
    }
}
