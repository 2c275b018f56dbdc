/*
 * Drives a Unity panel that lists a template's shengqi entries as toggles, renders the selected
 * one in a GuiAppearRoom and shows its material count, rongtie capacity and per-effect xilian
 * progress, sending requests through PluginMM.shengqi.model. updateview rebuilds the list and
 * picks the selection, then calls updateShengjiview, which redraws the detail area, builds one exp
 * row per xilian through updateShengjiExpItem and ends with updatebaodi. The rows fill four name
 * lists and the all_add_flag and all_del_flag fields, which OnClick, Zhuzao_operate and
 * ReplaceSkillOK later read, so those only describe the selection last redrawn. The model's
 * OnBaoDIUpdate and OnReplaceSkill events are subscribed in OnInit and removed in OnTerm.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 	神器打造装备经验模型
/// </summary>
public partial class ShengqiLogic : UILogic
{
	private GoddessTempHeadLogic m_temphead = null;							
	/// <summary>
	/// Off-screen room that renders the selected shengqi's model into a RawImage; created in OnInit
	/// and destroyed in OnTerm.
	/// </summary>
	private GuiAppearRoom m_shengqi_room = null;

	/// <summary>
	/// Each item carries its Shengqi_data through SetData and is named "SQ" plus pos_id, which is
	/// how updateview finds the item to select again.
	/// </summary>
	private List m_shengqiList = null;
	private List m_expList = null;
	
	private GameObject m_shengdianGo = null;
	private GameObject m_shengqiViewGo = null;

	/// <summary>
	/// Selected shengqi; updateview keeps it while an entry with the same pos_id and equip_id still
	/// exists, otherwise it falls back to the first entry with equip_base.
	/// </summary>
	private Shengqi_data m_cur_shengqi = null;

	/// <summary>
	/// Template from the last updateview; its placeid keys the ShenqiBase lookup and every request
	/// sent to the model.
	/// </summary>
	private ChTempInfo m_curtempinfo = null;

	/// <summary>
	/// Row matched by placeid in updateShengjiview; supplies the material equip id, the count per
	/// cast and the rongtie capacity.
	/// </summary>
	private ShenqiBase m_shengqibase = null;

	/// <summary>
	/// now_cnt of the baodi entry matching the selection, or 0 when none matches; drives the five
	/// indicators and the pao tip.
	/// </summary>
	private int m_zhuzao_tentime = 0;

	/// <summary>
	/// Skill names whose required value is already reached by the current value.
	/// </summary>
	private List<string> cur_skill_list = new List<string>();
	/// <summary>
	/// Skill names reachable by the pending value (value plus chaos_value); only filled while a
	/// xilian result is pending.
	/// </summary>
	private List<string> replace_skill_list = new List<string>();
	private List<string> cur_shengji_list = new List<string>();
	private List<string> replace_shengji_list = new List<string>();

	/// <summary>
	/// Unused rongtie capacity, clamped at 0 in updateShengjiview and sent with every SendXilian.
	/// </summary>
	private int rongtie_remain = 0;
	
	/// <summary>
	/// Resolves UI nodes once, fixes the room camera offset and rotation, requests baodi data and
	/// subscribes to model events.
	/// </summary>
	protected override void OnInit()
	{
		m_shengqiList = FindChild ("Main/ShengqiListView/Image/Scroll View/Grid", false, true).GetComponent<List>();
	
		m_shengdianGo = FindChild("ShengDian_ditu", false, true);
		m_shengqiViewGo	= mygui_ext.FindChild (m_shengdianGo, "ShengQiView", false, true);

		m_expList = mygui_ext.FindChild (m_shengqiViewGo, "ExpView/Scroll View/Grid", false, true).GetComponent<List>();
	
		m_shengqi_room = CustomRoom.CreateRoom<GuiAppearRoom>("shengqiview_camera");

		m_shengqi_room.SetImage(mygui_ext.FindChild<RawImage>(m_shengqiViewGo,"shengqiview_image",false,true));
        m_shengqi_room.SetTouchArea(mygui_ext.FindChild(m_shengqiViewGo, "touch_area", false, true));
		m_shengqi_room.ViewType = AppearViewType.Custom;
        m_shengqi_room.RoomCamera.gameObject.transform.localPosition = new Vector3(-0.33f, 0.66f, -2.6f);//切换相机视角
		m_shengqi_room.RotateY = 0;		

		// updatebaodi returns early while hidden or before a shengqi is selected, so an answer
		// arriving then shows nothing until updateShengjiview calls it again.
		PluginMM.shengqi.model.SendGetBaodi ();
		PluginMM.shengqi.model.OnBaoDIUpdate += updatebaodi;
		PluginMM.shengqi.model.OnReplaceSkill += ReplaceSkillOK;
	}

	/// <summary>
	/// Hides the pao node first, so it stays hidden unless baodi data exists, a shengqi is selected
	/// and server time is strictly between start_time and end_time.
	/// </summary>
	private void updatebaodi()
	{			
		if (!Visible)
			return;

		GameObject paobao = mygui_ext.FindChild (m_shengqiViewGo, "baodi/pao", false, false);

		ShengqiModel model = PluginMM.shengqi.model;

		if (paobao == null)
			return;

		paobao.SetActive(false);

		if (model.baodi_info == null || m_cur_shengqi == null)
			return;

		int nowtime = TimeUtils.GetServerTimeSec ();

		Log.LogInfo ("相差{0}s", nowtime);

		bool canzhuzao = nowtime > model.baodi_info.start_time && nowtime < model.baodi_info.end_time;

		if (!canzhuzao)
			return;

		paobao.SetActive(true);

		// Matches on both the template sort id and the position; no match leaves the count at 0.
		PackShenqi.boadi baodi = model.baodi_info.baodis.Find (x => x.believe_sort_id == m_cur_shengqi.temp_sort_id && x.ns_pos == m_cur_shengqi.pos_id);				
		
		m_zhuzao_tentime = 0;
		if (baodi != null)
		{					
			m_zhuzao_tentime = baodi.now_cnt;
		}

		// Lights baodi_yes1 to baodi_yes5 up to the count; with now_cnt 3, indicators 1 to 3 are
		// on and 4 and 5 off, and any count of 5 or more lights all.
		for (int i=1;i<=5;i++)
		{
			
			GameObject baodi_yes = mygui_ext.FindChild(paobao,"baodi_yes"+i,false,true);
			
			baodi_yes.SetActive(i <= m_zhuzao_tentime);

		}
	}

	protected override void OnShow()
	{

	}
	
	void changehead()
	{
		m_shengqi_room.RotateY = 0f;
	}
	
	/// <summary>
	/// Shows the tip only when destlist holds names missing from srclist, passing them joined by
	/// gettips.
	/// </summary>
	void showtips(List<string> srclist, List<string> destlist, string langid)
	{
		string contrast_name = gettips(srclist, destlist);
		
		if (contrast_name != "")
			BaseMM.notice.ShowTip (Lang.GetString (langid, contrast_name));
	}
	
	/// <summary>
	/// For skills and then shengji entries, reports pending names not yet current, then current
	/// names absent from the pending list.
	/// </summary>
	void ReplaceSkillOK()
	{	
		showtips(cur_skill_list,replace_skill_list,"4698");
		showtips(replace_skill_list,cur_skill_list,"4699");
		showtips(cur_shengji_list,replace_shengji_list,"4700");
		showtips(replace_shengji_list,cur_shengji_list,"4701");
	}
	
	/// <summary>
	/// Rebuilds the shengqi list for a template and redraws the detail view for the resulting
	/// selection.
	/// </summary>
	private void updateview(ChTempInfo tempinfo)
	{
		m_curtempinfo = tempinfo;

		m_shengqiList.RemoveAllItems (false);

		GameObject zaowu = mygui_ext.FindChild(m_shengdianGo,"zaowulv", false, true);

		// With no template or no entry carrying equip_base, the detail view is hidden, zaowulv
		// shown and the list left empty.
		if (tempinfo == null || !haveShengqi(tempinfo))
		{
			m_shengqiViewGo.SetActive(false);

			zaowu.SetActive(true);

			return;
		}
		
		m_shengqiViewGo.SetActive(true);

		zaowu.SetActive(false);
			
		Shengqi_data curshengqi_temp = null;

		bool existed = false;

		GameObject addshengqi = FindChild("AddNew", false, false);

		if (addshengqi != null)
			addshengqi.SetActive(true);
			
		// Entries without equip_base get no item, so list positions need not match shengqi_list
		// indices; items are looked up by name instead.
		for (int i=0;i<m_curtempinfo.shengqi_list.Count;i++)
		{
			var shengqi = m_curtempinfo.shengqi_list[i];

			if (shengqi.equip_base == null)
				continue;

			var item = m_shengqiList.AddItem();
						
			GameObject image = mygui_ext.FindChild(item,"shengqi_image",false,true);

			GameObject effect = mygui_ext.FindChild(item,"effect_bg",false,true);

			GameObject flag = mygui_ext.FindChild(item,"flag",false,true);

			image.SetActive(true);
			
			mygui_ext.SetRawImage(image,"ui/shenqi/"+shengqi.equip_base.pic_id);

			effect.SetActive(false);

			flag.SetActive(false);

			if (curshengqi_temp == null)
				curshengqi_temp = shengqi;//神器默认选中第一个激活的

			// Same position and equip_id keeps the selection but rebinds it to the fresh data
			// object.
			if (m_cur_shengqi != null && m_cur_shengqi.pos_id == shengqi.pos_id && m_cur_shengqi.info.equip_id == shengqi.info.equip_id)
			{
				m_cur_shengqi = shengqi;

				existed = true;
			}

            mygui_ext.SetData(item, shengqi);

			item.name = "SQ"+shengqi.pos_id;
		}

		if (m_cur_shengqi == null || !existed)
			m_cur_shengqi = curshengqi_temp;

		// Turns the selected item's toggle on, then stops the previous background effect before
		// playing one on the selected item, so only one runs.
		mygui_ext.FindChild(m_shengqiList.gameObject, "SQ"+m_cur_shengqi.pos_id, false, true).GetComponent<Toggle>().isOn = true;

		if (lasteffect != null)
			lasteffect.StopNow();

        var toggle_group = m_shengqiList.GetComponent<ToggleGroup>();
		
		lasteffect = PlayEffect(SH_BG,toggle_group.GetSelectedItem().gameObject,Vector2.zero,0,-5);
			
		updateShengjiview ();
	}

	/// <summary>
	/// True as soon as one entry has equip_base; false for a null template, a null list or an empty
	/// list.
	/// </summary>
	private bool haveShengqi(ChTempInfo tempinfo)
	{
		if (tempinfo == null || tempinfo.shengqi_list == null)
			return false;

		for (int i=0;i<tempinfo.shengqi_list.Count;i++)
		{
			var shengqi = tempinfo.shengqi_list[i];

			bool equip_iszero = shengqi.equip_base == null;
			
			if (!equip_iszero)
			{
				return true;
			}
		}

		return false;
	}

	private SimpleEffect lasteffect = null;
	
	/// <summary>
	/// Needs m_curtempinfo and m_cur_shengqi set; when no ShenqiBase matches placeid it logs an
	/// error and leaves the view as it was.
	/// </summary>
	void updateShengjiview()
	{				
		m_shengqibase = DB.ShenqiBaseList.Find (x => x.shenqi_sort_id == m_curtempinfo.placeid);

		if (m_shengqibase == null)
		{
			Log.LogError ("神器基础信息不存在:{0}", m_curtempinfo.placeid);
			return;
		}
			
		#region 神器模型获取

		ItemAppearData app_data = new ItemAppearData();

		Log.LogInfo ("神器基础信息ID:{0}" + "==" + "ResID:{1}",m_cur_shengqi.equip_base.id, m_cur_shengqi.equip_base.res_id);
					
		app_data.res_id = ConvertUtils.ToInt (m_cur_shengqi.equip_base.res_id);
					
		m_shengqi_room.SetAppearData(app_data);
					
		#endregion
		
		mygui_ext.SetText(mygui_ext.FindChild(m_shengqiViewGo,"BaseInfo/Name",false,true), m_cur_shengqi.equip_base.title);

		int equip_id = m_shengqibase.equip_id;

		Log.LogInfo ("神器模型{0}", equip_id);

		int num = m_shengqibase.equip_num;
				
		int haveNum = PluginMM.packageControl.model.GetEquipNumberByID (equip_id);

		GameObject equipinfo = mygui_ext.FindChild(m_shengqiViewGo,"BaseInfo/EquipBaseInfo", false, true);

		equip_ext.SetEquipBoxUI(mygui_ext.FindChild(equipinfo,"EquipBoxRoot",false,true),equip_id,0,0,2,true,false,true);

		// Enough material when the owned count reaches equip_num; both texts receive the required
		// and owned counts.
		bool canmake = num <= haveNum;
					
		GameObject currshengqi = mygui_ext.FindChild(equipinfo,"CountBg/Current", false, true);
				
		if (canmake)
		{
			mygui_ext.SetText(currshengqi, Lang.GetString("2861",num,haveNum));
		}
		else
		{
			mygui_ext.SetText(currshengqi, Lang.GetString("13990",num,haveNum));
		}

		GameObject rongtieGo = mygui_ext.FindChild(m_shengqiViewGo,"ExpInfo/RongtieChange",false,true);
			
		int all_rongtie = m_shengqibase.capacity;
				
		int rongtie = m_cur_shengqi.info.rongtie;
		
		// With capacity 200 and rongtie 150, remain is 50, percent 0.25 and the label "25%";
		// rongtie above capacity gives 0, and CeilToInt turns a third into "34%".
		rongtie_remain = (all_rongtie - rongtie) > 0 ? (all_rongtie - rongtie) : 0;
			
		float percent = rongtie_remain / (float)all_rongtie;
				
		mygui_ext.SetText(mygui_ext.FindChild(rongtieGo,"CostLabel/CostValue",false,true), Mathf.CeilToInt(percent * 100) + "%");
			
		mygui_ext.FindChild(rongtieGo,"Clip_Slider",false,true).GetComponent<ClipSlider>().Value = percent;

		// A pending xilian result shows the Replace and Cancel buttons.
		bool isxilian = haveXilian ();

		GameObject btnroot = mygui_ext.FindChild(m_shengqiViewGo,"BtnRoot",false,true);

		mygui_ext.FindChild(btnroot,"Replace_Shengqi",false,true).SetActive(isxilian);

		GameObject zhuzao_one = mygui_ext.FindChild(btnroot,"New_Shengqi",false,true);

		GameObject zhuzao_ten = mygui_ext.FindChild(btnroot,"New_Shengqi_Ten",false,true);

		GameObject cancel = mygui_ext.FindChild(btnroot,"Cancel_Shengqi",false,true);

		cancel.SetActive(isxilian);

		// Nothing pending shows both cast buttons; pending with last_num 1 shows only the single
		// cast; otherwise the ten cast is shown only when the model's last_zhucaonum is 10.
		if (!isxilian)
		{
			zhuzao_ten.SetActive(true);
			zhuzao_one.SetActive(true);
		}
		else if (m_cur_shengqi.info.last_num == 1)
		{
			zhuzao_ten.SetActive(false);
			zhuzao_one.SetActive(true);
		}
		else if (PluginMM.shengqi.model.last_zhucaonum == 10)
		{
			zhuzao_ten.SetActive(true);
			zhuzao_one.SetActive(false);
		}
		else
		{
			zhuzao_ten.SetActive(false);
			zhuzao_one.SetActive(true);
		}
		
		// Both flags start true and each row may clear one: a positive chaos_value clears
		// all_del_flag, a negative one clears all_add_flag.
		all_add_flag = true;

		all_del_flag = true;
		
		m_expList.RemoveAllItems (false);

		// Cleared before the rows refill them, so they never mix entries from an earlier
		// selection.
		cur_skill_list.Clear ();
		replace_skill_list.Clear ();
		cur_shengji_list.Clear ();
		replace_shengji_list.Clear ();

		for (int i=0;i<m_cur_shengqi.info.xilians.Count;i++)
		{
			var xilianinfo = m_cur_shengqi.info.xilians[i];
			
			updateShengjiExpItem (m_expList.AddItem(), m_shengqibase, DB.ShenqiDetailList.Find (x => x.id == xilianinfo.id), xilianinfo);
		}
		
		// Runs last so the indicators follow the newly selected shengqi.
		updatebaodi ();
	}

	/// <summary>
	/// Fills one exp row for a xilian entry and adds its names to the current and pending lists.
	/// </summary>
	private void updateShengjiExpItem(GameObject expGo, ShenqiBase baseinfo, ShenqiDetail detailinfo, PackShenqi.xilian xilianinfo)
	{
		mygui_ext.SetData(expGo,detailinfo);

		// When equip_base.shenji has an entry for this effect, the row uses the desc_start slider
		// and an icon; otherwise the Rongtie slider and no icon.
		Hashtable detail = m_cur_shengqi.equip_base.shenji[detailinfo.effect_name] as Hashtable;
		
		GameObject rongtieGo = mygui_ext.FindChild (expGo, "Rongtie_Clip_Slider", false, true);
		GameObject sliderGo = mygui_ext.FindChild (expGo, "desc_start", false, true);
		GameObject expLabelGo = mygui_ext.FindChild (expGo, "ExpLabel", false, true);
		GameObject shenqiphotoGo = mygui_ext.FindChild (expGo, "Shenqi_Photo", false, true);
		List skillList = mygui_ext.FindChild (expGo, "XilianChange", false, true).GetComponent<List>();
		GameObject chaosLabel = mygui_ext.FindChild (expGo, "Label", false, true);

		bool isxilian = haveXilian ();
		
		// Value 30 against max_value 120 fills the slider to 0.25.
		float percent = xilianinfo.value / (float)detailinfo.max_value;

		// Value after accepting the pending result; with value 30 and chaos_value -10 it is 20,
		// and with no chaos_value it is the value itself.
		int preexp = xilianinfo.chaos_value == null ? xilianinfo.value : xilianinfo.chaos_value.Value + xilianinfo.value;
		
		mygui_ext.SetText(expLabelGo, string.Format("{0} {1}/{2}", GoddessUtils.GetShengQiEffectname(detailinfo.effect_name), xilianinfo.value, detailinfo.max_value));
		
		if (detail != null)
		{
			rongtieGo.SetActive (false);
			sliderGo.SetActive (true);

			sliderGo.GetComponent<ClipSlider>().Value = percent;

			shenqiphotoGo.SetActive (true);

			GameObject icon = mygui_ext.FindChild(shenqiphotoGo,"icon_id",false,true);

			mygui_ext.SetSprite(icon,"ui/shenqi/"+HashtableUtils.GetString(detail,"icon_id"));

			int start = HashtableUtils.GetInt(detail,"start");
		
			string tipsname = HashtableUtils.GetString(detail,"name");

			// The icon is grayed below start; the shengji name counts as current once value
			// reaches start and as pending when preexp does.
			icon.GetComponent<Gray>().enabled = xilianinfo.value < start;

			if (xilianinfo.value >= start)
				cur_shengji_list.Add(tipsname);

			if (isxilian && preexp >= start)
				replace_shengji_list.Add(tipsname);
		}
		else
		{
			rongtieGo.SetActive (true);
			sliderGo.SetActive (false);

			rongtieGo.GetComponent<ClipSlider>().Value = percent;

			shenqiphotoGo.SetActive (false);
		}

		// chaos_value is nullable, so null fails both comparisons and ends in the empty label.
		if (xilianinfo.chaos_value > 0)
		{
			mygui_ext.SetText(chaosLabel, string.Format("+{0}", xilianinfo.chaos_value));

			all_del_flag = false;
		}
		else if (xilianinfo.chaos_value < 0)
		{
			// Abs lets the sign be written separately from the magnitude.
			mygui_ext.SetText(chaosLabel, string.Format("-{0}", Mathf.Abs(xilianinfo.chaos_value.Value)));

			all_add_flag = false;
		}
		else
		{
			mygui_ext.SetText(chaosLabel, "");
		}

		ArrayList extra_effects = detailinfo.extra_effects;
		
		Rect shengjilayout = skillList.gameObject.GetComponent<RectTransform> ().rect;

		float desc_width = shengjilayout.width;

		for (int i=0;i<extra_effects.Count;i++)
		{
			GameObject item = skillList.AddItem();

			Hashtable effect = extra_effects[i] as Hashtable;

			int need = HashtableUtils.GetInt(effect,"value");

			string skillname = HashtableUtils.GetString(effect,"name");

			GameObject unlockGo = mygui_ext.FindChild(item,"Unlock",false,true);
			GameObject activeGo = mygui_ext.FindChild(item,"Active",false,true);
			GameObject lockGo = mygui_ext.FindChild(item,"Locked",false,true);

			// Places each marker along the row width in proportion to its requirement; width 300,
			// need 40 and max 120 put it at x 100.
			float value = desc_width * (need / (float)detailinfo.max_value);
		
			item.transform.localPosition = new Vector2 (value, 0.0f);

			if (isxilian && preexp >= need)
				replace_skill_list.Add(skillname);

			// Reached markers show Active when a shenji entry exists and Unlock otherwise;
			// unreached ones show Locked.
			if (need <= xilianinfo.value)
			{
				cur_skill_list.Add(skillname);

				lockGo.SetActive(false);

				activeGo.SetActive(detail != null);
				unlockGo.SetActive(detail == null);
			}
			else
			{
				activeGo.SetActive(false);
				unlockGo.SetActive(false);

				lockGo.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Unsubscribes both handlers subscribed in OnInit and destroys the room.
	/// </summary>
	protected override void OnTerm()
	{
		PluginMM.shengqi.model.OnReplaceSkill -= ReplaceSkillOK;
		PluginMM.shengqi.model.OnBaoDIUpdate -= updatebaodi;
		if (m_shengqi_room)
			m_shengqi_room.Destroy();

		m_shengqi_room = null;
	}
	
	/// <summary>
	/// True when any xilian entry has a non-null, nonzero chaos_value; needs a selected shengqi.
	/// </summary>
	bool haveXilian()
	{
		for (int i=0;i<m_cur_shengqi.info.xilians.Count;i++)
		{
			var xilianinfo = m_cur_shengqi.info.xilians[i];
			
			if (xilianinfo.chaos_value != null && xilianinfo.chaos_value != 0)
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Casts num times (1 or 10); material counts are read when the delegate runs, so a
	/// confirmation dialog does not use stale counts.
	/// </summary>
	void Zhuzao_operate(int num)
	{
		bool isxilian = haveXilian ();
		
		Action zhuzaofun = delegate{
			
			int id = m_shengqibase.equip_id;

			EquipBase mobile = DB.EquipBaseMap [id];
			
			// With equip_num 2 and ten casts, 20 are needed; owning 15 makes the shortfall 5 and
			// the cost 5 times the equip price.
			int needNumber = m_shengqibase.equip_num * num;
			
			int haveNum = PluginMM.packageControl.model.GetEquipNumberByID (id);
		
			bool isMobile = haveNum < needNumber;
		
			if (isMobile)
			{
				int currmobile = PluginMM.equipControl.model.GetEquipPrice (id);
					
				int need_gold = (needNumber - haveNum) * currmobile;
					
				bool isSold = PluginMM.shop.model.is_active_shopOpen ();
					
				// While the active shop is open the player is sent to it and nothing is sent.
				if (isSold)
				{
					PluginMM.shop.model.GoActiveShopTip(id);
					return;
				}
						
				string goldstr = Lang.GetString ("13994",mobile.title,TipsUtils.GetConsumeTips(need_gold, true));
					
				CommonMessagePanel.ShowYesNo(string.Empty,goldstr,delegate{PluginMM.shengqi.model.SendXilian(m_curtempinfo.placeid,m_cur_shengqi.pos_id, num,rongtie_remain);},null,"542");
				return;
			}
			
			PluginMM.shengqi.model.SendXilian(m_curtempinfo.placeid,m_cur_shengqi.pos_id, num,rongtie_remain);
		};
		
		// Confirmation is asked only when a result is pending and none of its rows has a negative
		// chaos_value; otherwise the cast proceeds at once.
		if (!isxilian || !all_add_flag)
		{
			zhuzaofun();
			return;
		}
		
		string namelist = "";
		
		namelist = Lang.GetString("13989");
		
		CommonMessagePanel.ShowYesNo(string.Empty,namelist,delegate{
			
			zhuzaofun();
		});
	}

	/// <summary>
	/// True when no row of the current selection has a negative chaos_value; recomputed on every
	/// redraw.
	/// </summary>
	private bool all_add_flag = true;
	
	/// <summary>
	/// True when no row has a positive chaos_value; the initial false is replaced on the first
	/// redraw.
	/// </summary>
	private bool all_del_flag = false;
	
	/// <summary>
	/// Dispatches clicks by widget path or name; each branch returns after handling.
	/// </summary>
	protected override void OnClick (string id)
	{
		if (id == "ShengDian_ditu/ShengQiView/BaseInfo/Name")
		{
			PluginMM.shengqi.ShowSkilllist(m_cur_shengqi, "");
			
			return;
		}

		if (id == "Baseinfobg")
		{
			BaseMM.notice.ShowTip(Lang.GetString("13995"));
			return;
		}
			
		if (id == "AddNew")
		{
			PluginMM.shengqi.showmapPanel();
			return;
		}

		// Collects current skill and shengji names the pending result would drop; if any,
		// confirmation lists them before SendSure with true.
		if (id == "Replace_Shengqi")
		{
			string contrast_groname = gettips(replace_skill_list,cur_skill_list);

			string contrast = gettips(replace_shengji_list,cur_shengji_list);
		
			if (contrast_groname != "" || contrast != "")
			{
				string tips = "";

				if (contrast_groname != "")
				{
					tips = Lang.GetString ("13998",contrast_groname);
					tips += "\n";
				}

				if (contrast != "")
					tips += Lang.GetString ("13996",contrast);

				CommonMessagePanel.ShowYesNo(string.Empty,Lang.GetString ("13999",tips),delegate{
					
					PluginMM.shengqi.model.SendSure(m_curtempinfo.placeid,m_cur_shengqi.pos_id,true);
				});
				
				return;
			}

			// A result with at least one increase is accepted at once; one without any needs
			// confirmation first.
			if (!all_del_flag)
			{
				PluginMM.shengqi.model.SendSure(m_curtempinfo.placeid,m_cur_shengqi.pos_id,true);
				return;
			}

			CommonMessagePanel.ShowYesNo(string.Empty,Lang.GetString("14000"),delegate{
				
				PluginMM.shengqi.model.SendSure(m_curtempinfo.placeid,m_cur_shengqi.pos_id,true);
			});

			return;
		}

		if (id == "New_Shengqi_Ten")
		{
			Zhuzao_operate(10);
			return;
		}

		// Tip gets the casts left before five, e.g. 2 when the count is 3.
		if (id == "baodi/pao")
		{
			if (m_zhuzao_tentime < 5)
				BaseMM.notice.ShowTip (Lang.GetString("13997",5 - m_zhuzao_tentime));
			else
				BaseMM.notice.ShowTip (Lang.GetString("13988"));

			return;
		}

		if (id == "New_Shengqi")
		{
			Zhuzao_operate(1);
			return;
		}

		// Rejects the pending result with SendSure false; immediate when any decrease is pending,
		// otherwise after confirmation.
		if (id == "Cancel_Shengqi")
		{
			if (!all_add_flag)
			{
				PluginMM.shengqi.model.SendSure(m_curtempinfo.placeid,m_cur_shengqi.pos_id,false);
				return;
			}

			CommonMessagePanel.ShowYesNo(string.Empty,Lang.GetString("13989"),delegate{
				
				PluginMM.shengqi.model.SendSure(m_curtempinfo.placeid,m_cur_shengqi.pos_id,false);
			});

			return;
		}

		if (id.StartsWith("ExpItem"))
		{
			// The row's data is the ShenqiDetail set in updateShengjiExpItem.
			ShenqiDetail pickdetail = mygui_ext.GetData (_cur_sender) as ShenqiDetail;

			PluginMM.shengqi.ShowSkilllist(m_cur_shengqi, pickdetail.effect_name);
		}
	}

	/// <summary>
	/// A selection change in the shengqi list moves the background effect to the first selected
	/// item and redraws the details for its data.
	/// </summary>
	protected override void OnChange (string id)
	{
		if (id == "Grid")
		{
			var group = _cur_sender.GetComponent<ToggleGroup>();
		
			GameObject go = group.GetFirstSelected().gameObject;
		
			m_cur_shengqi = mygui_ext.GetData (go) as Shengqi_data;

			if (lasteffect != null)
				lasteffect.StopNow();
			
			lasteffect = PlayEffect(SH_BG,go,Vector2.zero,0,-5);
			
			updateShengjiview ();

			return;
		}
		
	}
	
	/// <summary>
	/// Returns destlist names absent from srclist in destlist order, joined by a full-width comma;
	/// dest [A, B, C] and src [B] give "A，C", and an empty string means nothing differs.
	/// </summary>
	private string gettips(List<string> srclist, List<string> destlist)
	{
		StringBuilder sb = new StringBuilder ();
		
		for (int i=0;i<destlist.Count;i++)
		{
			bool isexisted = srclist.Contains (destlist[i]);
			
			if (!isexisted)
			{
				if (sb.Length > 0)
					sb.Append("，");
				
				sb.Append (destlist[i]);
			}
		}
		
		string contrast_groname = sb.ToString();
		
		return contrast_groname;
	}
}
