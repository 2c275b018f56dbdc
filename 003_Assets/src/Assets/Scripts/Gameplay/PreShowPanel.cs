/*
 * Pages through a model's list of preview entries, showing each entry's activity title, intro and
 * time range and a 3D appearance rendered in an offscreen scene room drawn into a RawImage, or a
 * plain picture instead. OnInit finds the widgets, wires drag-to-rotate and starts loading the
 * room scene; OnShow rebuilds the model's list and calls updateview. updateview drops the previous
 * appearance, selects the entry at the current page and calls OnSecneLoadComplete, which is also
 * the room's load callback. Because of this, the appearance build runs both when the scene
 * finishes loading and after each page change. The left and right buttons move the page, the
 * toggle stores a value under the model's save key, and the hero button opens the entry's activity
 * panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using mygui2;
using entity;
using obj;
public class PreShowPanel : MyPanel2
{
 


	GameObject m_rightBtn;
	GameObject m_leftBtn;
	GameObject m_roomGo;
	GameObject m_timeoutGo;
	RawImage m_roomimg;
    RawImage m_imagpic;

    GuiSceneRoom m_room;
	GameObject m_touchGo;
	ObjAppear m_itemappear;
	/// <summary>
	/// Index into m_model.showlist. A value of -1 means no page is chosen yet, and updateview turns
	/// it into 0.
	/// </summary>
	int m_curpageindex;

    PreShowOpeModel m_model;
    PackActPopup.ActPopupInfo m_curinfo;
    GameObject m_roleGo;
    OpeActivity m_curopeinfo;
	protected override void OnInit()
	{
		m_roomGo = FindChild("SnapShotRoom",false,true);
		m_timeoutGo = FindChild("time",false,true);
		m_leftBtn = FindChild("LeftBtn",false,true); 
		m_roomimg = FindChild<RawImage>("RoomImg",false,true);
        m_imagpic = FindChild<RawImage>("imagpic", false, true);
        m_touchGo = FindChild("imagpic/touch", false, true);
		GameObjectUtils.GetOrCreateComponent<EmptyImage>(m_touchGo);
		var behavior = GameObjectUtils.GetOrCreateComponent<RoomTouchBehaviour>(m_touchGo);
		// Dragging on the picture's touch area rotates the displayed model via OnTouchDrag.
		behavior.OnDragEvent = this.OnTouchDrag;
		m_room = CustomRoom.CreateRoom<GuiSceneRoom>("PreShowRoom");
		m_room.SetImage(m_roomimg);
		m_room.LoadScene("asset/scene/bundle/preshow/preshowscene.assetbundle");
		// Subscribing after LoadScene relies on the room raising the event later rather than
		// inside LoadScene.
		m_room.OnRoomLoadEvent += this.OnSecneLoadComplete;

        m_model = PluginMM.preshowope.model;
        m_rightBtn = FindChild("RightBtn", false, true);

    }

	protected override void OnShow()
	{
        m_model.InitShowList();
        updateview();
    }

	void OnTouchDrag(UnityEngine.Vector2 value)
	{
        // Horizontal drag becomes a yaw angle, for example value.x 0.5 gives -90 degrees about Y.
        float value_x = -180 * value.x;

		// Rotation only applies while an appearance exists.
		if (m_itemappear == null)
			return;

        if (m_roleGo != null)
        {
            m_roleGo.transform.Rotate(0, value_x, 0);
        }
	}

	protected override void OnTerm()
	{
        if (m_curinfo != null)
        {
           
            m_curinfo = null;
        }


        if (m_room != null)
		{
			m_room.Destroy();
		}
		if (m_itemappear != null)
		{
			m_itemappear.Destroy(false);
		}
		m_itemappear = null;
		m_room = null;
        // Resetting to -1 makes the next updateview start again at the first entry.
        m_curpageindex = -1;
    }

	void OnSecneLoadComplete()
	{
        Log.LogInfo("m_curinfo is null");
        // The scene can finish loading before any entry is selected; in that case there is nothing
        // to build yet.
        if(m_curinfo==null)
        {
            return;
        }

		entity.Character role = PluginMM.role.model.role;
		int prof = role.prof;

		ActiveModelBase ope = DB.ActiveModelBaseMap[m_curinfo.activity_model_id];
		// Per-profession settings are read by reflection from a field named "model_" plus the
		// profession, for example "model_3" for prof 3.
		Hashtable values =  ReflectionUtils2.GetFieldValue<System.Collections.Hashtable>(ope, "model_" + prof, null);

		int partical_id = HashtableUtils.GetInt(values, "PARTICALID");
		int appearid = HashtableUtils.GetInt(values, "APPEARID");
		int objType = HashtableUtils.GetInt(values, "OBJTYPE");
		int image_id = HashtableUtils.GetInt(values, "IMAGEID");
		string node_name = HashtableUtils.GetString(values, "NODENAME");
		var gcid = role.gcid;

		// An empty NODENAME falls back to the activity's client_style as the name of the mount
		// node in the scene.
		if (node_name == "")
		{
			node_name = ope.client_style;
		}

		// The appearance is mounted under this node of the loaded room scene. If the node is not
		// found, nothing is shown and the method returns.
		m_roleGo = mygui_ext.FindChild(m_room.gameObject, node_name, false, false);
		if (m_roleGo == null)
		{
			return;
		}

		ObjAppearData data = null;
		// client_style selects which appearance data is built. "image" and any unlisted style
		// leave data null.
		if(ope.client_style == "item")
		{
			ItemAppearData id = new ItemAppearData();
			id.SetBaseId(appearid);
			id.model_quality = ObjModelQuality.High;
			data = id;
		}
		else if(ope.client_style == "item_res")
		{
			ItemAppearData id = new ItemAppearData();
			id.res_id = objType;
			id.model_quality = ObjModelQuality.High;
			data = id;
		}
		else if(ope.client_style == "other_main")
		{
			RoleAppearData rd2 = new RoleAppearData();
			rd2.gender = (byte)role.gender;
			rd2.prof = (byte)role.prof;
			rd2.weaponid = PluginMM.other_role.model.GetCharacterWeapon(gcid);
			rd2.avatar_id = appearid;
			rd2.partical_expire = int.MaxValue;
			rd2.weapon_expire = 0;
			rd2.hair_color = 0;
			rd2.hairstyle = 0;
			rd2.cloth_color = 0;
			rd2.model_quality = ObjModelQuality.High;
			data = rd2;
		}
		else if(ope.client_style == "nvshen")
		{
			int nvshen_id = HashtableUtils.GetInt(values, "NVSHENID");
			int horse_id = HashtableUtils.GetInt(values, "HORSEID");

			NvshenAppearData nd = new NvshenAppearData();
			nd.SetBaseId(nvshen_id);
			// A mount is attached only for a positive HORSEID.
			if(horse_id > 0)
			{
				nd.horse_id = horse_id;
			}
			data = nd;
		}
		else if(ope.client_style == "main")
		{
			//主角
			RoleAppearData rd = new RoleAppearData();
			int suite_id = HashtableUtils.GetInt(values, "SUITEID");
			rd.gender = (byte)role.gender;
			rd.prof = (byte)role.prof;
			rd.weaponid = PluginMM.other_role.model.GetCharacterWeapon(gcid);
			rd.partical_expire = int.MaxValue;
			rd.weapon_expire = int.MaxValue;
			rd.model_quality = ObjModelQuality.High;
			rd.suite_id = (byte)suite_id;
			rd.IsSuiteBianshen = true;
			data = rd;
		}
		else if(ope.client_style == "equip")
		{
			//装备
			PetAppearData ed = new PetAppearData();
			int res_id = DBUtils.GetEquipResId(appearid);
			ed.res_id = res_id;
			ed.model_quality = ObjModelQuality.High;
			data = ed;
		}
		else if(ope.client_style == "pet")
		{
			//宠物
			PetAppearData pd = new PetAppearData();
			int pet_skin = HashtableUtils.GetInt(values, "PETID");
			int pet_ver = HashtableUtils.GetInt(values, "value1");
			int pet_point =  HashtableUtils.GetInt(values, "value2");
			int pet_value3 =  HashtableUtils.GetInt(values, "value3");

			pd.SetBaseId(pet_skin);
			pd.SetShenGeInfo(pet_ver,pet_point,pet_value3);
			data = pd;
		}
        else if(ope.client_style == "item_partical")
        {
            ItemAppearData itemdata = new ItemAppearData();
            itemdata.SetBaseId(appearid);
            itemdata.partical_id = partical_id;
            itemdata.model_quality= ObjModelQuality.High;
            data = itemdata;
        }
		else if(ope.client_style == "horse")
		{
			//坐骑
			HorseSkinAppearData hd = new HorseSkinAppearData();
			hd.SetBaseId(appearid);
			hd.model_quality = ObjModelQuality.High;
			data = hd;
		}
		else if(ope.client_style == "image")
		{
			mygui_ext.SetRawImage(m_imagpic, image_id.ToString());
		}

        // Without appearance data, the static picture is shown in place of the room render.
        if (data == null)
        {
            mygui_ext.SetActive(m_imagpic, true);
            mygui_ext.SetActive(m_roomimg, false);
            return;
        }

        mygui_ext.SetActive(m_imagpic, false);
        mygui_ext.SetActive(m_roomimg, true);

        // updateview destroys the appearance on every page change, so it is created again here and
        // bound to the mount node before its data is set.
        if (m_itemappear == null)
		{
            m_itemappear = ObjUtils.CreateAppear(data);
            m_itemappear.Init(m_roleGo,true);
        }

        m_itemappear.SetData(data);

    }

	void updateview()
	{
		// Hidden panels skip the rebuild; OnShow calls this again.
		if (!Visible)
			return;

		if (m_itemappear != null)
		{
			m_itemappear.Destroy(false);
			m_itemappear = null;
		}
		m_roleGo = null;

		// With an empty list, the previous appearance is already cleared, but texts and buttons
		// keep their old state.
		if (m_model.showlist == null || m_model.showlist.Count == 0)
			return;

		m_leftBtn.SetActive(false);
		m_rightBtn.SetActive(false);

		if(m_curpageindex == -1)
		{
			m_curpageindex = 0;
		}

		m_curinfo = m_model.showlist[m_curpageindex];

		// For example, with 3 entries, index 0 hides Left and shows Right (2 > 0), while index 2
		// shows Left and hides Right.
		m_leftBtn.SetActive(m_curpageindex>0);

        m_rightBtn.SetActive(m_model.showlist.Count - 1> m_curpageindex );

        var act = m_curinfo;

        // An entry whose activity base is missing clears the title, intro and time texts and skips
        // the model build.
        if (PluginMM.ope_act_comm.model.ope_act_bases_dic.ContainsKey(act.activity_id) == false)
        {
            Log.LogError("ope_act_bases_dic not ope_act_id:{0}", act.activity_id);
            mygui_ext.SetText(base.FindChild("TxtTitle", false, true), "");
            mygui_ext.SetText(base.FindChild("TxtInfo", false, true), "");
            mygui_ext.SetText(mygui_ext.FindChild(m_timeoutGo, "time", false, true), "");
            return;
        }

        m_curopeinfo = PluginMM.ope_act_comm.model.ope_act_bases_dic[act.activity_id];

        mygui_ext.SetText(base.FindChild("TxtTitle", false, true), m_curopeinfo.title);

        mygui_ext.SetText(base.FindChild("TxtInfo", false, true), m_curopeinfo.intro);

        GameObject time = mygui_ext.FindChild(m_timeoutGo, "time", false, true);
        // The time text spans the activity's start and end server seconds.
        mygui_ext.SetText(time, Lang.GetString("活动时间:{0}", TimeUtils.Format_Date_ServerSec(m_curopeinfo.c__stime_sec) + "至" + TimeUtils.Format_Date_ServerSec(m_curopeinfo.c__etime_sec)));

        // This builds the model immediately if the scene is already loaded; otherwise the load
        // event does it later.
        this.OnSecneLoadComplete();
	}

    protected override void OnChange(string id)
    {
        // Only the toggle's change is handled here.
        if (id != UiObj.FLAGBITMAP)
            return;

        // When the toggle is on, the current server time in seconds is saved under the model's
        // key; when it is off, 0 is saved.
        if (base.FindChild("isRecord", false, true).GetComponent<UnityEngine.UI.Toggle>().isOn)
        {
                int showtime;
                showtime= TimeUtils.GetServerTimeSec();
                Log.LogInfo("OnChange m_model.GetSaveKey():{0}", showtime);

                MyPlayerPrefs.SetInt(m_model.GetSaveKey(), showtime);
        }
        else {
            Log.LogInfo("OnChange m_model.GetSaveKey() isOn");
            MyPlayerPrefs.SetInt(m_model.GetSaveKey(), 0);
        }


    }

    protected override void OnClick(string id)
    {
        if (id == "LeftBtn")
        {

            // The index is clamped at the first page, and the view is rebuilt even when it does
            // not move.
            if (m_curpageindex > 0)
            {
                m_curpageindex--;
            }
            updateview();
            return;
        }

        if (id == "RightBtn")
        {

            // The index is clamped at the last page.
            if (m_curpageindex < m_model.showlist.Count - 1)
            {
                m_curpageindex++;
            }
            updateview();
            return;

        }

        if (id != UiObj.bt_hero)
            return;

        // The current entry's activity is looked up in the activity menu. If it is found, that
        // group's panel opens and this panel hides; if not, only an error is logged.
        OpeActivityMenu openmu = PluginMM.opeActivity.model.GetOpeInfo_byid(m_curinfo.activity_id);

        if (openmu != null)
        {
           
            Log.LogInfo("ope_gourp_id:{0},panel_type_id:{1}", openmu.ope_gourp_id, openmu.panel_type_id);
            PluginMM.opeActivity.ShowActPanelByGroupId(openmu.ope_gourp_id, PluginMM.opeActivity.model.getopeBaseid(m_curinfo.activity_id));
            this.Hide();
            return;
        }

        Log.LogError("default event not handlered with activity_id:{0}", m_curinfo.activity_id);

    }

}
