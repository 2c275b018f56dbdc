/*
 * Plain data holder for one achievement: its base stamp, plus score, level, reward and flag state.
 */
using entity;
using UnityEngine;

public class AchieveItem
{
    public AchieveStamp baseinfo;
    public int score;
    public bool redflag;
    public bool has_get_reward;
    public int level;
    public bool open_flag;
    public bool can_uplevel;
    public SimpleEffect btn_effect;
}
