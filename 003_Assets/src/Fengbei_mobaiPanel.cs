/*
 * Shows a profile of the role held in the fengbei model as its first role, with a rotatable 3D
 * preview of its appearance and a reward button. OnInit builds the preview room and subscribes
 * OnGetInfo to the model's OnGetFirstInfo event, and OnTerm reverses both steps. OnShow requests
 * fresh info, blanks both text fields and refreshes the button and preview. When the model raises
 * the event, OnGetInfo fills in the texts, and clicking the button sends a reward request.
 * FightCountInfo is a separate plain holder for one role's combat statistics.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Fengbei_mobaiPanel : mygui2.MyPanel2
{
	private void OnGetInfo(Hashtable infotable)
	{
		// Data that arrives while the panel is hidden is dropped, so the texts stay blank until
		// the next OnShow request gets a reply.
		if (!base.Visible)
		{
			return;
		}
		this.m_topinfo_hash = infotable;
		string roleName = HashtableUtils.GetString(infotable, "UNREADABLE_141474");
		DateTime createDate = TimeUtils.GetServerTimeAsDateTime_AtSec(HashtableUtils.GetInt(infotable, "createtime"));
		// The year is kept as an offset from 2000, so a role created in 2015 gives 15.
		int year = createDate.Year - 2000;
		string jobName = CharacterUIExt.GetJobName(HashtableUtils.GetInt(infotable, "prof"));
		mygui_ext.SetText(base.FindChild("UNREADABLE_26554", false, true), Lang.GetString("UNREADABLE_318328", new object[] { roleName }));
		int firstValue = HashtableUtils.GetInt(infotable, "UNREADABLE_119438");
		int familyId = HashtableUtils.GetInt(infotable, "UNREADABLE_227138");
		string familyName = HashtableUtils.GetString(infotable, "family_name");
		int secondValue = HashtableUtils.GetInt(infotable, "UNREADABLE_37254");
		int equipId = HashtableUtils.GetInt(infotable, "equipment_id");
		int petId = HashtableUtils.GetInt(infotable, "UNREADABLE_22788");
		int horseId = HashtableUtils.GetInt(infotable, "UNREADABLE_100720");
		int goddessId = HashtableUtils.GetInt(infotable, "UNREADABLE_100604");

		string goddessTitle = "";
		// An ID of 0 means none and leaves an empty string, while any other ID indexes the DB map
		// directly.
		if (goddessId != 0)
		{
			goddessTitle = DB.GoddessBaseMap[goddessId].goddess_nick;
		}

		string weaponName = "";
		if (equipId != 0)
		{
			weaponName = DB.EquipBaseMap[equipId].title;
		}
		else
		{
			// With no equipment_id in the table, the weapon name falls back to the weapon in the
			// model's cached appearance.
			PackCenterToplist.CenterCharacterAppear appear = PluginMM.fengbei.model.firstRoleAppearInfo;
			if (appear != null && appear.weaponid != 0)
			{
				weaponName = DB.EquipBaseMap[appear.weaponid].title;
			}
		}

		string horseTitle = (horseId == 0) ? "" : DB.HorseBaseMap[horseId].nick;

		string petName = "";
		int petStar = 0;
		if (petId != 0)
		{
			entity.PetBase petBase = DB.PetBaseMap[petId];
			petName = petBase.nick;
			// The shown star value is the table's star times the pet's add_star: star 3 with
			// add_star 2 gives 6.
			petStar = HashtableUtils.GetInt(infotable, "star") * petBase.add_star;
		}

		string familyText;
		if (familyId != 0)
		{
			familyText = Lang.GetString("UNREADABLE_318408", new object[] { familyId, familyName });
		}
		else
		{
			familyText = Lang.GetString("notyes");
		}

		// The arguments must stay in this order to match the placeholders of the localized format
		// string.
		mygui_ext.SetText(base.FindChild("TopZhuren/BtnGroup/Image_BtnBg/text3", false, true), Lang.GetString("UNREADABLE_318482", new object[]
		{
			roleName,
			jobName,
			year,
			firstValue,
			familyText,
			secondValue,
			goddessTitle,
			weaponName,
			horseTitle,
			petName,
			petStar
		}));
	}

	protected override void OnInit()
	{
		this.m_roleRoom = CustomRoom.CreateRoom<GuiAppearRoom>("GuiAppearRoom");
		this.m_roleRoom.SetImage(base.FindChild<RawImage>("TopZhuren/Image_Bg/RawImage_Role", false, true));
		this.m_roleRoom.SetTouchArea(base.FindChild("TopZhuren/Image_Bg/Panel_RawImage", false, true));
		this.m_roleRoom.ViewType = AppearViewType.All;
		this.m_roleRoom.SetCameraAdjust(1f, 0.6f, 10f);
		this.m_roleRoom.RotateY = 0f;
		PluginMM.fengbei.model.OnGetFirstInfo += this.OnGetInfo;
	}

	protected override void OnShow()
	{
		// Both texts are blanked here and stay empty until OnGetInfo fills them from the reply.
		PluginMM.fengbei.model.SendGetInfo();
		mygui_ext.SetText(base.FindChild("UNREADABLE_26554", false, true), "");
		mygui_ext.SetText(base.FindChild("TopZhuren/BtnGroup/Image_BtnBg/text3", false, true), "");
		this.updateview();
	}

	private void updateview()
	{
		if (!base.Visible)
		{
			return;
		}
		PackCounters.counter counter = PluginMM.counter.GetCounter(74);
		// The button is enabled only when now_storeup_count exceeds count: 3 against 2 enables it,
		// while 2 against 2 disables it.
		base.FindChild("TopZhuren/BtnGroup/Btn_Ok", false, true).GetComponent<Button>().interactable = (counter.now_storeup_count > counter.count);
		PackCenterToplist.CenterCharacterAppear appear = PluginMM.fengbei.model.firstRoleAppearInfo;
		if (appear == null)
		{
			// With no cached appearance, the preview keeps whatever it last showed.
			return;
		}
		RoleAppearData roleappear = new RoleAppearData();
		roleappear.gender = appear.gender;
		roleappear.prof = appear.prof;
		roleappear.wing_equip_id = appear.wing_base_id;
		roleappear.weaponid = appear.weaponid;
		// Appearance fields that are null fall back to 0.
		roleappear.hair_color = (appear.hair_color ?? 0);
		roleappear.hairstyle = (appear.hairstyle ?? 0);
		roleappear.cloth_color = (appear.cloth_color ?? 0);
		roleappear.avatar_id = appear.avatar;
		this.m_roleRoom.SetAppearData(roleappear);
	}

	protected override void OnClick(string id)
	{
		if (id != "TopZhuren/BtnGroup/Btn_Ok")
		{
			return;
		}
		PluginMM.fengbei.model.SendGetReward();
	}

	protected override void OnTerm()
	{
		PluginMM.fengbei.model.OnGetFirstInfo -= this.OnGetInfo;
		// After the first call, m_roleRoom is null, so a repeated call skips Destroy.
		if (this.m_roleRoom == null)
		{
			return;
		}
		this.m_roleRoom.Destroy();
		this.m_roleRoom = null;
	}

	private GuiAppearRoom m_roleRoom;

	private Hashtable m_topinfo_hash;
}

public class FightCountInfo
{
	public int kill_num;

	public int die_num;

	public int harm_output;

	public int harm_accept;

	public int continue_kill;

	public long firstkillTime;

	public long lastDieTime;

	public ObjBehaviour role_info;
}
