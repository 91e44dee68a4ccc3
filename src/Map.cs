/*
 * Builds a map's mission tree from one server SFS object. SetMap reads the map id and name. For
 * each entry of the missions array it creates a Mission with its header fields. Nested inside, it
 * adds one Wave per entry of that mission's waves array. SetMap appends to list_Mission without
 * clearing it, so calling it twice on the same Map keeps the earlier missions too.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;

public class Map
{
    public string id;
    public string mapName;

    public List<Mission> list_Mission;

    public Map ()
    {
        list_Mission = new List<Mission>();
    }

    public void SetMap(ISFSObject obj)
    {
        this.id = obj.GetUtfString("mapid");
        this.mapName = obj.GetUtfString("map_name");

        ISFSArray listMission = obj.GetSFSArray("missions");

        for(int i = 0; i < listMission.Size(); i++)
        {
            ISFSObject missionObj = listMission.GetSFSObject(i);
            Mission mission = new Mission();
            mission.id = missionObj.GetUtfString("mission_id");
            mission.missionName = missionObj.GetUtfString("mission_name");
            // waveCount is stored as sent and is never compared with the number of entries in
            // waves.
            mission.waveCount = missionObj.GetInt("wavecount");
            mission.boss_id = missionObj.GetUtfString("boss_id");

            ISFSArray listWave = missionObj.GetSFSArray("waves");
            for(int j = 0; j < listWave.Size(); j++)
            {
                Wave wave = new Wave();
                ISFSObject waveObj = listWave.GetSFSObject(j);
                wave.bossid = waveObj.GetUtfString("bossid");
                wave.sum_time = waveObj.GetInt("sum_time");
                wave.min_refresh_time = waveObj.GetInt("min_refresh_time");
                // The key is max_refesh_time, spelled unlike min_refresh_time on the line above;
                // it must match the server's key exactly or the value is not read.
                wave.max_refesh_time = waveObj.GetInt("max_refesh_time");
                // Eleven type/chance pairs, indices 0 to 10, are copied one to one; nothing here
                // checks their values or that the chances add up to any total.
                wave.etype0 = waveObj.GetInt("etype0");
                wave.echance0 = waveObj.GetInt("echance0");
                wave.etype1 = waveObj.GetInt("etype1");
                wave.echance1 = waveObj.GetInt("echance1");
                wave.etype2 = waveObj.GetInt("etype2");
                wave.echance2 = waveObj.GetInt("echance2");
                wave.etype3 = waveObj.GetInt("etype3");
                wave.echance3 = waveObj.GetInt("echance3");
                wave.etype4 = waveObj.GetInt("etype4");
                wave.echance4 = waveObj.GetInt("echance4");
                wave.etype5 = waveObj.GetInt("etype5");
                wave.echance5 = waveObj.GetInt("echance5");
                wave.etype6 = waveObj.GetInt("etype6");
                wave.echance6 = waveObj.GetInt("echance6");
                wave.etype7 = waveObj.GetInt("etype7");
                wave.echance7 = waveObj.GetInt("echance7");
                wave.etype8 = waveObj.GetInt("etype8");
                wave.echance8 = waveObj.GetInt("echance8");
                wave.etype9 = waveObj.GetInt("etype9");
                wave.echance9 = waveObj.GetInt("echance9");
                wave.etype10 = waveObj.GetInt("etype10");
                wave.echance10 = waveObj.GetInt("echance10");
                
                // list_Wave is never null here because the Mission constructor creates it.
                mission.list_Wave.Add(wave);
            }

            this.list_Mission.Add(mission);
        }
    }
}
