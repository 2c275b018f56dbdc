/*
 * Data holders: a list of suit entries, each with an id, base data, rolesuitinfo and two flags,
 * plus used_suiid.
 */
using PackBianshen;
using System.Collections.Generic;
public class Bianshen_suitinfo
{
    public int suit_id;
    public entity.BianshenBase base_info;
    public bianshen_suit rolesuitinfo;
    public bool active;
    public bool redflag;
}
public class Bianshen_info
{
    public List<Bianshen_suitinfo> suitlist;
    public int used_suiid;
}
