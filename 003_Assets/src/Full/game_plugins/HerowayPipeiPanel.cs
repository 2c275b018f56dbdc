/*
 * Shows a team's matchmaking room: one list entry per team member who also has an entry in the
 * model's match list, with a 3D role figure for each entry rendered into a RawImage. Data comes
 * from the shared heroway model. OnShow either draws at once or asks the server for team info.
 * updateview rebuilds the list, places each figure over its list entry and picks which buttons
 * show from pipei_status and lunkong_flag. Three text handlers work out countdown and status
 * strings from the model and server time. Clicks send match, cancel or invite requests, and
 * dragging a list entry turns its figure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HerowayPipeiPanel : mygui2.MyPanel2
{
	/// <summary>
	/// Holds one entry per shown member. Each entry carries its team_member as data, and its
	/// position in the list picks the room tag ("role"+index) of the figure drawn over it.
	/// </summary>
	UnityEngine.UI.List m_roomlist;
	GuiMultiAppearRoom m_room;
	RawImage m_room_img;
	ChatShowListPanel _chat_bar;
	HerowayModel m_model;
		
	protected override void OnInit ()
	{
		// The room draws into m_room_img, so SetImage must run after both exist. OnTerm destroys
		// the room and sets the field to null.
		m_room = CustomRoom.CreateRoom<GuiMultiAppearRoom>(678772);
		m_room_img = this.FindChild<RawImage>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(333338));
		m_model = PluginMM.heroway.model;		
		m_roomlist = this.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(551032)).GetComponent<UnityEngine.UI.List>();		
		m_room.SetImage(m_room_img);
		m_room.SetCameraOrtho(2f,0.1f,20f);
	}
	
	protected override void OnTerm ()
	{
		bool var_exists = m_room!=null;
		if(!var_exists){
			return;
		}
		m_room.Destroy();
		m_room = null;
	}
	
	protected override void OnShow ()
	{
		// When team info is missing, this only sends a request and returns. The view is not drawn
		// here.
		PackHeroWay.team_detail_info my_teaminfo = m_model.my_teaminfo;
		bool var_exists = my_teaminfo!=null;
		if(var_exists){
			updateview();
		}
		else{
			PluginMM.heroway.model.SendGetMyteamInfo();
			return;
		}
		
	}
	
	/// <summary>
	/// Returns the first match_member whose unique_key equals user_key. It returns null when the
	/// model's member list is null or has no such key.
	/// </summary>
	private PackHeroWay.match_member Get_matchinfo (string user_key)
	{
		PackHeroWay.match_member curinfo = null;
		List<PackHeroWay.match_member> member_list = m_model.members;
		bool var_exists = member_list!=null;
		if(var_exists){
			curinfo = member_list.Find(x => x.unique_key == user_key);
		}
		return curinfo;
	}
	
	public override bool OnPressBack ()
	{
		PluginMM.scene.CurrentBehavior.OnClickLeave();
		return false;
	}
	
	void updateview ()
	{
		// Skips all work while the panel is hidden, so a call made then changes nothing on screen.
		bool var_visible = base.Visible;
		if(!var_visible){
			return;
		}
		var var_mainwin = this.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(224990));
		var var_txt_desc = this.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232298));
		var var_txt_team_desc = this.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(679924));
		var var_characterwin = var_mainwin.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(586588));
		var var_btn_zhunbeizhong = var_mainwin.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(343986));
		var var_btn_yaoqing = var_mainwin.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(328312));
		m_roomlist.RemoveAllItems();
		PackHeroWay.team_detail_info my_teaminfo = m_model.my_teaminfo;
		bool var_exists = my_teaminfo!=null;
		if(!var_exists){
			Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(679950));
			return;
		}
		var var_txt_tank = this.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(282180));
		var_txt_tank.SetText(my_teaminfo.title);
		bool var_exists1 = m_model.members!=null;
		// With no match list, the main window and description are hidden, but the title set above
		// stays.
		if(!var_exists1){
			Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(679988));
			var_mainwin.SetActive(false);
			var_txt_desc.SetActive(false);
			return;
		}
		
		// Each matched member overwrites this flag, so only the last matched member's is_pking
		// decides whether the main window is hidden. If no member matches, it stays false.
		bool is_playing = false;
		int i = 0;
		while (true) {
			bool var_exists3 = i < my_teaminfo.members.Count;
			if(!var_exists3){
				break;
			}
			PackHeroWay.team_member memberinfo = my_teaminfo.members[i];
			// Team members with no match entry get no list item, so the list can be shorter than
			// the team.
			PackHeroWay.match_member matchinfo = Get_matchinfo(memberinfo.unique_key);
			bool var_exists7 = matchinfo!=null;
			if(var_exists7){
				is_playing = matchinfo.is_pking;
				GameObject itemobj = m_roomlist.AddItem();
				itemobj.SetData(memberinfo);
				var var_infowin = itemobj.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(414490));
				var_infowin.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962)).SetText(memberinfo.nick);
				var_infowin.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(335738)).SetText(Lang.GetString(678804,memberinfo.fc));
			}
			i++;
		}
		// Layout is rebuilt before positions are read below. Without it, item transforms may not
		// yet hold their final places when figures are placed over them.
		m_roomlist.RebuildSelfLayout(true);
		m_room_img.RebuildSelfLayout(true);
		i = 0;
		while (true) {
			// Only tags role0 and role1 are cleared here. Figures for list items beyond the second
			// are set in the next loop but not cleared first.
			bool var_exists2 = i < 2;
			if(!var_exists2){
				break;
			}
			string roomtag = "role"+i;
			m_room.ClearAppear(roomtag);
			i++;
		}
		RectTransform var_room_rect = m_room_img.transform as RectTransform;
		int j = 0;
		while (true) {
			bool var_exists4 = j < m_roomlist.ItemCount;
			if(!var_exists4){
				break;
			}
			string roomtag = "role"+j;
			GameObject itemobj = m_roomlist.GetItem(j);
			PackHeroWay.team_member memberinfo = itemobj.GetData() as PackHeroWay.team_member;
			Transform var_postrans = itemobj.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(364876)).transform;
			// Converts the item's anchor child into the room image's rect, then into a view
			// position, so each figure stands over its own list entry.
			Vector3 var_pos = TransformUtils.CalculatePos2(var_postrans,Vector3.zero,var_room_rect);
			Vector2 var_viewpos = TransformUtils.GetViewPos(var_room_rect,var_pos);
			RoleAppearData appear_data = RoleAppearData.FromTeamAppear(memberinfo.appear_base_data);
			m_room.SetAppearPos(roomtag,var_viewpos,Vector3.zero,10f,0f);
			m_room.SetAppearData(roomtag,appear_data,1f);
			j++;
		}
		
		var_mainwin.SetActive(!is_playing);
		var_txt_desc.GetComponent<Text>().SetDynText( new mygui2.GetDynTextHandler(GetDescTextDync),null,0.5f);
		var_txt_desc.SetActive(true);
		var_txt_team_desc.GetComponent<Text>().SetDynText( new mygui2.GetDynTextHandler(GetStatus),null,0.5f);
		var_characterwin.SetActive(false);
		var_btn_zhunbeizhong.SetActive(false);
		var_btn_yaoqing.SetActive(false);
		var_characterwin.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994)).GetComponent<Text>().SetDynText( new mygui2.GetDynTextHandler(GetPipeiBtnStatus),null,0.5f);
		
		// pipei_status 1 without lunkong_flag shows the character window, plus the invite button
		// only when the team has more than one member and the match list is null or has fewer than
		// two entries. With lunkong_flag it shows the character window and the zhunbeizhong
		// button. Status 2 shows only zhunbeizhong, and any other status leaves all three hidden.
		bool var_exists6 = m_model.pipei_status == 1;
		if(var_exists6){
			bool var_exists43 = m_model.lunkong_flag;
			if(!var_exists43){
				var_characterwin.SetActive(true);
				bool var_exists11 = my_teaminfo.members.Count > 1;
				bool var_exists12 = PluginMM.heroway.model.members==null  ||  PluginMM.heroway.model.members.Count < 2;
				var_btn_yaoqing.SetActive(var_exists11 && var_exists12);
			}
			else{
				var_characterwin.SetActive(true);
				var_btn_zhunbeizhong.SetActive(true);
			}
		}
		else{
			bool var_exists30 = m_model.pipei_status == 2;
			if(var_exists30){
				var_btn_zhunbeizhong.SetActive(true);
			}
		}
	}
	
	string GetPipeiBtnStatus (UnityEngine.UI.Text text, object data)
	{
		string str = "";
		bool var_exists66 = m_model.pipei_status == 1;
		if(!var_exists66){
			str = Lang.GetString(679894);
		}
		else{
			bool var_exists = m_model.lunkong_flag;
			if(!var_exists){
				str = Lang.GetString(679894);
			}
			else{
				// Seconds left until lukong_endstamp, e.g. endstamp 1005 at server time 1000 gives
				// 5, which is shown. Zero still shows the countdown. Only a negative value sends a
				// new match request, and this happens on every call that finds it negative.
				int retry_time = m_model.lukong_endstamp - TimeUtils.GetServerTimeSec();
				bool var_exists29 = retry_time<0;
				if(var_exists29){
					str = Lang.GetString(679894);
					PluginMM.heroway.model.SendPipei();
				}
				else{
					str = Lang.GetString(680022,retry_time);
				}
			}
		}
		return str;
	}
			
	string GetStatus (UnityEngine.UI.Text text, object data)
	{
		int time = 0;
		var str = "";
		bool var_exists32 = m_model.pipei_status == 2;
		if(var_exists32){
			// Counts down to 30 seconds after end_timestamp, floored at zero. For example, end
			// 1000 at time 1010 gives 20, and at time 1040 gives -10, which becomes 0.
			time = m_model.end_timestamp + 30 - TimeUtils.GetServerTimeSec();
			bool var_exists13 = time>= 0;
			if(!var_exists13){
				time = 0;
			}
			str = Lang.GetString(680070,time);
		}
		else{
			bool var_exists42 = m_model.pipei_status == 1;
			if(var_exists42){
				bool var_exists = m_model.lunkong_flag;
				if(var_exists){
					str = Lang.GetString(680110,m_model.lunkong_honor);
				}
			}
		}
		return str;
	}
	
	string GetDescTextDync (UnityEngine.UI.Text text, object data)
	{
		string str = "";
		bool var_exists44 = m_model.pipei_status == 3;
		if(var_exists44){
			// Only in status 3 does this use team score, local rank and a "today/max" honor pair,
			// e.g. "40/100". Every other status gets one fixed string.
			str = Lang.GetString(680208,m_model.my_teaminfo.score,m_model.local_rank,PluginMM.g3v3.model.TodayGetHonor+"/"+PluginMM.g3v3.model.max_p_point);
		}
		else{
			str = Lang.GetString(680152);
		}
		return str;
	}
	
	protected override void OnClick (string id)
	{
		bool var_exists48 = id == "btn_yaoqing";
		if(var_exists48){
			string my_key = PluginMM.role.model.role.unique_key;
			PackHeroWay.team_member curmemberinfo = null;
			int i = 0;
			while (true) {
				// Sends an invite to the first member whose key is not this role's own key. If
				// every member has the player's key, it logs an error instead.
				bool var_exists49 = i < m_model.my_teaminfo.members.Count;
				if(!var_exists49){
					break;
				}
				curmemberinfo = m_model.my_teaminfo.members[i];
				bool var_exists47 = curmemberinfo.unique_key != my_key;
				if(var_exists47){
					PluginMM.chat_sys.model.sendChatSecretSimple(curmemberinfo.unique_key, "id_heroway", JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(254538), null);
					return;
				}
				i++;
			}
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(680246));
			return;
		}
		bool var_exists = id == "jiesuan";
		if(var_exists){
			PluginMM.scene.CurrentBehavior.OnClickLeave();
			return;
		}
		bool var_exists11 = id == "characterwin";
		if(var_exists11){
			// With two or more list entries, the match request goes out at once. Otherwise a
			// yes/no box with an empty title asks first, and the request is sent only on yes.
			bool var_exists35 = m_roomlist.ItemCount >= 2;
			if(var_exists35){
				PluginMM.heroway.model.SendPipei();
				return;
			}
			string str = "";
			CommonMessagePanel.ShowYesNo(str ,Lang.GetString(680290),()=>{
				PluginMM.heroway.model.SendPipei();
			},null);
			return;
		}
		bool var_exists24 = id == "btn_quxiao";
		if(var_exists24){
			PluginMM.heroway.model.SendPipeiCancel();
			return;
		}
	}
	
	protected override void OnDrag(string id)
	{
		PackHeroWay.team_member memberinfo = mygui_ext.FindData<PackHeroWay.team_member>(_cur_sender);
		bool var_exists = memberinfo == null;
		if(var_exists){
			return;
		}
		int find_index = this._cur_sender.transform.GetSiblingIndex();
		// The sibling index is taken one higher than the room tag, so the entry at sibling index 1
		// turns "role0".
		var roomtag = "role"+(find_index-1);
		UnityEngine.EventSystems.DragEventData dragdata = _cur_event_data.drag_data;
		
		UnityEngine.Vector2 dd = dragdata.GetDeltaDragRate();
		// The horizontal drag rate is scaled to degrees and flipped in sign, e.g. a rate of 0.5
		// gives -90.
		float angley = -dd.x*180;
		m_room.SetAppearPos_RotateY(roomtag,angley);
	}
}
