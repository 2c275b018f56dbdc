/*
 * Groups LevelStrong entries under one display name and type id.
 */
using System.Collections.Generic;

public class StrongInfo
{
    public List<LevelStrong> itemlist;

    public string strongname;

    public int strongtypeid;
}
