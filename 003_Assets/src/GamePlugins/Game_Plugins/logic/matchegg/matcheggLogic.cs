/*
 * Drives a pet-matching screen: a left list of match rooms and, for the selected room, a 3D egg
 * view, two pet slots, equip-choice toggles and a countdown. OnInit finds the UI parts, builds a
 * render room and starts loading the egg models, then asks the match model for room data and
 * subscribes to its sprite and room-update events. Each room update rebuilds the list through
 * updateveiw, picks a selected room, then refreshes every panel from that room's status and chosen
 * equip id. OnPreChange can cancel clicks on locked rooms or missing items. OnChange then applies
 * a new selection or equip choice and redraws, and OnTerm unsubscribes and destroys the render
 * room.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using mygui2;
using entity;

public class MatchEggLogic : UILogic
{
	/// <summary>
	/// Not read anywhere in this class.
	/// </summary>
	public const int LOVERS_ROOMS_NUM = 1;
	/// <summary>
	/// Status given to placeholder list rows that can be unlocked. OnPreChange treats a click on
	/// such a row as a request to open a new room.
	/// </summary>
	public const int NOT_OPEN_STATUS = 5;
	public const int LOVERS_ROOMID = 1;
	/// <summary>
	/// Render room whose camera output is shown in the "rawImage" RawImage. All egg models are
	/// parented under its appear root.
	/// </summary>
	private GuiAppearRoom m_eggRoom;
	private GameObject m_roomboxGo;
	private List m_menuList;
	private ToggleGroup m_menuGroup;
	private bool m_ismarried;
	/// <summary>
	/// Currently selected room. The panel refreshers dereference it without a null check, so it
	/// must be set before udpateEggView runs.
	/// </summary>
	private MatchRoom m_selectRoominfo;
	private GameObject m_normalbtnGo;
	private GameObject m_advancebtnGo;
	private GameObject m_EggrootGo;
	/// <summary>
	/// Toggle group holding the normal and advance match buttons. OnPreChange and OnChange handle
	/// it under the id "RoomCheckbg".
	/// </summary>
	private ToggleGroup m_setRommToggle;
	private GameObject m_normal_egg;
	private GameObject m_advance_egg;
	private GameObject m_normal_egg_open;
	private GameObject m_advance_egg_open;
	/// <summary>
	/// Effect object shown only while the selected room has status 4.
	/// </summary>
	private GameObject m_reday_effect;

	/// <summary>
	/// Handler for the model's OnGetSprite event. It does nothing while the panel is hidden, so no
	/// animation plays for an unseen screen.
	/// </summary>
	private void OnGetSpriteResp(int spriteid,int roomequipid)
	{
        if (!Visible)
		{
			return;
		}
		StartTask("initEgg",getSpriteEffect(spriteid,roomequipid));
	}
	/// <summary>
	/// Hides the idle eggs and the ready effect, then shows the open-egg model matching the room's
	/// equip id. After the yield it hides both open models, shows a tip for the received item and
	/// rebuilds the whole view.
	/// </summary>
	private IEnumerator getSpriteEffect(int spriteid,int roomequipid)
	{
		if (m_normal_egg != null)
		{
			m_normal_egg.SetActive(false);
		}
		if (m_advance_egg != null)
		{
			m_advance_egg.SetActive(false);
		}
		if (m_reday_effect != null)
		{
			m_reday_effect.SetActive(false);
		}
		// Equip id 21010500 selects the normal open egg. Any other id falls to the advance one.
		if(roomequipid==21010500)
		{
			if( m_normal_egg_open !=null )
			{
				m_normal_egg_open.SetActive(true);
			}
			if( m_advance_egg_open !=null )
			{
				m_advance_egg_open.SetActive(false);
			}
		}else{
			if( m_normal_egg_open !=null )
			{
				m_normal_egg_open.SetActive(false);
			}
			if( m_advance_egg_open !=null )
			{
				m_advance_egg_open.SetActive(true);
			}
		}
		yield return 1000;
		if( m_normal_egg_open !=null )
		{
			m_normal_egg_open.SetActive(false);
		}
		if( m_advance_egg_open !=null )
		{
			m_advance_egg_open.SetActive(false);
		}
		// Looks up the received sprite by id in the package model so its tip can be displayed.
		ChItemPackage item = PluginMM.packageControl.model.GetItemByChEid(spriteid);
		PluginMM.packageControl.showItemTip(item);
		updateveiw();
	}
	/// <summary>
	/// Declares the resources the panel needs before it is built, including both egg-state models
	/// and both open-egg models.
	/// </summary>
	public override void OnCollectDepends(ResPack pack)
	{
		pack.AddItems(new[] { MatchEggResPath.MATCHEGGS });
		pack.AddItems(new[] { EggStateResPath.EggStateNormal });
		pack.AddItems(new[] { EggStateResPath.AdvancedEggState });
		pack.AddItems(new[] { MatchEggResPath.NORMAL_EGGOPEN });
		pack.AddItems(new[] { MatchEggResPath.ADVANCE_EGGOPEN });
	}

	protected override void OnInit()
	{
		m_roomboxGo = FindChild("MatchEggUI");
		GameObject menulist = FindChild("matchEgglist");
		m_menuList = menulist.GetComponent<List>();
		m_menuGroup = menulist.GetComponent<ToggleGroup>();
		// Loads egg models here.
		m_EggrootGo = mygui_ext.FindChild(m_roomboxGo, "eggroot_goame");//装载蛋模型的地方
		m_setRommToggle = mygui_ext.FindChild(m_roomboxGo, "RoomCheckbg").GetComponent<ToggleGroup>();
		m_normalbtnGo = mygui_ext.FindChild(m_roomboxGo, "normalMatchbtn"); ;//普通配对按钮
		m_advancebtnGo = mygui_ext.FindChild(m_roomboxGo, "advanceMatchbtn"); ;//快速配对按钮
		// Creates the render room before its camera and appear root are used, both below and in
		// initEgg.
		m_eggRoom = CustomRoom.CreateRoom<GuiAppearRoom>(MatchEggResPath.MAITCHEGGROOM);
		var rawImageGo = mygui_ext.FindChild<RawImage>(m_roomboxGo, "rawImage");
		m_eggRoom.SetImage(rawImageGo);//用于显示
		m_eggRoom.ViewType = AppearViewType.Custom;
		// Runs as a task, so the egg fields stay null until loading completes. For that reason
		// every method that touches them checks for null first.
		StartTask("initEgg", initEgg());
		GameObject cameragameObject = m_eggRoom.RoomCamera.gameObject;
		cameragameObject.transform.localPosition =new Vector3(0,1.32f,-4.06f);
		// Requests room info before subscribing. The reply reaches updateveiw through
		// OnRoomUpdate, and OnShow also calls updateveiw directly.
		PluginMM.matchegg.model.SendGetInfo();
		PluginMM.matchegg.model.OnGetSprite += OnGetSpriteResp;
		PluginMM.matchegg.model.OnRoomUpdate += updateveiw;
	}
	/// <summary>
	/// Names the new object, waits for EggStateManager to load resource resid into it, then parents
	/// it under fatherGo. It keeps local transform values and starts hidden.
	/// </summary>
	private IEnumerator initEggGameobject(GameObject initGo,GameObject fatherGo,string resid,string goname)
	{
		initGo.name = goname;
		yield return Task.Call(EggStateManager.initGameObject(initGo, resid, true));
		initGo.transform.SetParent(fatherGo.transform, false);
		initGo.SetActive(false);
	}
	/// <summary>
	/// Loads the five egg objects one after another, each waiting for the previous one. It then
	/// shows the egg matching the current selection and tells the render room its appearance
	/// changed.
	/// </summary>
	private IEnumerator initEgg()
	{
		GameObject eggroot = m_eggRoom.GetAppearRoot();
		m_normal_egg = new GameObject();
		yield return Task.Call(initEggGameobject(m_normal_egg, eggroot, EggStateResPath.EggStateNormal, "normalEggState"));
		m_advance_egg = new GameObject();
		yield return Task.Call(initEggGameobject(m_advance_egg, eggroot, EggStateResPath.AdvancedEggState, "advanceEggState"));
		m_normal_egg_open = new GameObject();
		yield return Task.Call(initEggGameobject(m_normal_egg_open, eggroot, MatchEggResPath.NORMAL_EGGOPEN, "normalEggOpen"));
		m_advance_egg_open = new GameObject();
		yield return Task.Call(initEggGameobject(m_advance_egg_open, eggroot, MatchEggResPath.ADVANCE_EGGOPEN, "advanceEggOpen"));
		m_reday_effect = new GameObject();
		yield return Task.Call(initEggGameobject(m_reday_effect, eggroot, MatchEggResPath.REDAY_EFFECT, "reday_effect"));
		updateEggModel();
		m_eggRoom.SetAppearChanged();
		yield return null;
	}
	protected override void OnShow()
	{
		updateveiw();
	}
	/// <summary>
	/// Fills one list row from a room. It stores the room as the row's data, which OnPreChange and
	/// OnChange read back, sets the status text and lock/room sprite, and adds or removes a red-dot
	/// flag.
	/// </summary>
	private void updateMenuItem(GameObject item, MatchRoom info)
	{
		mygui_ext.SetData(item,info);
		GameObject txtGo = mygui_ext.FindChild(item, "name", false, true);
		GameObject stateSprite = mygui_ext.FindChild(item, "sprite", false, true);
		item.name = "roomitem" + info.room_id;
		GameObject fadingGo = mygui_ext.FindChild(item, "fading_box", false, true);
		fadingGo.SetActive(false);
		stateSprite.SetActive(true);
		// Status 3 shows MATCH_MAY, status 2 MATCHING, NOT_OPEN_STATUS hides the sprite and shows
		// the fading box, and every other status shows MATCH_ING.
		if (info.room_status == 3)
		{
			mygui_ext.SetText(txtGo, Lang.GetString("MATCH_MAY"));
		}
		else if (info.room_status == NOT_OPEN_STATUS)//未开通
		{
			mygui_ext.SetText(txtGo, "");
			fadingGo.SetActive(true);
			stateSprite.SetActive(false);
		}
		else if (info.room_status == 2)
		{
			mygui_ext.SetText(txtGo, Lang.GetString("MATCHING"));
		}
		else
		{
			mygui_ext.SetText(txtGo, Lang.GetString("MATCH_ING"));
		}
		// Lover rooms always show the lock sprite and hide the fading box. When the player is
		// unmarried, MATCHTIPS replaces the status text set above.
		if (PluginMM.matchegg.model.isLoverRoom(info.room_id))//情侣房间
		{
			mygui_ext.SetSprite(stateSprite, UiResPath.lock_Sprite);
			mygui_ext.FindChild(item, "fading_box", false, true).SetActive(false);
			if (!m_ismarried)
			{
				mygui_ext.SetText(txtGo, Lang.GetString("MATCHTIPS"));
			}
		}
		else
		{
			mygui_ext.SetSprite(stateSprite, "room_sprite");
		}
		// Status 4 and free-to-put rooms both get a red dot keyed by row name. Other rooms have
		// that dot removed, so the flag follows the latest data.
		if (info.room_status == 4)//已结束
		{
			mygui2.UILogic.AddFlag("error" + item.name, FlagType.RedDot, null, false, -25, -15);
			return;
		}
		if(PluginMM.matchegg.model.isEggFreeToPut(info))//免费
		{
			mygui2.UILogic.AddFlag("error" + item.name, FlagType.RedDot, null, false, -25, -15);
		}
		else
		{
			mygui2.UILogic.RemoveFlag("error" + item.name);
		}
	}
	/// <summary>
	/// Full refresh. It reads the marriage state first because the row and pet-slot code depends on
	/// m_ismarried. With no rooms the list stays empty and the egg view is left as it was.
	/// </summary>
	private void updateveiw()
	{
		if (!Visible)
		{
			return;
		}
		m_ismarried = PluginMM.lovers.model.IsMarried();
		m_menuList.RemoveAllItems(false);
		MatchEggModel model = PluginMM.matchegg.model;
		if (model.match_rooms.Count == 0)
		{
			return ;
		}
		updateLeftMenu();
		udpateEggView();

	}
	
   /// <summary>
   /// Adds one row per room and keeps the previous selection if its room_id still exists. If not,
   /// it chooses a default. It may then append one placeholder row that can be unlocked.
   /// </summary>
   private void updateLeftMenu()
	{
		MatchEggModel model = PluginMM.matchegg.model;
		bool hasSelect = false;
		GameObject item = null;

		for (int count = 0; count < model.match_rooms.Count; count++)
		{
			item = m_menuList.AddItem();
			updateMenuItem(item, model.match_rooms[count]);
			if (m_selectRoominfo != null && m_selectRoominfo.room_id == model.match_rooms[count].room_id)
			{
				hasSelect = true;
				// Swaps in the fresh room object from the model, so later edits such as
				// chosed_equipid apply to the current data.
				m_selectRoominfo = model.match_rooms[count];
				item.GetComponent<Toggle>().isOn = true;
			}
		}
		if (!hasSelect)
		{
			MatchRoom endRoom = null;
			MatchRoom freeRoom = null;
			int selett = -1;
			// Default choice: the first status-4 room wins, even if a free room came earlier,
			// because that branch overwrites selett. Otherwise the first free room is chosen, and
			// otherwise index 0. Example: statuses [1 free, 2, 4] selects index 2.
			for (int count = 0; count < model.match_rooms.Count; count++)
			{
				MatchRoom temp = model.match_rooms[count];
				if (temp.room_status == 4 && endRoom == null)
				{
					endRoom = temp;
					selett = count;
				}
				else if (freeRoom == null && model.isEggFreeToPut(temp))
				{
					freeRoom = temp;
					if (selett == -1)
					{
						selett = count;
					}
				}
			}
			if (selett == -1)
			{
				selett = 0;
			}
			m_selectRoominfo = model.match_rooms[selett];
			m_menuList.GetItem(selett).GetComponent<Toggle>().isOn = true;
		}
		int vip = PluginMM.role.model.role.vip;
		int roomCount = model.match_rooms.Count;
		VipBase vipBase = PluginMM.vip.GetVipBase(vip, 26);
		// Room capacity is the VIP value plus one. For example, a value of 2 gives maxRooms 3, so
		// a player with 2 rooms sees a placeholder row.
		int maxRooms = (int)vipBase.value + 1;
		int nextVip = vipBase.next_better_vip;
		Log.LogInfo("next_vip={0} room_count={1} max_rooms={2}", nextVip, roomCount, maxRooms);
		if (maxRooms > roomCount)
		{
			Log.LogInfo("add not open room");
			MatchRoom getnew = new MatchRoom();
			getnew.room_status = NOT_OPEN_STATUS;
			getnew.room_id = 0;
			GameObject itemm = m_menuList.AddItem();
			updateMenuItem(itemm, getnew);
			return;
		}
		// When the player is already at capacity, a placeholder is still shown if the next better
		// VIP level raises the capacity. With no next level (0 or less) nothing is added.
		if (nextVip <= 0)
		{
			return;
		}
		VipBase nextVipBase = PluginMM.vip.GetVipBase(nextVip, 26);
		int nextMaxRooms = (int)nextVipBase.value + 1;
		Log.LogInfo("next_vip={0} next_max_rooms={1} max_rooms={2}", nextVip, nextMaxRooms, maxRooms);
		if (nextMaxRooms > maxRooms)
		{
			MatchRoom getnew = new MatchRoom();
			getnew.room_status = NOT_OPEN_STATUS;
			getnew.room_id = 0;
			GameObject itemm = m_menuList.AddItem();
			updateMenuItem(itemm, getnew);
		}
	}
	/*
	 * 更新蛋的类型
	 */
	private void updateEggModel()
	{
		// Shows the normal or advance egg from the selected room's chosen equip id, and shows the
		// ready effect only for status 4. It returns early while hidden or when nothing is
		// selected.
		if (!Visible)
		{
			return;
		}
		if (m_selectRoominfo == null)
		{
			Log.LogInfo("no select room");
			return;
		}
		if(m_selectRoominfo.chosed_equipid == 21010500)
		{
			if (m_normal_egg != null)
			{
				m_normal_egg.SetActive(true);
			}
			if(m_advance_egg!=null)
			{
				m_advance_egg.SetActive(false);
			}
			mygui_ext.SetRawImage(m_EggrootGo, EggRoomPath.path);
		}
		else
		{
			if (m_normal_egg != null)
			{
				m_normal_egg.SetActive(false);
			}
			if (m_advance_egg != null)
			{
				m_advance_egg.SetActive(true);
			}
			mygui_ext.SetRawImage(m_EggrootGo, EggStateResPath.AdvancedEggState);
		}
		if (m_selectRoominfo.room_status == 4)
		{
			if(m_reday_effect!=null)
			{
				m_reday_effect.SetActive(true);
			}
		}
		else
		{
			if(m_reday_effect!=null)
			{
				m_reday_effect.SetActive(false);
			}
		}

	}
	/// <summary>
	/// Redraws every panel for m_selectRoominfo. The info label is shown only for status 3, the
	/// same status whose click triggers the quick-finish flow.
	/// </summary>
	private void udpateEggView()
	{
		updateEggModel();
		updateMatchButton();
		updateLeftpet();
		updateRightpet();
		updateStateBox();
		if (m_selectRoominfo.room_status == 3)
		{
			mygui_ext.FindChild(m_roomboxGo, "labelInfo_bg").SetActive(true);
		}
		else
		{
			mygui_ext.FindChild(m_roomboxGo, "labelInfo_bg").SetActive(false);
		}

	}
	/// <summary>
	/// True only for a lover room, while the player is unmarried, whose status is 1. In that case
	/// the pet slots and toggles are hidden and a waiting tip is shown.
	/// </summary>
	private bool isloversRoomNotOpen()
	{
		bool isnot = false;
		if (PluginMM.matchegg.model.isLoverRoom(m_selectRoominfo.room_id))
		{
			if (m_ismarried)
			{
				return false;
			}
			if (m_selectRoominfo.room_status == 1)
			{
				isnot = true;
			}

		}
		return isnot;
	}
	/// <summary>
	/// Left slot: status 1 shows an empty fading box, and statuses 2 and 3 show the room's pet icon
	/// from DB.PetBaseMap. Other statuses hide the slot, and the player's nick appears only at
	/// status 3.
	/// </summary>
	private void updateLeftpet()
	{
		GameObject petbg = mygui_ext.FindChild(m_roomboxGo, "leftbgpicbox");
		GameObject petName = mygui_ext.FindChild(petbg, "petName", false, true);
		petName.SetActive(false);
		if (isloversRoomNotOpen())
		{
			petbg.SetActive(false);
			return;
		}
		GameObject fadingGo = mygui_ext.FindChild(petbg, "fading_box", false, true);
		GameObject petIcon = mygui_ext.FindChild(petbg, "pet_icon", false, true);
		if (m_selectRoominfo.room_status == 1)
		{
			petbg.SetActive(true);
			fadingGo.SetActive(true);
			petIcon.SetActive(false);
			return;
		}
		if (m_selectRoominfo.room_status != 2 && m_selectRoominfo.room_status != 3)
		{
			petbg.SetActive(false);
			return;
		}
		petbg.SetActive(true);
		fadingGo.SetActive(false);
		petIcon.SetActive(true);
		PetBase petBase = DB.PetBaseMap[m_selectRoominfo.pet_id];
		mygui_ext.SetRawImage(petIcon, petBase.pic_id.ToString());
		if (m_selectRoominfo.room_status == 3)
		{
			petName.SetActive(true);
			mygui_ext.SetText(petName, PluginMM.role.model.role.nick);
		}
	}
	/// <summary>
	/// Right slot is visible for statuses 1 to 3. A non-zero target_petid shows that pet and
	/// other_nick, and zero shows an empty fading box.
	/// </summary>
	private void updateRightpet()
	{
		GameObject petbg = mygui_ext.FindChild(m_roomboxGo, "rightbgpicbox");

		GameObject petName = mygui_ext.FindChild(petbg, "petName", false, true);
		petName.SetActive(false);
		if (isloversRoomNotOpen())
		{
			petbg.SetActive(false);
			return;
		}
		GameObject fadingGo = mygui_ext.FindChild(petbg, "fading_box", false, true);
		GameObject petIcon = mygui_ext.FindChild(petbg, "pet_icon", false, true);
		if (m_selectRoominfo.room_status != 1 && m_selectRoominfo.room_status != 2 && m_selectRoominfo.room_status != 3)
		{
			petbg.SetActive(false);
			return;
		}
		if (m_selectRoominfo.target_petid != 0)//已开启
		{
			petbg.SetActive(true);
			fadingGo.SetActive(false);
			petIcon.SetActive(true);
			PetBase petBase = DB.PetBaseMap[m_selectRoominfo.target_petid];
			mygui_ext.SetRawImage(petIcon, petBase.pic_id.ToString());
			petName.SetActive(true);
			mygui_ext.SetText(petName, m_selectRoominfo.other_nick);
		}
		else//未开启
		{
			petbg.SetActive(true);
			fadingGo.SetActive(true);
			petIcon.SetActive(false);
		}
	}
	/// <summary>
	/// The equip toggles appear only for statuses 1 and 2. The toggle matching the chosen equip id
	/// is switched on, and each button label shows how many of its item the package holds.
	/// </summary>
	private void updateMatchButton()
	{
		if (!Visible)
		{
			return;
		}
		if (isloversRoomNotOpen())
		{
			mygui_ext.SetActive(m_setRommToggle, false);
			return;
		}
		if (m_selectRoominfo.room_status != 1 && m_selectRoominfo.room_status != 2)
		{
			mygui_ext.SetActive(m_setRommToggle, false);
			return;
		}
		mygui_ext.SetActive(m_setRommToggle, true);
		if (m_selectRoominfo.chosed_equipid == 21010500)
		{
			m_normalbtnGo.GetComponent<Toggle>().isOn = true;
		}
		else
		{
			this.m_advancebtnGo.GetComponent<Toggle>().isOn = true;
		}
		int normalNum = PluginMM.packageControl.model.GetEquipNumberByID(21010500, false);
		int advanceNum = PluginMM.packageControl.model.GetEquipNumberByID(21010501, false);
		//普通配对
		mygui_ext.SetText(mygui_ext.FindChild(m_normalbtnGo, "btntxt", false, true), Lang.GetString("NOMAL_MATCHING", normalNum));
		//快速配对
		mygui_ext.SetText(mygui_ext.FindChild(m_advancebtnGo, "btntxt", false, true), Lang.GetString("QUICK_MATCHING", advanceNum));
	}
	/// <summary>
	/// Text callback for the countdown: seconds from server time to finish_time, formatted. Once
	/// the remaining time is zero or less, each call requests fresh room info from the model.
	/// </summary>
	private string updatetimerstring(Text text, System.Object data)
	{
		int finishtime = TimeUtils.GetServerTimeSec();
		int intervalsec = m_selectRoominfo.finish_time - finishtime;
		if(intervalsec<=0)
		{
			PluginMM.matchegg.model.SendGetInfo();
		}
		string finishTime= TimeUtils.Format_Time_By_Seconds(intervalsec, true);
		return finishTime;
	}

	/// <summary>
	/// Status box: for a closed lover room it shows MATCH_WAITING without a timer. At status 3 it
	/// shows MATCH_MAY with the live countdown, and otherwise it is hidden.
	/// </summary>
	private void updateStateBox()
	{
		GameObject stateboxGo = mygui_ext.FindChild(this.m_roomboxGo, "petStatebox");
		GameObject updateTimeGo = mygui_ext.FindChild(stateboxGo, "update_time");
		GameObject stateTipGo = mygui_ext.FindChild(stateboxGo, "state_Label");
		if (isloversRoomNotOpen())
		{
			updateTimeGo.SetActive(false);
			stateboxGo.SetActive(true);
			mygui_ext.SetText(stateTipGo, Lang.GetString("MATCH_WAITING"));
			return;
		}
		updateTimeGo.SetActive(true);
		if (m_selectRoominfo.room_status == 3)
		{
			stateboxGo.SetActive(true);
			mygui_ext.SetText(stateTipGo, Lang.GetString("MATCH_MAY"));
			// Registers updatetimerstring as a dynamic text source with an interval of 0.5f.
			mygui_ext.SetDynText(updateTimeGo.GetComponent<Text>(), updatetimerstring, null, 0.5f);
		}
		else
		{
			stateboxGo.SetActive(false);
		}
	}
	/// <summary>
	/// Unsubscribes both model events, destroys the render room and drops all references to the
	/// selection and eggs.
	/// </summary>
	protected override void OnTerm()
	{
		PluginMM.matchegg.model.OnGetSprite -= OnGetSpriteResp;
		PluginMM.matchegg.model.OnRoomUpdate -= updateveiw;
		if (m_eggRoom != null)
		{
			m_eggRoom.Destroy();
			m_eggRoom = null;
		}
		m_selectRoominfo =null;
		m_normal_egg = null;
		m_advance_egg = null;
		m_normal_egg_open = null;
		m_advance_egg_open = null;
		m_reday_effect = null;
	}


	/*
	 * 购买道具
	 */
	private void shopbuyItem(int itemid)
	{
		// Looks up the item in shop 3 and opens the common buy dialog. A result of 1 or 2 shows
		// the matching SHOP_BUY_RESULT tip, and other results show nothing.
		ShopEquip shopequip = PluginMM.shop.model.GetShopEquipByid(3, itemid);
		EquipBase equipbase = DB.EquipBaseMap[itemid];
		ChShopBuyCntObj itemshopinfo = PluginMM.shop.model.GetItemShopinfoByid(3, shopequip.id);
		int round = ShopUtils.showCommonBuy(shopequip, equipbase, itemshopinfo, 0);
		if (round == 1)
		{
			BaseMM.notice.ShowTip(Lang.GetString("SHOP_BUY_RESULT_1"), false, false);
		}
		else if (round == 2)
		{
			BaseMM.notice.ShowTip(Lang.GetString("SHOP_BUY_RESULT_2"), false, false);
		}
	}
	/// <summary>
	/// Runs before a list or toggle change is applied. Setting _cur_event_data.canceled marks the
	/// event as canceled.
	/// </summary>
	protected override void OnPreChange(string id)
	{
		if (id == UiResPath.matcheggLable)
		{
			GameObject childGo = _cur_event_data.item.gameObject;
			MatchRoom getItemData = mygui_ext.GetData(childGo) as MatchRoom;
			MatchEggModel model = PluginMM.matchegg.model;
			// Only placeholder rows are intercepted. Clicks on real rooms pass through to
			// OnChange.
			if (getItemData.room_status != NOT_OPEN_STATUS)
			{
				return;
			}
			int vip = PluginMM.role.model.role.vip;
			VipBase vipBase = PluginMM.vip.GetVipBase(vip, 26);
			int maxRooms = (int)vipBase.value + 1;
			Log.LogInfo("max_rooms={0} room_count={1}", maxRooms, model.match_rooms.Count);
			if (maxRooms <= model.match_rooms.Count)
			{
				BaseMM.notice.ShowTip(Lang.GetString("MATCH_ROOM_VIP", vipBase.next_better_vip), false, false);
				_cur_event_data.canceled = true;
				return;
			}
			// The price key is "match_room_" plus the room count minus free_roomnum, with 99999
			// passed as the fallback. For example, 3 rooms with 1 free gives "match_room_2".
			// Confirming sends the activate request.
			int price = PluginMM.equipControl.model.GetEquipPrice("match_room_" + (model.match_rooms.Count - 1 - model.free_roomnum + 1), 99999);
			CommonMessagePanel.ShowYesNo("", Lang.GetString("MATCH_ROOM_OPEN", TipsUtils.GetConsumeTips(price, true)), delegate { PluginMM.matchegg.model.SendActive(); }, null, "MATCH_ROOM_OPEN", 0);
			_cur_event_data.canceled = true;
		}
		else if (id == "RoomCheckbg")
		{
			GameObject childGo = _cur_event_data.item.gameObject;
			// Equip choice can only change at status 1. Otherwise the tip is shown and the toggle
			// change is canceled.
			if (m_selectRoominfo.room_status != 1)
			{
				BaseMM.notice.ShowTip(Lang.GetString("MATCH_ROOM_LOCKED"), false, false);
				_cur_event_data.canceled = true;
				return;
			}
			if (childGo.name == UiResPath.matcheggbtn1)
			{
				// With no normal items it opens the item-get view for 21010500. With no advance
				// items it opens the shop purchase for 21010501. In both cases the toggle change
				// is canceled.
				int normalnum = PluginMM.matchegg.model.normal_equipnum;
				if (normalnum <= 0)
				{
					PluginMM.packageControl.ShowItemGet(21010500);
					_cur_event_data.canceled = true;
				}
			}
			else if (childGo.name == UiResPath.matcheggbtn2)
			{
				int advnum = PluginMM.matchegg.model.advance_equipnum;
				if (advnum <= 0)
				{
					shopbuyItem(21010501);
					_cur_event_data.canceled = true;
				}
			}
		}
		
	}
	/// <summary>
	/// Applies a change that survived OnPreChange: either a new selected room from the row's stored
	/// data, or a new chosen equip id written into the selected room. Both cases redraw the egg
	/// view.
	/// </summary>
	protected override void OnChange(string id)
	{
		if (id == UiResPath.matcheggLable)
		{

			GameObject childGo = _cur_event_data.item.gameObject;
			MatchRoom getItemData = mygui_ext.GetData(childGo) as MatchRoom;
			m_selectRoominfo = getItemData;
			udpateEggView();
		}
		else if (id == "RoomCheckbg")
		{
			// The chosen equip id is changed locally here, before any request is sent, and later
			// drives the egg model and button state.
			if (m_normalbtnGo.GetComponent<Toggle>().isOn)
			{
				m_selectRoominfo.chosed_equipid = 21010500;
				udpateEggView();
			}
			else if (m_advancebtnGo.GetComponent<Toggle>().isOn)
			{
				m_selectRoominfo.chosed_equipid = 21010501;
				udpateEggView();
			}
		}
		
	}
	protected override void OnClick(string id)
	{
		if (id == "leftbgpicbox")
		{
			// Outside status 1 a click opens the select panel at once. At status 1 the player must
			// hold the chosen item, and a confirm dialog names it before the panel opens.
			if (m_selectRoominfo.room_status != 1)
			{
				PluginMM.matchegg.showSelectpanel(m_selectRoominfo,null);
				return;
			}
			int haveCount = PluginMM.packageControl.model.GetEquipNumberByID(m_selectRoominfo.chosed_equipid, false);
			EquipBase equipbase = DB.EquipBaseMap[m_selectRoominfo.chosed_equipid];
			if (haveCount > 0)
			{
				CommonMessagePanel.ShowYesNo("", Lang.GetString("MATCH_NOT_SPR", equipbase.title), delegate { PluginMM.matchegg.showSelectpanel(m_selectRoominfo,null); }, null, "AddScroll", 0);
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("ADVANCESPRITNUM"), false, false);
			}
		}
		else if (id == "rightbgpicbox")
		{
			// At status 1 the right slot also requires the chosen item. Other statuses open the
			// other-pet list directly.
			if (m_selectRoominfo.room_status == 1)
			{
				int haveCount = PluginMM.packageControl.model.GetEquipNumberByID(m_selectRoominfo.chosed_equipid, false);
				if (haveCount <= 0)
				{
					BaseMM.notice.ShowTip(Lang.GetString("ADVANCESPRITNUM"), false, false);
					return;
				}
			}
			PluginMM.matchegg.showOtherPetlistpanel(m_selectRoominfo);
		}
		else if (id == "labelInfo_bg")
		{
			// Holding item 21010502 allows a quick finish after a confirm. Without it, a finished
			// timer sends the quick request directly. Otherwise the remaining time is charged by
			// exchange_rate per started minute.
			int needSpriteNum = PluginMM.packageControl.model.GetEquipNumberByID(21010502, false);
			EquipBase equipbase = DB.EquipBaseMap[21010502];
			if (needSpriteNum > 0)//快速获得精灵
			{
				CommonMessagePanel.ShowYesNo("", Lang.GetString("QUICK_SUER",equipbase.title+"・契合"), delegate { PluginMM.matchegg.model.SendQuick(21010502, m_selectRoominfo.room_id); }, null, "", 0);
				return;
			}
			float shoprate = PluginMM.matchegg.model.exchange_rate;
			int itemj = m_selectRoominfo.finish_time - TimeUtils.GetServerTimeSec();
			if (itemj <= 0)
			{
				PluginMM.matchegg.model.SendQuick(21010502, m_selectRoominfo.room_id);
				return;
			}
			// Rounds the remaining seconds up to whole minutes. For example, 125 s gives 2 + 1 = 3
			// minutes, and with a rate of 1.5 the cast gives 4.
			if (itemj % 60 <= 0)
			{
				itemj = itemj / 60;
			}
			else
			{
				itemj = itemj / 60 + 1;
			}
			int allJade = (int)(shoprate * itemj);
			CommonMessagePanel.ShowYesNo("", Lang.GetString("COMFIRM_PAY", TipsUtils.GetConsumeTips(allJade, true)), delegate { PluginMM.matchegg.model.SendQuick(21010502, m_selectRoominfo.room_id); }, null, "", 0);
		}
		else if (id == UiResPath.matcheggMatchbtn)//配对
		{
			Log.LogInfo("match result clicked");
			// The result is requested only at status 4. Clicks at other statuses are only logged.
			if (m_selectRoominfo.room_status == 4)
			{
				PluginMM.matchegg.model.SendGetResult(m_selectRoominfo.room_id, m_selectRoominfo.chosed_equipid);
			}
		}
		else if (id == UiResPath.matcheggbtnShop)
		{
			PluginMM.matchegg.showSpriteListpanel();
		}
		
	}
}
