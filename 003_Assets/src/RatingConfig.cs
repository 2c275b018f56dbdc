/*
 * Plain data holder: integer settings plus one untyped Hashtable, no logic.
 */
using System.Collections;

class RatingConfig
{
    public int is_open;
    public int cd_seconds;
    public int level_begin;
    public int level_end;
    public int time_begin;
    public int time_end;
    public Hashtable url_map;
}
