/*
 * Keeps the client-side state of the Facebook feature and handles its server traffic. OnAppInit
 * registers a handler for each server reply, and the Send/Fetch/Donate methods send requests
 * through PluginApp.network. The handlers store the friend list, donation state, like reward, city
 * level and build config, then raise OnFriendInfoUpdate, OnDonateInfoUpdate or OnLikeUpdate so
 * listeners can refresh. A full friend fetch replaces all of this state, while incremental updates
 * merge into friendList by player id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PackFacebook;

public class FacebookModel : Model {
    
    public FacebookControl control;
    /// <summary>
    /// Each public event wraps a private delegate so only this class can raise it; the field stays
    /// null until someone subscribes, so the handlers check for null before invoking it.
    /// </summary>
    private Action OnFriendInfoUpdateTemp;
    public event Action OnFriendInfoUpdate {
        add { OnFriendInfoUpdateTemp += value; }
        remove { OnFriendInfoUpdateTemp -= value; }
    }

    /// <summary>
    /// RecvGetMyFriend swaps in a new list object, so a caller holding an older reference keeps the
    /// old contents.
    /// </summary>
    public List<fb_friend> friendList = new List<fb_friend>();
    
    private Action OnDonateInfoUpdateTemp;
    public event Action OnDonateInfoUpdate {
        add { OnDonateInfoUpdateTemp += value; }
        remove { OnDonateInfoUpdateTemp -= value; }
    }

    private Action OnLikeUpdateTemp;
    public event Action OnLikeUpdate {
        add { OnLikeUpdateTemp += value; }
        remove { OnLikeUpdateTemp -= value; }
    }
    
    public Hashtable like_reward;
    
	/// <summary>
	/// Read only through DonateInfo, which clears the daily pid lists when the day has changed.
	/// </summary>
	private donate_info _donateInfo;
    
    private build_info _build_info;
    public build_info BuildInfo {
        get { return _build_info; }
    }
    
    /// <summary>
    /// Written by the full friend fetch and by the upgrade reply.
    /// </summary>
    public int citylevel;
	
    private Regex m_matchfacebookid;
	
    /// <summary>
    /// Handlers are registered only here, so this must run before any request's reply can update
    /// the model.
    /// </summary>
    public override void OnAppInit() {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FACEBOOK_GET_FRIEND_INFO, RecvGetMyFriend,
                              typeof(B2C_FACEBOOK_GET_FRIEND_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FACEBOOK_GET_FRIEND_UPDATE,
                              RecvUpdateMyFriend, typeof(B2C_FACEBOOK_GET_FRIEND_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FACEBOOK_DONATE_RECV, RecvUpdateNaili,
                              typeof(B2C_FACEBOOK_DONATE_RECV));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_FACEBOOK_MARK_FETCH_REWRAD, RecvGetLikeReward,
                              typeof(M2C_FACEBOOK_MARK_FETCH_REWRAD));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_FACEBOOK_FETCH_DONATE, RecvFetchNaili,
			                  typeof(B2C_FACEBOOK_FETCH_DONATE));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_FACEBOOK_DONATE, RecvDonateNaili,
			                  typeof(B2C_FACEBOOK_DONATE));
        
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FACEBOOK_ADD_GAME_FRIEND, RecvAddToGameFriend,
			                  typeof(B2C_FACEBOOK_ADD_GAME_FRIEND));
		
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FACEBOOK_ADD_FRIEND, RecvInviteOK,
                              typeof(B2C_FACEBOOK_ADD_FRIEND));
		
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FACEBOOK_BUILD_UPGRADE, RecvFriendshipCityUpgrade,
			                  typeof(B2C_FACEBOOK_BUILD_UPGRADE));
        
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FACEBOOK_UPLOAD_FBID, RecvUpdateOk,
			                  typeof(B2C_FACEBOOK_UPLOAD_FBID));
    }
    
    /// <summary>
    /// Only friendList is cleared; donation, build, like and city level data stay until the next
    /// full fetch replaces them.
    /// </summary>
    public override void OnRestart() {
        friendList.Clear();
    }
    
    /// <summary>
    /// Linear search that returns the first entry with a matching player_id, or null if there is
    /// none.
    /// </summary>
    public fb_friend GetFriendByPid(uint pid) {
        foreach (var item in friendList) {
            if (item.player_id == pid) {
                return item;
            }
        }
        return null;
    }
    
    /// <summary>
    /// An update for a known player copies its fields onto the existing object, so references held
    /// elsewhere see the change; an unknown player is appended.
    /// </summary>
    private void updateFriend(fb_friend info) {
        fb_friend bak = GetFriendByPid(info.player_id);
        if (bak != null) {
            ConvertUtils.CopyProbufFields(info, bak);
            return;
        }
        
        friendList.Add(info);
    }
    
    public void SendMyFacebookInfo(string facebookid, string pic, string name) {
        Log.LogInfo("FacebookPlugin send my facebook info, {0}, {1}, {2}", facebookid, pic, name);
        C2B_FACEBOOK_UPLOAD_FBID protoInfo = new C2B_FACEBOOK_UPLOAD_FBID();
        protoInfo.fb_id = facebookid;
        protoInfo.fb_info = new facebook_info();
        protoInfo.fb_info.fb_id = facebookid;
        protoInfo.fb_info.picture = pic;
        protoInfo.fb_info.name = name;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FACEBOOK_UPLOAD_FBID, protoInfo);
    }
    
    /// <summary>
    /// Only shows a confirmation tip; the reply's contents are not read.
    /// </summary>
    private void RecvUpdateOk(object obj) {
        B2C_FACEBOOK_UPLOAD_FBID info  = obj as B2C_FACEBOOK_UPLOAD_FBID; 
        BaseMM.notice.ShowTip(Lang.GetString("TXT_FACEBOOK_UPDATE_OK"));
    }

    
    /// <summary>
    /// 发送邀请游戏
    /// </summary>
    public void SendInviteOK(string idliststr) {
        C2B_FACEBOOK_ADD_FRIEND protoInfo = new C2B_FACEBOOK_ADD_FRIEND();
        protoInfo.fb_ids = new List<string>();
        Log.LogInfo("FacebookPlugin send invite, idlist is {0}", idliststr);
        
        string[] idlist;
        
		// On iOS the id string is read with the regex, taking capture group 1 of each match; on
		// other platforms it is split on '|'.
		bool isiOS = BuilderConfig.os_name == "iOS";

        if (isiOS) {
            MatchCollection ms = m_matchfacebookid.Matches(idliststr);

            for (int i = 0; i < ms.Count; i++) {
                string addstr = ms[i].Groups[1].Value;
                protoInfo.fb_ids.Add(addstr);
            }
        } else {
		    // For example, "a||b|" splits into "a", "", "b", "", and the empty entries are
		    // skipped, so only a and b are sent.
		    idlist = idliststr.Split('|');

		    Log.LogInfo("FacebookPlugin getlist length = {0}", idlist.Length);

		    for (int i = 0; i < idlist.Length; i++) {
			    if (idlist[i] == "") {
                    continue;
			    }
			
			    protoInfo.fb_ids.Add(idlist[i]);
		    }
        }

        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FACEBOOK_ADD_FRIEND, protoInfo);
    }

    private void RecvInviteOK(object obj) {
        // The reply is cast but nothing else is done with it.
        B2C_FACEBOOK_ADD_FRIEND info  = obj as B2C_FACEBOOK_ADD_FRIEND; 
    }
    
    /// <summary>
    /// 获取所有好友
    /// </summary>
    public void SendGetMyFriend() {
        var request = new C2B_FACEBOOK_GET_FRIEND_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FACEBOOK_GET_FRIEND_INFO, request);
    }
    
    //升序排序
    private int _build_conf_cmp(build_conf a, build_conf b) {
        int ret = 0;
        if (a.level > b.level) {
            ret = 1;
        } else if (a.level < b.level) {
            ret = -1;
        } else {
            ret = 0;
        }
        return ret;
    }
    
    //收到了获取好友回复
    private void RecvGetMyFriend(object obj) {
        B2C_FACEBOOK_GET_FRIEND_INFO info = obj as B2C_FACEBOOK_GET_FRIEND_INFO;
        // The list is replaced outright rather than merged, unlike the incremental update below.
        friendList = info.friends;
        
        _donateInfo = info.donates;
        
        like_reward = info.mark_reward;
        
        citylevel = info.build_level;
        
        _build_info = info.build;
        
        // Sorts in place so that level_2_conf is ordered by ascending level.
        _build_info.level_2_conf.Sort(_build_conf_cmp);
        
        // The friend event fires before the donate event, so friend listeners run first.
        if (OnFriendInfoUpdateTemp != null) {
            OnFriendInfoUpdateTemp();
        }
        
        if (OnDonateInfoUpdateTemp == null) return;

        OnDonateInfoUpdateTemp();
    }
    
    //收到了增量更新
    private void RecvUpdateMyFriend(object obj) {
        B2C_FACEBOOK_GET_FRIEND_UPDATE info = obj as B2C_FACEBOOK_GET_FRIEND_UPDATE;

        // Each friend in the reply is merged through updateFriend, then friend listeners are
        // notified once.
        for (int i = 0; i < info.friends.Count; i++) {
            updateFriend(info.friends[i]);
        }
        if (OnFriendInfoUpdateTemp == null) return;

        OnFriendInfoUpdateTemp();
    }

    
    /// <summary>
    /// 获取点赞奖励
    /// </summary>
    public void SendGetLikeReward() {
        C2M_FACEBOOK_MARK_FETCH_REWRAD send = new C2M_FACEBOOK_MARK_FETCH_REWRAD();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_FACEBOOK_MARK_FETCH_REWRAD, send);
    }

    private void RecvGetLikeReward(object obj) {
        // The reply's contents are unused; only the like event is raised.
        var recv = (obj as M2C_FACEBOOK_MARK_FETCH_REWRAD);
        if (OnLikeUpdateTemp == null) return;

        OnLikeUpdateTemp();
    }
    
	//属于此plugin数据
	/// <summary>
    /// Donate info
    /// </summary>
    public donate_info DonateInfo {
        get {
            if (_donateInfo == null) {
                return null;
            }
            
            // Daily reset: when last_donate falls on a different server date than now, send_pids
            // and recv_pids are cleared on the cached object before it is returned. For example,
            // with a last donation yesterday at 23:00, today's first read returns both lists
            // empty.
            var now     = TimeUtils.GetServerTimeAsDateTime();
            var reset_tm = TimeUtils.GetServerTimeAsDateTime_AtSec((int)_donateInfo.last_donate);
            
            if (now.Date == reset_tm.Date) {
                return _donateInfo;
            }
            
            _donateInfo.send_pids.Clear();
            
            _donateInfo.recv_pids.Clear();
            
            return _donateInfo;
		}
    }
	
	public void DonateNaili() {
		var request = new C2B_FACEBOOK_DONATE();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FACEBOOK_DONATE, request);
	}
	
	/// <summary>
	/// recv Donate Naili protomsg, update donateInfo
	/// </summary>
	/// <param name="obj">Object.</param>
	private void RecvDonateNaili(object obj) {
		var recv = (B2C_FACEBOOK_DONATE)obj;
		// The whole donation object from the reply replaces the cached one, including its pid
		// lists.
		_donateInfo = recv.donates;
		BaseMM.notice.ShowTip(Lang.GetString("TXT_FACEBOOK_SEND_DONATE_OK"));
        if (OnDonateInfoUpdateTemp == null) return;

        OnDonateInfoUpdateTemp();
	}
	
	public void FetchNaili() {
		var request = new C2B_FACEBOOK_FETCH_DONATE();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FACEBOOK_FETCH_DONATE, request);
	}
	
	//fetch donate push message, update donateinfo
	private void RecvFetchNaili(object obj) {
		var recv = (B2C_FACEBOOK_FETCH_DONATE)obj;
		_donateInfo = recv.donates;
		BaseMM.notice.ShowTip(Lang.GetString("TXT_FACEBOOK_RECVE_DONATE_OK"));
        if (OnDonateInfoUpdateTemp == null) return;

        OnDonateInfoUpdateTemp();
	}
	
	//receive donate Naili update, update donateInfo
	private void RecvUpdateNaili(object obj) {
		var recv = (B2C_FACEBOOK_DONATE_RECV)obj;
		// Same as the donate and fetch replies, but no tip is shown.
		_donateInfo = recv.donates;
        if (OnDonateInfoUpdateTemp == null) return;

        OnDonateInfoUpdateTemp();
	}
	
	//发送添加好友请求
	public void AddToGameFriend(uint play_id) {
		C2B_FACEBOOK_ADD_GAME_FRIEND send;
		send = new C2B_FACEBOOK_ADD_GAME_FRIEND();
		
		send.player_id = play_id;
		
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FACEBOOK_ADD_GAME_FRIEND, send);
	}
	
	//发送添加好友请求之后的求返回
	private void RecvAddToGameFriend(object obj) {
		// Only shows a tip; the reply is not read.
		BaseMM.notice.ShowTip(Lang.GetString("TXT_FACEBOOK_SEND_GAME_REQUEST")); 
	}
	
	/// <summary>
	/// 发送升级请求
	/// </summary>
	public void SendFriendshipCityUpgrade() {
		var request = new C2B_FACEBOOK_BUILD_UPGRADE();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FACEBOOK_BUILD_UPGRADE, request);
	}
	
    //收到升级协议
    public void RecvFriendshipCityUpgrade(object obj) {

        // Only citylevel is taken from the reply; _build_info keeps its configs, and the friend
        // event is raised instead of the donate event.
        var recv = obj as B2C_FACEBOOK_BUILD_UPGRADE;
        
        citylevel = recv.build_level;
        BaseMM.notice.ShowTip(Lang.GetString("TXT_FACEBOOK_SEND_UPGRADE"));
        
        if (OnFriendInfoUpdateTemp == null) return;
        
        OnFriendInfoUpdateTemp();
    }
}
