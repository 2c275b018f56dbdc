/*
 * Plain data holder bundling an invite's text, target friend, gang flag, team details and two
 * entity records.
 */
using UnityEngine;

public class TeamInviteParam
{
    public string content;
    public entity.FriendsData target;
    public bool is_gang_invite;
    public PackTeam.team_detail_info team_info;
    public entity.ActiveBase abase;
    public entity.ActiveSubBase abase2;
}
