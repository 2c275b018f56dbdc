/*
 * Groups AchieveItem entries under one achievement type with its id and name.
 */
using System.Collections.Generic;
using entity;

public class AchieveTypeInfo
{
    public List<AchieveItem> itemlist;
    public int type_id;
    public string name;
    public bool redflag;
}
