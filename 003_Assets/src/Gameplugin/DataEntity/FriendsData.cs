using PBCInvite;
using ns_im_friend;
using GF.UI;
using PackNest;
using GF.Service;
using BM;
using Proto;
using UnityEngine;
using GF;
using game_presentation.result_page;
using PageCommonOperate;
using GF.Platform.PlatformUtil;
using GameBase;
using PBCRoom;
using ns_room_base;
using GF.ProtoGen;

public class TeamInviteParam
{
    public string content;
    public entity.FriendsData target;
    public bool is_gang_invite;
    public PackTeam.team_detail_info team_info;
    public entity.ActiveBase abase;
    public entity.ActiveSubBase abase2;
}
