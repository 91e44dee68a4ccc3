/// <summary>
/// One wave of a mission. Times are in milliseconds; bossid is the string "null" when the wave
/// has no boss. etypeN is the level of monster kind N+1 and echanceN its spawn chance in percent.
/// </summary>
public class Wave
{
    public string bossid;

    public int sum_time;
    public int min_refresh_time;
    public int max_refesh_time;

    public int etype0, etype1, etype2, etype3, etype4, etype5, etype6, etype7, etype8, etype9, etype10;
    public int echance0, echance1, echance2, echance3, echance4, echance5, echance6, echance7, echance8, echance9, echance10;
}
