/*
 * Shows one ranked team: a list row per member with nick and power, plus a 3D room drawn into a
 * raw image where each member's model stands over its row. OnInit builds the room and subscribes
 * to toplist team updates. OnShow requests member data for team_info.id and redraws. OnTerm
 * unsubscribes and destroys the room. Dragging a row turns that member's model.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using mygui2;
using PackHeroWay;

public class HerowayViewPanel : MyPanel2
{
	/// <summary>
	/// Must be set before the panel is shown, since OnShow reads its id and title.
	/// </summary>
	public team_base_info team_info;
	List m_roomlist;
	GuiMultiAppearRoom m_room;
	RawImage m_room_img;

	protected override void OnInit()
	{
		m_roomlist = FindChild("appearlist", false, true).GetComponent<UnityEngine.UI.List> ();
		m_room_img = FindChild<RawImage>("deshImage", false, true);
		m_room = CustomRoom.CreateRoom<GuiMultiAppearRoom>("GuiRoomRank");
		m_room.SetImage(m_room_img);
		m_room.SetCameraOrtho(2.0f, 0.1f, 20.0f);
		PluginMM.heroway.model.OnToplistTeamUpdate += updateview;
	}

	protected override void OnTerm()
	{
		PluginMM.heroway.model.OnToplistTeamUpdate -= updateview;
		bool flag = m_room != null;
		if (!flag)
		{
			return;
		}
		m_room.Destroy();
		m_room = null;
	}

	protected override void OnShow()
	{
		PluginMM.heroway.model.SendMemberinfo(52, team_info.id);
		FindChild("team_name", false, true).SetText(team_info.title);
		this.updateview();
	}

	private void updateview()
	{
		// Updates that arrive while the panel is hidden are ignored; OnShow redraws when it opens.
		bool flag = base.Visible;
		if (!flag)
		{
			return;
		}
		this.m_roomlist.RemoveAllItems(false);
		RectTransform rectTransform = (this.m_room_img.transform as RectTransform);
		PackHeroWay.B2C_HERO_WAY_GET_TOPLIST_MEMBERS _team = PluginMM.heroway.model.GetToplistMember(this.team_info.id);
		// With no cached members yet, the list stays empty until the update event fires.
		bool flag2 = _team == null;
		if (flag2)
		{
			return;
		}
		for (int index = 0; index < _team.members.Count; index++)
		{
			PackHeroWay.toplist_member toplist_member = _team.members[index];
			GameObject gameObject = this.m_roomlist.AddItem();
			GameObject gameObject2 = gameObject.FindChild("cjBG", false, true);
			gameObject.SetData(toplist_member);
			gameObject2.FindChild("professionImage", false, true).SetText(toplist_member.nick);
			gameObject2.FindChild("fcText", false, true).SetText(Lang.GetString("战力 {0}", toplist_member.fc));
		}
		((UIBehaviour)this.m_roomlist).RebuildSelfLayout(true);
		((UIBehaviour)this.m_room_img).RebuildSelfLayout(true);
		for (int index = 0; index < 2; index++)
		{
			string name = "appear" + index.ToString();
			this.m_room.ClearAppear(name);
		}
		// The layout rebuild above comes first, so each nickBG position is final before it is
		// mapped into image coordinates.
		for (int index = 0; index < this.m_roomlist.ItemCount; index++)
		{
			string str = "appear" + index.ToString();
			GameObject item = this.m_roomlist.GetItem(index);
			PackHeroWay.toplist_member toplist_member2 = item.GetData() as PackHeroWay.toplist_member;
			Transform parent = item.FindChild("nickBG", false, true).transform;
			Vector3 relativePos_World = TransformUtils.CalculatePos2(parent, Vector3.zero, rectTransform);
			Vector2 viewPos = TransformUtils.GetViewPos(rectTransform, relativePos_World);
			RoleAppearData roleData = RoleAppearData.FromTeamAppear(toplist_member2.appear_base_data);
			this.m_room.SetAppearPos(str, viewPos, Vector3.zero, 10f, 0f, false);
			this.m_room.SetAppearData(str, roleData, 1f);
		}
	}


	protected override void OnClick(string id)
	{
	}

	protected override void OnDrag(string id)
	{
		toplist_member _m = _cur_sender.FindData<toplist_member> ();
		bool flag6 = _m == null;
		if (!flag6)
		{
			int siblingIndex = _cur_sender.transform.GetSiblingIndex ();
			// The slot name is the sibling index minus one, so the row at sibling index 1 drives
			// appear0.
			string name = "appear" + (siblingIndex - 1);
			DragEventData ded = _cur_event_data.drag_data;
			Vector2 vec2Delta = ded.GetDeltaDragRate ();
			// A drag rate of 0.5 gives -90 degrees; the sign reverses the drag direction.
			float num = -vec2Delta.x * 180f;
			this.m_room.SetAppearPos_RotateY (name, num);
		}
	}
}
