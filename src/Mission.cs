/*
 * A mission's header data plus a wave list, created empty for Map.SetMap to fill.
 */
using System.Collections.Generic;

public class Mission
{
    public string id;
    public string missionName;

    public int waveCount;

    public string boss_id;
    public List<Wave> list_Wave;

    public Mission()
    {
        list_Wave = new List<Wave>();
    }

}
