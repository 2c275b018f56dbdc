/*
 * Runs a friend panel with three pages: local friends, other friends and friend requests. The
 * chosen page is kept in the static selectPageItem, so it survives between panel instances. OnInit
 * caches the child objects and asks the model for the current page's friends. OnShow syncs the
 * request flag and redraws through updateview, which shows either the request box or the member
 * list and fills the rows through callbacks. OnChange switches pages, and OnClick turns button ids
 * into model operations, many of them behind a yes/no dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;

public class FriendLogic : mygui2.UILogic 
{
	/// <summary>
	/// Page keys, set in the static constructor. They are matched by string equality against the
	/// selected toggle's GameObject name, so the toggle objects must carry exactly these names.
	/// </summary>
	public static string local_item;
	public static string other_item;
	public static string req_item;
	UnityEngine.UI.List m_friendList;
	UnityEngine.UI.List m_reqList;
	private GameObject m_tipGo;
	private GameObject m_btnMoreGo;
	UnityEngine.UI.ToggleGroup m_menu2Group;
	UnityEngine.GameObject m_memberGo;
	UnityEngine.GameObject m_reqBoxGo;
	UnityEngine.GameObject m_delall_btnGo;
	/// <summary>
	/// Defaults to local_item. Because it is static, reopening the panel returns to the last page
	/// chosen.
	/// </summary>
	public static string selectPageItem;
	
	/// <summary>
	/// Friend type sent to the model: 1 for the local page and 2 for the other page, set only by
	/// GetinfoByPage. On the request page it keeps its previous value, which is 0 if no friend page
	/// has been chosen yet.
	/// </summary>
	private int m_selectfriendtype;

	protected override void OnInit()
	{
		m_memberGo = FindChild(ScriptEncode.Get("lRkvpHhqIAD9rg8ugjIi"), 
		                       false, true);
		var l_bg_stretch = mygui_ext.FindChild(m_memberGo, 
		                             ScriptEncode.Get("BaV10RhfDmtpMJ6i2Qaf"), false, true); 
		m_friendList = mygui_ext
			.FindChild(l_bg_stretch, ScriptEncode.Get("OteVBCh4ExD3wJNnQEd6"), false, true)
			.GetComponent<UnityEngine.UI.List>();
		m_btnMoreGo = mygui_ext
			.FindChild(l_bg_stretch,
		                          ScriptEncode.Get("bPqViLhXr97AmkW46q6W"), false, true);
		
		m_reqBoxGo = FindChild(
				ScriptEncode.Get("7M63GbhAOurApO0OEl7f"), false, true);
		m_reqList = mygui_ext.FindChild(
				m_reqBoxGo, ScriptEncode.Get("6mbcbbhx6gx4IVFU7xks"), 
				false, true).GetComponent<UnityEngine.UI.List>();
		
		m_menu2Group = FindChild(ScriptEncode.Get("OsOVuzhfoeiNExtdBpi5"), false, true)
		.GetComponent<ToggleGroup>();
		// Of all the lookups, only this result is null-checked before use in updateview.
		m_delall_btnGo = FindChild(ScriptEncode.Get("JMYD0yh5NHWZIvOmuA3l"), false, false);
		
		// Runs after the lists are cached, so any data that arrives has somewhere to be drawn.
		GetinfoByPage(selectPageItem);
	}
	
	protected override void OnShow()
	{
		// The flag name is the shared key plus req_item, so it is added to or removed from the
		// request page's toggle.
		if(PluginMM.friend.model.reqFlag)
		{
			AddFlag(ScriptEncode.Get("u65NLqhZYiAbDmDR2feB") 
					+req_item);
		}
		else
		{
			RemoveFlag(ScriptEncode.Get("u65NLqhZYiAbDmDR2feB")+req_item);
		}
		
		updateview();
	}
	

	void updateitem(GameObject item, FriendsData info)
	{
		FriendUtils.updateFriendItem(item, info);
	}
	

	void updateReqitem(GameObject item, FriendsData info)
	{
		// The row and both of its buttons carry the same FriendsData, so OnClick can read it back
		// from _cur_sender whichever one was clicked.
		mygui_ext.SetData(item, info);
		mygui_ext.SetData(mygui_ext.FindChild(item, ScriptEncode.Get("6W6BNhhETIqRwxV4vaB8"), false, true), 
		                  info);
		mygui_ext.SetData(mygui_ext.FindChild(item, ScriptEncode.Get("OY0CcqhxxX5PcIVlKFvU"), 
				false, true), info);
		
		GameObject l_gcid1 = mygui_ext.FindChild(item, ScriptEncode.Get("J1NAbsh1WNloCxXiHljI"), false, true);
		// Link text built from the requester's gcid and nick. Clicks on it go to the hyperlink
		// branch of OnClick.
		mygui_ext.SetText(l_gcid1, Lang.GetString(ScriptEncode.Get("J4cn0XhLP8it9SuZxE3y"), info.friend_gcid ,info.friend_nick));
	}
	
	void updateview()
	{
		// Skips all drawing while the panel is hidden; OnShow redraws once it appears.
		if(!base.Visible)
		{
			return;
		}
		
		FriendModel model = PluginMM.friend.model;
		List<FriendsData> glist;
		List<FriendsData> dataList;
		
		FindChild(ScriptEncode.Get("kPYkLbhNYSodx3ns7yh5"),
		          false, true).SetActive(true);
		// Keeps the toggle group in step with the static selection, for example after the panel is
		// reopened.
		m_menu2Group.SelectItemById(selectPageItem);
		
		if (m_delall_btnGo != null)
		{
			// Hidden by default; only the type 1 friend page turns it back on below.
			m_delall_btnGo.SetActive(false);
		}
		
		string l_name = selectPageItem;

		// Opening the request page clears the request flag on this toggle and on the left panel
		// and resets model.reqFlag.
		if(l_name == req_item)
		{
			RemoveFlag(ScriptEncode.Get("u65NLqhZYiAbDmDR2feB") 
					+req_item);
			FriendPanel.AddLeftFlags(ScriptEncode.Get("Imqf2jhpA4wufNAi8ibf"), false);
			model.reqFlag = false;
			
			// Swaps two buttons: OnClick treats one as add-by-gcid input and the other as
			// clear-all-requests.
			FindChild(ScriptEncode.Get("rpJZqdhwrxMZY4vKQYTK"),
			          false, true).SetActive(false);
			FindChild(ScriptEncode.Get("G1Jmk7ht5jFbsZ5UltAn"),
				false, true).SetActive(true);
			
			m_memberGo.SetActive(false);
			m_reqBoxGo.SetActive(true);
			glist = model.allreqList;
			
			// 删除申请
			if (glist.Count == 0)
			{
				// The same child key is used in both boxes and is shown only when its list is
				// empty.
				mygui_ext.FindChild(m_reqBoxGo, 
				                    ScriptEncode.Get("TsxYJtht7muvK17p8Rhh"), false, true).SetActive(true);
			}
			else
			{
				mygui_ext.FindChild(m_reqBoxGo, 
				                    ScriptEncode.Get("TsxYJtht7muvK17p8Rhh"), false, true).SetActive(false);
			}
			
			m_reqList.UpdateItems(model.allreqList, updateReqitem);
		}
		else
		{
			// 所有好友信息
			FindChild(ScriptEncode.Get("rpJZqdhwrxMZY4vKQYTK"),
			          false, true).SetActive(true);
			FindChild(ScriptEncode.Get("G1Jmk7ht5jFbsZ5UltAn"),
			           false, true).SetActive(false);
			
			m_memberGo.SetActive(true);
			m_reqBoxGo.SetActive(false);
			dataList = model.getFriendList(m_selectfriendtype);
			
			// Each row is filled through updateitem, which hands it to
			// FriendUtils.updateFriendItem.
			m_friendList.UpdateItems(dataList, updateitem);
			
			if( dataList.Count > 0 )
			{
				// The count check avoids indexing an empty list.
				m_friendList.MoveToItem(dataList[0], false);
			}
			
			if(m_selectfriendtype == 1)
			{
				if (m_delall_btnGo != null)
				{
					m_delall_btnGo.SetActive(true);
				}
			}
			
			// For example, 20 rows loaded of 35 in total shows the more button, and clicking it
			// calls SendGetAll(type, true). At 35 of 35 it is hidden.
			if (dataList.Count >= model.GetTotalNum(m_selectfriendtype))
			{
				m_btnMoreGo.SetActive(false);
			}
			else
			{
				m_btnMoreGo.SetActive(true);
			}
			
			if( dataList.Count == 0 )
			{
				mygui_ext.FindChild(m_memberGo, 
				                    ScriptEncode.Get("TsxYJtht7muvK17p8Rhh"), false, true).SetActive(true);
			}
			else
			{
				mygui_ext.FindChild(m_memberGo, 
				                    ScriptEncode.Get("TsxYJtht7muvK17p8Rhh"), false, true).SetActive(false);
			}
		}
		
		// The friend count text is refreshed on both pages.
		mygui_ext.SetText(FindChild(ScriptEncode.Get("rQxAjbhjfsLDcfklQxhj"), false, true), FriendUtils.GetFriendNumString());
	}
	
	protected override void OnClick (string id)
	{
		if(id == ScriptEncode.Get("Nuale2h2p8lQojkZaSnf") )
		{
			FriendsData info = mygui_ext.GetData(_cur_sender) as FriendsData;
			// A focus_time of 0 sends operate code 2 and any other value sends 3, each only after
			// the player confirms.
			if (info.focus_time == 0)
			{
				CommonMessagePanel.ShowYesNo("", Lang.GetString(ScriptEncode.Get("LSrVNthSTmuxtyLd8SaQ")), 
				                             delegate() {
					// m_selectfriendtype is read when the player confirms, not when the button is
					// clicked.
					PluginMM.friend.model.SendOperate(info.friend_unique_key, m_selectfriendtype, info.friend_nick, 2);
				}, null);
			}
			else
			{
				CommonMessagePanel.ShowYesNo("", Lang.GetString(ScriptEncode.Get("kB5dAeh2LUKmoxQLHdfk")), 
				                             delegate() {
					PluginMM.friend.model.SendOperate(info.friend_unique_key, m_selectfriendtype, info.friend_nick, 3);
				}, null);
			}
			return;
		}
		
		// Same key as the m_btnMoreGo lookup, so this handles the more button.
		if(id == ScriptEncode.Get("bPqViLhXr97AmkW46q6W"))
		{
			PluginMM.friend.model.SendGetAll(m_selectfriendtype, true);
			return;
		}
		
		if(id == ScriptEncode.Get("skvVI9hDoO9ahTxifOBy")) 
		{
			FriendsData info = mygui_ext.GetData(_cur_sender) as FriendsData;
			// Sends operate code 4 after confirmation.
			CommonMessagePanel.ShowYesNo("", Lang.GetString(ScriptEncode.Get("4K0aA2hv75rQfGmXpeYB")), 
			                             delegate() {
				PluginMM.friend.model.SendOperate(info.friend_unique_key, m_selectfriendtype, info.friend_nick, 4);
			}, null);
			return;
		}
		
		// 清空所有好友
		if(id == ScriptEncode.Get("JMYD0yh5NHWZIvOmuA3l") )
		{
			CommonMessagePanel.ShowYesNo(Lang.GetString(ScriptEncode.Get("1Q34bnh7EccWaHHKqgMK")), 
			                             Lang.GetString(ScriptEncode.Get("tehqE4hV8I3MmIfCoJHh")), 
			                             delegate() {
				PluginMM.friend.model.SendDelAll();
			}, null);
		}
		
		// 清空所有申请
		if(id == ScriptEncode.Get("G1Jmk7ht5jFbsZ5UltAn"))
		{
			// Unlike clearing all friends, this runs with no confirmation dialog.
			PluginMM.friend.model.SendDelAllReq();
		}
		
		// 操作同意
		if(id == ScriptEncode.Get("OY0CcqhxxX5PcIVlKFvU"))
		{
			FriendsData info = mygui_ext.GetData(_cur_sender) as FriendsData;
			// Accepting goes through PluginMM.friend.AddFriend, while rejecting below calls the
			// model directly.
			PluginMM.friend.AddFriend(info);
		}
		
		// 操作拒绝
		if(id == ScriptEncode.Get("6W6BNhhETIqRwxV4vaB8"))
		{
			FriendsData info = mygui_ext.GetData(_cur_sender) as FriendsData;
			PluginMM.friend.model.SendDelReq(info.friend_unique_key);
		}
		
		// 帮助说明
		if( id == ScriptEncode.Get("nnNbePh9JDQJppEsuxlY") )
		{
			CommonHelpPanel.ShowHelp(Lang.GetString(ScriptEncode.Get("XwZ7FThiOQAthb9Dlrhu")), TextAnchor.UpperLeft);
		}
		
		// 黑名单界面
		if(id == ScriptEncode.Get("kPYkLbhNYSodx3ns7yh5")) {
			PluginMM.friend.ShowBlackPanel();
		}
		
		// 添加好友gcid
		if(id == ScriptEncode.Get("rpJZqdhwrxMZY4vKQYTK"))
		{
			CommonInputPanel.ShowPanel(Lang.GetString(ScriptEncode.Get("Gj7Bx4h4YTrgokvGgt6M")), 
			                           Lang.GetString(ScriptEncode.Get("6XR5vHh8qTWqSpFMxGCr")), 
			                           delegate(string name, mygui2.MyPanel2 panel) 
			{
				// An empty entry shows a tip and leaves the input panel open. Otherwise the search
				// is sent and the panel closes.
				if((string)name == "")
				{
					BaseMM.notice.ShowTip(Lang.GetString(ScriptEncode.Get("yvIoKaheQIG3U0pEfNi0")), false);
					return;
				}
				PluginMM.friend.model.SendSearch((string)name);
				panel.Hide();
			});
		}
		
		// 面板跳转到玩家
		if (id == ScriptEncode.Get("3PSSbehim8kcacI9energed")) 
		{
			FriendsData info = mygui_ext.GetData(_cur_sender) as FriendsData;
			// Logs the unique key, but the role panel is opened by gcid.
			Log.LogInfo(ScriptEncode.Get("QH9uSRhsXRWJB6nMGyrN"), info.friend_unique_key);
			PluginMM.other_role.ShowRole(info.friend_gcid);
		}

		// 密聊
		if(id == ScriptEncode.Get("986Jy2hn3dO5SMxwfarT"))
		{
			FriendsData info = mygui_ext.GetData(_cur_sender) as FriendsData;
			PluginMM.chat_sys.OpenChatSecret(info.friend_gcid, info.friend_unique_key, info.friend_nick, 
			                                 info.vip_level, info.gender, info.prof, info.head_id, 0);
		}
		
		// 赠送鲜花
		if(id == ScriptEncode.Get("obchdGhyzpsJaWK8YcgY"))
		{
			FriendsData info = mygui_ext.GetData(_cur_sender) as FriendsData;
			PluginMM.friend.ShowSendFlower(info.friend_unique_key);
		}

		// 超链接
		if (id == ScriptEncode.Get("J1NAbsh1WNloCxXiHljI"))
		{
			// Finds the Text above the clicked object, hit-tests the pointer position against it
			// and passes the result to the chat link handler.
			var l_tr = _cur_sender.GetComponentInParent<Text>();
			var l_rst = l_tr.TestHit(_cur_event_data.pointerEventData);
			PluginMM.chat_sys.model.TriggerChatLinkEvent(l_rst);
		}
	}
	

	/// <summary>
	/// Maps a page name to friend type 1 or 2 and asks for that list. The request page, or any
	/// other name, sends nothing and leaves the type unchanged.
	/// </summary>
	private void GetinfoByPage(string selectname)
	{
		if(selectname == local_item)
		{
			PluginMM.friend.model.SendGetAll(1, false);
			m_selectfriendtype = 1;
		}
		else if(selectname == other_item)
		{
			PluginMM.friend.model.SendGetAll(2, false);
			m_selectfriendtype = 2;
		}
	}
	
	protected override void OnChange (string id)
	{
		// Reacts only to the page toggle group; every other toggle id is ignored.
		if(id != ScriptEncode.Get("Ve0Sn2hXS1vlRdEnGJtd"))
		{
			return;
		}
		
		Toggle t = m_menu2Group.GetSelectedItem();
		
		// Set before GetinfoByPage and updateview, so both of them work on the new page and type.
		selectPageItem = t.gameObject.name;
		GetinfoByPage(selectPageItem);
		updateview();
	}
	/// <summary>
	/// Runs before first use, so the page keys and the default page are ready before OnInit reads
	/// them.
	/// </summary>
	static FriendLogic()
	{
		local_item = ScriptEncode.Get("kjOHU6hh6x5lsJa4Pi5G");
		other_item = ScriptEncode.Get("roLJoRhln67wf9Fyo9yW");
		req_item = ScriptEncode.Get("dVJe2QhoJqaozxx9TAmp");
		selectPageItem = local_item;
	}
}
