/*
 * Shows a ranked list of teams for the toplist chosen by toplist_type, and the selected team's
 * members as 3D appearances rendered into a RawImage. OnShow requests the list from the heroway
 * model and then draws whatever is already cached. When data arrives, the model's OnToplistUpdate
 * and OnToplistTeamUpdate events trigger another redraw. updateview fills the left list, defaults
 * the selection to the first team, requests that team's member info and calls updateRoleview.
 * updateRoleview rebuilds the member rows and places each member's appearance in the shared room
 * under the key "@app_" plus the row index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine.UI;

public class HerowayRankLogic : mygui2.UILogic
{	
	/// <summary>
	/// Chooses which toplist is requested and read, so it must be set before OnShow runs.
	/// </summary>
	public int toplist_type;
	GameObject m_rankboxGo;
	List m_roleList;
	List m_roomlist;

	GuiMultiAppearRoom m_room;
	RawImage m_room_img;

	GameObject m_rightcontentGo;

	/// <summary>
	/// The currently selected team. It stays null until updateview picks the first entry or the
	/// user changes the selection, and OnTerm clears it.
	/// </summary>
	PackHeroWay.toplist_team m_cur_item;

	HerowayModel m_model;



	[MethodImpl(MethodImplOptions.NoInlining)]
	void OnToplistupdate()
	{
		if (Visible)
		{
			updateview ();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		m_model = PluginMM.heroway.model;
		// OnTerm removes these handlers. Both handlers do nothing while the panel is hidden.
		m_model.OnToplistUpdate += OnToplistupdate;
		m_model.OnToplistTeamUpdate += updateRoleview;
		m_rankboxGo = FindChild ("@rankbox");

		m_roleList = m_rankboxGo.FindChild ("left/ranklist").GetComponent<List>();

		m_rightcontentGo = m_rankboxGo.FindChild ("right/content");

		m_roomlist = m_rightcontentGo.FindChild ("@rolelist").GetComponent<List> ();
		m_room_img = m_rightcontentGo.FindChild<RawImage> ("@img");

		//model
		m_room = CustomRoom.CreateRoom<GuiMultiAppearRoom>(RoleAppearData.ROOMID);
		m_room.SetImage (m_room_img);
		m_room.SetCameraOrtho (2.0f, 0.1f, 20.0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnTerm()
	{
		m_model.OnToplistUpdate -= OnToplistupdate;
		m_model.OnToplistTeamUpdate -= updateRoleview;
		if (m_room != null)
		{
			m_room.Destroy ();
			m_room = null;
		}

		m_cur_item = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		PluginMM.heroway.model.SendToplist (toplist_type);
		updateview ();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void udpateTopitem(GameObject item, PackHeroWay.toplist_team memberinfo)
	{
		item.SetData (memberinfo);

		var ui = item.FindChild ("data").GetComponent<Text> ();
		ui.text = memberinfo.title;

		var first = false;
		var id = PluginMM.role.model.role.unique_key;
		if (memberinfo.members != null)
		{
			for (int i = 0; i < memberinfo.members.Count; ++i)
			{
				if(memberinfo.members[i].unique_key == id)
				{
					first = true;
					break;
				}
			}
		}

		if (first)
		{
			ui.color = TextStyleUtils.GetColor(TextStyleId.TEAM_MY);
		}
		else
		{
			ui.color = TextStyleUtils.GetColor (TextStyleId.TEAM);
		}

		item.FindChild ("rate").SetText (Lang.GetString ("heroway.toplist.btn.rate", memberinfo.score));

		var mycontrol = item.FindChild ("@first");

		// Ranks 1 to 3 each get their own medal sprite and hide "@first". Any other rank,
		// including 0, uses the generic sprite and shows its number through "share.first".
		if (memberinfo.rank == 1)
		{
			item.FindChild ("gold").SetSprite ("data/heroway/金.png");
			mycontrol.SetActive (false);
		} else if (memberinfo.rank == 2)
		{
			item.FindChild ("gold").SetSprite ("data/heroway/銀.png");
			mycontrol.SetActive (false);
		} else if (memberinfo.rank == 3)
		{
			item.FindChild ("gold").SetSprite ("data/heroway/銅.png");
			mycontrol.SetActive (false);
		}
		else
		{
			item.FindChild ("gold").SetSprite ("data/heroway/rank.png");
			mycontrol.SetActive (true);
			mycontrol.SetText (Lang.GetString ("share.first", memberinfo.rank));
		}
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	void updateview()
	{
		if (!base.Visible)
		{
			return;
		}

		var members = PluginMM.heroway.model.GetToplistlist (toplist_type);

		// A null list means there is no data yet for this type, so the whole box is hidden. An
		// empty list instead shows the "@null" placeholder and hides the content.
		if (members == null)
		{
			m_rankboxGo.SetActive (false);
			return;
		}

		m_rankboxGo.SetActive (true);
		m_rankboxGo.FindChild ("right/@null").SetActive (members.Count == 0);

		m_roleList.UpdateItems (members, udpateTopitem);

		m_rankboxGo.FindChild ("right/content").SetActive (members.Count > 0);

		// An existing selection survives refreshes, and only an unset one defaults to the first
		// team. Member info is requested again on every refresh.
		if (members.Count > 0 && m_cur_item == null)
		{
			m_cur_item = members[0];
			m_roleList.SelectItemByData (members [0], true, true);
		}

		if (members.Count > 0 && m_cur_item != null)
		{
			PluginMM.heroway.model.SendMemberinfo (toplist_type, m_cur_item.id);

			updateRoleview ();
		}
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	void updateRoleview()
	{
		if (!base.Visible)
		{
			return ;
		}

		m_roomlist.RemoveAllItems ();

		var rolelist_go = m_rankboxGo.FindChild ("right/content");
		var img_rect = m_room_img.transform as RectTransform;

		if (m_cur_item == null)
		{
			rolelist_go.SetActive (false);
			return ;
		}

		// Member data comes from the model cache. Until SendMemberinfo's reply fills it, the
		// content stays hidden and OnToplistTeamUpdate redraws it later.
		var toplist_data = m_model.GetToplistMember (m_cur_item.id);

		if (toplist_data == null)
		{
			rolelist_go.SetActive (false);
			return ;
		}

		rolelist_go.SetActive (true);

		if (toplist_data.members != null)
		{
			for (var i = 0; i < toplist_data.members.Count; ++i)
			{
				var member =  toplist_data.members [i];

				var item = m_roomlist.AddItem();
				item.SetData (member);

				var first = item.FindChild("@first");

				first.FindChild ("data").SetText (Lang.GetString ("heroway.topteam.desc3", member.nick, member.level, member.fc));

				first.FindChild ("rank").SetSprite ("data/rank/" + member.prof);
			}
		}

		// Layouts are rebuilt before the appearance roots are read, so their positions are final.
		m_roomlist.RebuildSelfLayout (true);
		m_room_img.RebuildSelfLayout (true);

		// Only the slots "@app_0" and "@app_1" are cleared before the new appearances are set.
		for (int j = 0; j < 2; ++ j)
		{
			m_room.ClearAppear ("@app_" + j);
		}

		for (int j = 0; j < m_roomlist.ItemCount; ++ j)
		{
			var appkey = "@app_" + j;
			var itemgo = m_roomlist.GetItem (j);
			var member = itemgo.GetData () as PackHeroWay.toplist_member;

			var root = itemgo.FindChild ("appearroot").transform;

			// Maps the row's "appearroot" into a position within the image, so each model lines up
			// with its own row.
			Vector3 pos = TransformUtils.CalculatePos2 (root, Vector3.zero, img_rect);
			Vector2 uv_pos = TransformUtils.GetViewPos (img_rect, pos);

			var app_data = RoleAppearData.FromTeamAppear (member.appear_base_data);

			m_room.SetAppearPos (appkey, uv_pos, Vector3.zero, 10, 0);
			m_room.SetAppearData (appkey, app_data, 1.0f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if (id == "btn_close")
		{ 		
		}
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnChange(string id)
	{
		if (id == "@changerole")
		{
			// Takes the team from the selected toggle's data, then requests that team's members
			// and redraws the panel.
			m_cur_item = _cur_sender.GetComponent<ToggleGroup>().GetSelectedItem().GetData() as PackHeroWay.toplist_team;

			PluginMM.heroway.model.SendMemberinfo (toplist_type, m_cur_item.id);
			updateRoleview ();

		 }
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnDrag(string id)
	{
		var appdata = _cur_sender.FindData<PackHeroWay.toplist_member> ();
		if (appdata == null) return;
		var itemid = _cur_sender.transform.GetSiblingIndex ();
		// The appearance key is the sibling index minus one, so the row at sibling index 1 drives
		// "@app_0".
		var key = "@app_" + (itemid - 1);
		var rote_data = _cur_event_data.drag_data;
		var dragrate = rote_data.GetDeltaDragRate ();
		// Horizontal drag rate is scaled to degrees and negated, so a rate of 0.5 rotates the
		// model -90 degrees around Y.
		m_room.SetAppearPos_RotateY (key, -dragrate.x * 180.0f);
	}
}
