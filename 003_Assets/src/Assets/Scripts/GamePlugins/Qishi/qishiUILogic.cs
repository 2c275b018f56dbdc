/*
 * Builds and drives a list-and-detail panel of troop slots for either the local role or another
 * role. updateView picks the role, filters the entries with GetShowList, sorts them with sortitem,
 * fills one row per entry through updateItem, toggles one row on and then calls selectItem to fill
 * the detail area, which ends with updateAssistView and its GetAssistAddAll text. RoleGcid,
 * m_roleLevel, m_showOtherFlag, m_qishi_assist_open, m_qishilist and m_selectQishiid are all set
 * during updateView before rows or details are drawn, so the drawing methods depend on that order.
 * OnChange and OnClick read the chosen row's qishiInfo back from the item data; OnInit creates two
 * render rooms that OnTerm destroys.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UI = UnityEngine.UI;
using System;
using System.Text;
using entity;
using mygui2;


/// <summary>
/// Panel logic for the troop slot page; besides the UILogic lifecycle it exposes the selected
/// slot's pet through GetSelectedChPet and GetSelectedCPid and accepts a parent panel through
/// SetParentPanel.
/// </summary>
public class qishiUILogic : UILogic, IPetMPanel
{

    private GameObject m_listGo;
    private ScrollRect m_scroll;
	private GuiSceneRoom m_backani;
	private GameObject m_petcard_box;
	private GuiAppearRoom m_petcardRoom;

	/// <summary>
	/// Id of the selected slot; 0 means nothing is chosen yet, so updateView picks a default row,
	/// while a non-zero id is kept and re-toggled across refreshes.
	/// </summary>
	private int m_selectQishiid = 0;
	/// <summary>
	/// The filtered and sorted entries currently shown as rows; getinfoByid searches only this
	/// list, so an id missing from it yields null.
	/// </summary>
	private List<qishiInfo> m_qishilist;
	/// <summary>
	/// Role whose slots are shown; reassigned from the root logic at the start of every updateView.
	/// </summary>
	public ulong RoleGcid;
	/// <summary>
	/// True while another role is shown; it suppresses red flags, action buttons and the bag
	/// lookups that only exist for the local role.
	/// </summary>
	private bool m_showOtherFlag =false;
	/// <summary>
	/// Level of the shown role, compared with each slot's ch_level to decide whether it is locked.
	/// </summary>
	private int m_roleLevel;
	private GameObject m_infogo;
	/// <summary>
	/// Holds the result of IsFuncOpen(67), refreshed on each updateView.
	/// </summary>
	private bool functionOpenFlag;


	/// <summary>
	/// Redraws the whole panel whatever pet or star count is passed, but only while the panel is
	/// visible.
	/// </summary>
	private void ShengeJihuoOK(int diffid,int petid,int conform_star_num){
		if (this.Visible){
			updateView();
	}
	}

    /// <summary>
    /// Looks up the child objects once and creates the two render rooms: a background scene drawn
    /// into the panel's own RawImage, and a pet card room with its own image and touch area that
    /// shows the full appearance facing forward.
    /// </summary>
    protected override void OnInit()
    {
		m_listGo = FindChild((JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(501344)), false, true);
		m_scroll = FindChild((JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(116732)), false, true).GetComponent<ScrollRect>();
		m_petcard_box = FindChild((JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267514)), false, true);
		m_backani = CustomRoom.CreateRoom<GuiSceneRoom>(501398);
		m_backani.SetImage(base.gameObject.GetComponent<RawImage>());
		string res = resource.PrefabBundle.GetResName(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(410713));
		m_backani.LoadScene(res);
		m_infogo = FindChild((JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(501359)), false, true);
		m_petcardRoom = CustomRoom.CreateRoom<GuiAppearRoom>(489444);
		m_petcardRoom.SetImage(FindChild<RawImage>((JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(410730)), false, true));
		m_petcardRoom.SetTouchArea(FindChild((JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(410716)), false, true));
		m_petcardRoom.ViewType = AppearViewType.All;
		m_petcardRoom.RotateY = 0;

		// Resetting the selection here lets the first updateView choose the default row.
		m_selectQishiid = 0;
    }

    /// <summary>
    /// When the root is PetZhRongMainPanel its pet list is hidden first, so this page is not drawn
    /// beside it.
    /// </summary>
    protected override void OnShow()
    {
		if (this.GetRootLogic () is PetZhRongMainPanel){
			((PetZhRongMainPanel)this.GetRootLogic ()).HidePetListLogic ();
		}
		updateView();
    }

    /// <summary>
    /// Both rooms are destroyed and nulled, so a second call does nothing.
    /// </summary>
    protected override void OnTerm()
    {
		if(m_backani!=null){
			m_backani.Destroy();
			m_backani = null;
		}

		if (m_petcardRoom != null) {
			m_petcardRoom.Destroy ();
			m_petcardRoom = null;
		}
    }
		
	/// <summary>
	/// Expects m_selectQishiid to be in m_qishilist, since a null info would be dereferenced;
	/// returns null when the slot's pet cannot be fetched for RoleGcid, otherwise stamps the pet's
	/// bar id for that role before returning it.
	/// </summary>
	public ChPet GetSelectedChPet()
	{
		qishiInfo info = getinfoByid (m_selectQishiid);

		ChPet ch_pet = PluginMM.pet.model.GetPet (info.ch_petid, RoleGcid, true, true);

		if (ch_pet == null) {
			return null;
		}

		ch_pet.client_in_bar_id = PluginMM.pet.GetBarId (ch_pet.id, RoleGcid);

		return ch_pet;
	}
	/// <summary>
	/// Same precondition as GetSelectedChPet; returns 0 when the selected slot holds no pet.
	/// </summary>
	public int GetSelectedCPid()
	{
		qishiInfo info = getinfoByid (m_selectQishiid);

		return info.ch_petid;
	}
	/// <summary>
	/// This panel has no tabs, so the tab id is always empty.
	/// </summary>
	public string GetCurSelTabId()
	{	
		return "";
	}
		
	/// <summary>
	/// Fills one row and returns false only when the shown role's level is below the slot's
	/// ch_level; updateView treats a true result as a candidate for the default selection.
	/// DB.PetTroopBaseList is indexed by qishiid - 1, so slot ids are 1-based and must stay within
	/// that list.
	/// </summary>
	private bool updateItem(GameObject item, qishiInfo info)
	{
		PetTroopBase petbase = DB.PetTroopBaseList[info.qishiid-1];
		GameObject star_go = mygui_ext.FindChild(item, "346694", false, true);
		star_go.SetActive(false);
		mygui_ext.SetText(mygui_ext.FindChild(item, "498686", false, true), petbase.title);
		Text name_text = mygui_ext.FindChild(item, "498708", false, true).GetComponent<Text>();
		// The row name is reused both as the red flag key and by updateView to find the row of an
		// earlier selection.
		item.name = "item" + info.qishiid;
		// Stores the entry on the row so OnChange and OnClick can read it back from the selected
		// toggle.
		mygui_ext.SetData(item, info);

		// Gold needed to open the slot; 0 or less means it needs no payment.
		int needstar = PluginMM.qishi.model.getPetNeedGold (info.qishiid);

		if (!m_showOtherFlag) {
			bool showFlag = false;
			// The red flag appears only for the local role with the feature flag set, the level
			// reached and the slot open, and then when the slot is empty, the pet is not first in
			// that slot per isPetFirst, or the pet has no activated bonus.
			if (PluginMM.qishi.model.qishiFlag && m_roleLevel >= petbase.ch_level && PluginMM.qishi.model.isQishiOpen (info.qishiid)) {
				if (info.ch_petid == 0) {
					showFlag = true;
				} else if (!PluginMM.qishi.model.isPetFirst (info.petid, info.qishiid, RoleGcid)) {
					showFlag = true;
				} else {
					List<PetYuanfenBase> yuanfens = PluginMM.pet.GetJihuoYuanfensForQishi (info.petid, RoleGcid);
					if (yuanfens.Count == 0) {
						showFlag = true;
					}
				}
			}

			if (showFlag) {
				UILogic.AddFlag ("498752" + item.name, default(FlagType), null, false, -17f, -17f);
			} else {
				UILogic.RemoveFlag ("498752" + item.name);
			}
		}

		// A level-locked row shows the lock sprite and gray text, and returns false so it is never
		// the preferred selection.
		if (m_roleLevel < petbase.ch_level) {
			if (!m_showOtherFlag) {
				mygui_ext.SetSprite (mygui_ext.FindChild (item, "217378", false, true), "498798");
				mygui_ext.SetText (name_text, Lang.GetString ("#{407429}", petbase.ch_level));
			} else {
				mygui_ext.SetSprite (mygui_ext.FindChild (item, "217378", false, true), "498798");
				mygui_ext.SetText (name_text, Lang.GetString ("#{498936}"));
			}
			name_text.color = TextStyleUtils.GetColor (TextStyleId.Gray);
			return false;
		}

		// Occupied slot: the sprite is per slot id, swapped for the assist variant when assist is
		// enabled, open for this role and its star requirement is under 999; m_qishi_assist_open
		// must already be set by updateView.
		if (info.ch_petid != 0) {
			mygui_ext.SetSprite (mygui_ext.FindChild (item, "217378", false, true), "498972" + info.qishiid);
			if (m_qishi_assist_open) {
				int assist_star = PluginMM.qishi.model.GetQishiAssistneedStar (info.qishiid);
				bool assist_open = PluginMM.other_role.model.isQishiAssistOpen (info.qishiid, RoleGcid);
				if (assist_open && assist_star < 999) {
					mygui_ext.SetSprite (mygui_ext.FindChild (item, "217378", false, true), "499014" + info.qishiid);
				}
			}

			// For the local role the pet id and star are taken from the bag and written into the
			// shared qishiInfo, so selectItem later sees them; PetsDict must contain ch_petid or
			// the indexer throws.
			if (!m_showOtherFlag) {
				ChPet bag_pet = PluginMM.pet.model.PetsDict [info.ch_petid];
				info.petid = bag_pet.pet_id;
				info.star = bag_pet.star;
			}

			PetBase pet = DB.PetBaseMap [info.petid];
			// The star badge, hidden above, shows only when the star count is above zero.
			if (info.star > 0) {
				star_go.SetActive (true);
				mygui_ext.SetText (mygui_ext.FindChild (star_go, "499062", false, true), info.star.ToString ());
			}

			ChPet show_pet = PluginMM.pet.model.GetPet (info.ch_petid, 0, false, true);
			mygui_ext.SetText (name_text, PetUtils.GetPetNick (pet.nick, show_pet));
			PetUIExt.SetPetNickByQuality (name_text, pet.quality);
			return true;
		}

		// Empty slot: if it is free, already open, or belongs to another role it shows the gray
		// empty text; otherwise the cost text, e.g. needstar 50 gives the fixed prefix string
		// followed by 50.
		if (needstar <= 0 || PluginMM.qishi.model.isQishiOpen (info.qishiid) || m_showOtherFlag) {
			mygui_ext.SetSprite (mygui_ext.FindChild (item, "217378", false, true), "498884" + info.qishiid);
			mygui_ext.SetText (name_text, Lang.GetString ("#{498936}"));
			name_text.color = TextStyleUtils.GetColor (TextStyleId.Gray);
		} else {
			mygui_ext.SetSprite (mygui_ext.FindChild (item, "217378", false, true), "498798");
			mygui_ext.SetText (name_text, Lang.GetString ("#{498848}", "227106" + needstar));
		}

		return true;
	}

    /// <summary>
    /// Picks which entries become rows, keeping the input order. With the level reached, free slots
    /// and opened paid slots are added, plus only the first unopened paid slot. Below the level,
    /// the condition groups as (!addflag &amp;&amp; !m_showOtherFlag) || needstar != 0, so paid
    /// slots are added and, for the local role, the first free locked one. Example: ids 1 free, 2
    /// paid opened, 3 and 4 paid unopened, 5 free but locked, local role: rows are 1, 2, 3 and 5.
    /// </summary>
    private void GetShowList(List<qishiInfo> alllist)
    {
        // Clearing first keeps repeated refreshes from stacking duplicates.
        m_qishilist.Clear();

        bool addflag = false;

        bool jieSuoFlag = false;

        for (int i = 0; i < alllist.Count; i++)
        {
            qishiInfo info = alllist[i];
            PetTroopBase petbase = DB.PetTroopBaseList[info.qishiid - 1];
            int needstar = PluginMM.qishi.model.getPetNeedGold(info.qishiid);

            if (m_roleLevel >= petbase.ch_level)
            {

                if (needstar > 0)
                {
                    bool qishiopen = PluginMM.qishi.model.isQishiOpen(info.qishiid);
                    if (qishiopen)
                    {
                        m_qishilist.Add(info);
                    }
                    else
                    {
                        if (!jieSuoFlag)
                        {
                            m_qishilist.Add(info);
                            jieSuoFlag = true;
                        }

                    }
                }
                else
                {
                    m_qishilist.Add(info);
                }


            }
            else
            {
                if (!addflag && !m_showOtherFlag || needstar != 0)
                {
                    m_qishilist.Add(info);
                    addflag = true;
                }
            }


        }

    }
    public void updateView()
    {
        // Hidden panels skip the rebuild; OnShow redraws when the panel appears.
        if (base.Visible == false)
        {
            return;
        }

        RoleGcid = ObjUtils.GetGcid(base.GetRootLogic());
        functionOpenFlag = PluginMM.func_open.IsFuncOpen(67);

        // This local is the UI.List on the list object and shadows the ScrollRect field of the
        // same name.
        UI.List m_scroll = m_listGo.GetComponent<UI.List>();
        // Every refresh rebuilds all rows from scratch.
        m_scroll.RemoveAllItems(false);

        // A gcid other than the local role's switches to read-only mode, using that role's level
        // and slot list and hiding the open button.
        if (RoleGcid != PluginMM.role.model.mr_gcid) {
			Log.LogInfo("499134");
			m_roleLevel = PluginMM.other_role.model.GetCharacter(RoleGcid, false).level;
			m_showOtherFlag = true;
			GetShowList(PluginMM.other_role.model.GetQishi(RoleGcid));
			FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245418), false, true).SetActive (false);
        }
        else {
			Log.LogInfo("499106");
			m_roleLevel = PluginMM.role.model.role.level;
			m_showOtherFlag = false;
			GetShowList(PluginMM.qishi.model.qishiList);
			FindChild (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245418), false, true).SetActive (true);
        }
        
        if (m_qishilist == null)
        {
            Log.LogInfo("499168");
			return;
        }

		GameObject to_selected = null;
		GameObject assist_selected = null;
		// Must be set before the row loop because updateItem reads it.
		m_qishi_assist_open = qishiUtils.isAssistOpen ();
		int yuanfen_num = PluginMM.pet.GetAllPetJihuoYuanfenNum(RoleGcid);

		// The sort runs on the filtered list, so active slots come first before rows are created.
		m_qishilist.Sort(new Comparison<qishiInfo>(sortitem));

        for (int i = 0; i < m_qishilist.Count; i++)
        {
            GameObject item = m_scroll.AddItem();
		
			// Later rows overwrite earlier ones, so to_selected ends as the last non-locked row.
			if (updateItem(item, m_qishilist[i])) {
				to_selected = item;
			}

			// Likewise assist_selected ends as the last row whose assist is open for the local
			// role.
			if (m_qishi_assist_open && !m_showOtherFlag) {
				int assist_star = PluginMM.qishi.model.GetQishiAssistneedStar(m_qishilist[i].qishiid);
				bool assist_open = PluginMM.other_role.model.isQishiAssistOpen(m_qishilist[i].qishiid, RoleGcid);
				if (assist_star < 999 && assist_open) {
					assist_selected = item;
				}
			}
        }

		mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(499228), false, true), yuanfen_num.ToString());

		// With no rows the info area is hidden and no selection is made, so selectItem never sees
		// an empty list.
		if (m_qishilist.Count == 0)
		{
			m_infogo.SetActive(false);
			return;
		}
		m_infogo.SetActive(true);

		// Another role's page starts on the first row.
		if (m_showOtherFlag) {
			to_selected = null;
		}

		// An existing selection is re-toggled by the row name set in updateItem.
		if (m_selectQishiid != 0) {
			GameObject go = mygui_ext.FindChild (m_scroll.gameObject, "item"+ m_selectQishiid, false, true);
			go.GetComponent <UI.Toggle>().isOn = true;
		}
		else {
			GameObject go;
			// Priority: no candidate row gives the first row; otherwise an assist row wins over
			// the last non-locked row; note assist_selected is ignored when to_selected is null.
			if (to_selected == null) {
				go = m_scroll.GetItem(0);
			} else if (assist_selected != null) {
				go = assist_selected;
			} else {
				go = to_selected;
			}
			go.GetComponent <UI.Toggle>().isOn = true;
			qishiInfo info = mygui_ext.GetData(go) as qishiInfo;
			m_selectQishiid = info.qishiid;
		}

		// The detail area is redrawn on every refresh, even when the selection did not change.
		selectItem(m_selectQishiid);
    }

	/// <summary>
	/// Orders active slots, opened and within level, before inactive ones, then by ascending id.
	/// The level is always the local role's, even when another role is shown. Example: id 5 active
	/// against id 2 inactive returns -1, so 5 comes first; ids 2 and 5 both active return -3, so 2
	/// comes first.
	/// </summary>
	private int sortitem(qishiInfo itema,qishiInfo itemb){
		
		int ret;

		int roleLevel = PluginMM.role.model.role.level;
		PetTroopBase petbasea = DB.PetTroopBaseList [itema.qishiid - 1];
		PetTroopBase petbaseb = DB.PetTroopBaseList [itemb.qishiid - 1];

		bool qishiopena=PluginMM.qishi.model.isQishiOpen(itema.qishiid);
		bool qishiopenb=PluginMM.qishi.model.isQishiOpen(itemb.qishiid);

		bool flaga;
		if (roleLevel >= petbasea.ch_level) {
			flaga = true;
		} else {
			flaga = false;
		}
		bool flagb;
		if (roleLevel >= petbaseb.ch_level) {
			flagb = true;
		} else {
			flagb = false;
		}

		bool activea = qishiopena && flaga;
		bool activeb = qishiopenb && flagb;

		if (activea != activeb){
			if(activea){
				return -1;
			}else{
				return 1;
			}
		}
			ret = itema.qishiid - itemb.qishiid;

		return ret;
	}
	/// <summary>
	/// Returns the first entry with the id, or null when none matches.
	/// </summary>
	qishiInfo getinfoByid(int qishiid)
	{
		qishiInfo info = m_qishilist.Find(delegate(qishiInfo x){
			return x.qishiid == qishiid;
			}
			);
		return info;
	}


	/// <summary>
	/// Stores the parent and attaches the equip bar to this logic, which updateAssistView later
	/// shows and refreshes.
	/// </summary>
	public void SetParentPanel(object mpanel)
	{
		_parent_panel = mpanel;
		_equip_bar.SetParent (this,null);
	}
	PetEquipBarLogic _equip_bar;
	object _parent_panel = null;


	/// <summary>
	/// Whether assist is enabled, cached in updateView and read by updateItem.
	/// </summary>
	bool m_qishi_assist_open;


	/// <summary>
	/// Builds the assist bonus text from each bar's effects, skipping one effect type. With
	/// fightforce 0 only bar title and effect name are listed, joined by a separator string;
	/// otherwise each gets a value of fightforce * tf_rate / 10000 rounded and entries go on
	/// separate lines. Example: fightforce 12000 and tf_rate 250 give 300, shown as "+300".
	/// </summary>
	string GetAssistAddAll (PackChPetTroop.TroopAssistTFRates config, int fightforce)
	{
		StringBuilder assign = null;
		assign = new StringBuilder ();
		List<string> addAllList = new List<string>();

		for (int i = 0; i < config.tf_rate_conf.Count; i++ ) {
			PackChPetTroop.TroopAssistTFRate type_config = config.tf_rate_conf[i];
			string bar_title = PetUtils.GetBaowuBarTitle2(type_config.bar_id);
			for (int j = 0; j < type_config.tf_effects.Count; j++) {
				string effect_type = type_config.tf_effects [j].effect_type;
				if (effect_type == "態度") {
					continue;
				}
				string effect_name = Lang.GetString ("#{bmjh_" + effect_type);
				if (fightforce == 0) {
					addAllList.Add (bar_title + effect_name);
					continue;
				}
				Log.LogInfo ("499262", fightforce, type_config.tf_effects [j].tf_rate);
				float calc_value = fightforce * (type_config.tf_effects [j].tf_rate / 10000f);
				addAllList.Add (bar_title + effect_name + "+" + Mathf.RoundToInt (calc_value).ToString ());
			}

		}
		for (int i = 0; i < addAllList.Count; i++) {
			// The separator goes only between entries: A, B, C become A, sep, B, sep, C.
			if (i >= addAllList.Count-1) {
				assign.Append (addAllList [i]);
			} else {
				assign.Append (addAllList [i]);
				if (fightforce == 0) {
					assign.Append ("228538");
				} else {
					assign.Append ("\n");
				}
			}

		}

		return assign.ToString ();
	}
	/// <summary>
	/// Fills the assist section for the current selection. It first hides the assist button, then
	/// stops when the section is missing, assist is disabled (section hidden), no config exists
	/// (section left as is) or the star requirement is 999 or more (section hidden). After that the
	/// text depends on whether assist is open for RoleGcid and whether the slot holds a pet, and
	/// the equip bar is shown and refreshed.
	/// </summary>
	void updateAssistView()
    {
		GameObject assist_go = mygui_ext.FindChild(m_infogo, "499310", false, false);
		if (assist_go == null) {
			Log.LogInfo ("499334");
			return;
		}

		GameObject assist_btn = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(271094), false, true);
		assist_btn.SetActive(false);

		bool assist_open = qishiUtils.isAssistOpen ();
		if (!assist_open) {
			Log.LogInfo ("499398");
			assist_go.SetActive(false);
			return;
		}

		qishiModel model = PluginMM.qishi.model;
		PackChPetTroop.TroopAssistTFRates config = model.getAssistConf(m_selectQishiid);
		if (config == null) {
			Log.LogInfo ("499436");
			return;
		}

		int needstar = PluginMM.qishi.model.GetQishiAssistneedStar (m_selectQishiid);
        if (needstar >= 999)
        {
			assist_go.SetActive(false);
			return;
        }

		int jieshu_total = PluginMM.pet.model.GetJieshuTotal();
		GameObject need_goods_and_charge = mygui_ext.FindChild(assist_go, "243334", false, true);
		GameObject current_energy = mygui_ext.FindChild(assist_go, "26554", false, true);

		qishiInfo info = getinfoByid (m_selectQishiid);

		// Assist not yet open: shows names only plus the star requirement, and only for the local
		// role.
		if (!PluginMM.other_role.model.isQishiAssistOpen (m_selectQishiid, RoleGcid)) {
			mygui_ext.SetText (current_energy, Lang.GetString ("#{499582}"));
			assist_go.SetActive(!m_showOtherFlag);
			mygui_ext.SetText(need_goods_and_charge, GetAssistAddAll(config, 0) + "\n" + Lang.GetString("#{4221}", needstar));
		}
		else {
			mygui_ext.SetText (current_energy, Lang.GetString ("#{499478}"));
            // Open with a pet: values come from the entry's fightfoce, and the button plus its
            // hint appear only for the local role.
            if (info.ch_petid != 0)
            {
				assist_go.SetActive(true);
				if (!m_showOtherFlag) {
					assist_btn.SetActive(true);
					mygui_ext.SetText(need_goods_and_charge, GetAssistAddAll(config, info.fightfoce) + "\n" + Lang.GetString("#{4220}"));
				} else {
					assist_btn.SetActive(false);
					mygui_ext.SetText(need_goods_and_charge, GetAssistAddAll(config, info.fightfoce));
				}
            }
			else
			{
				assist_go.SetActive(!m_showOtherFlag);
				mygui_ext.SetText(need_goods_and_charge, GetAssistAddAll(config, 0));
			}
		}

		GameObject equip_bar = mygui_ext.FindChild(assist_go, "491394", false, true);
		Log.LogInfo ("499692", PluginMM.func_open.GetLevelLimit(153));
		equip_bar.SetActive(true);
		_equip_bar.LocalVisible = true;
		_equip_bar.UpdateUI();
    }

	
	/// <summary>
	/// Fills the detail area for one slot. It first resets the shared parts (title, intro text,
	/// bonus text, open button), then takes one of three branches: level-locked, empty, or
	/// occupied. Assist and the function-67 check run last because they override what the branches
	/// set. The id must be in m_qishilist.
	/// </summary>
	private void selectItem(int qishiid)
    {
		m_selectQishiid = qishiid;
		Log.LogInfo ("499736", m_qishilist.Count, qishiid);
		qishiInfo info = getinfoByid (qishiid);

        PetTroopBase petbase = DB.PetTroopBaseList[info.qishiid - 1];
		mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(499778), false, true), petbase.title);

		GameObject detailbox = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(499802), false, true);
		GameObject introbox = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(499826), false, true);
		detailbox.SetActive(false);
		introbox.SetActive(true);
		mygui_ext.SetTextByArgs(mygui_ext.FindChild(introbox, "499848", false, true), new object[] { petbase.effect_intro });
		mygui_ext.SetTextByArgs(mygui_ext.FindChild(introbox, "499870", false, true), new object[] { petbase.condi_intro });
		mygui_ext.SetText(mygui_ext.FindChild(m_infogo, "499888", false, true), "");
		mygui_ext.FindChild(m_infogo, "499906", false, true).SetActive(false);

		GameObject open_btn = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245418), false, true);
		GameObject btn_text = mygui_ext.FindChild(open_btn, "199994", false, true);
		GameObject btn_cost = mygui_ext.FindChild(open_btn, "50248", false, true);

		if (m_showOtherFlag) {
			open_btn.SetActive(false);
		} else {
			open_btn.SetActive(true);
			open_btn.GetComponent<Button>().interactable = true;
			// The button's red flag is removed first; the branches below add it back when it still
			// applies.
			UILogic.RemoveFlag("499930");
		}
		mygui_ext.SetText(btn_cost, "");

		int gold_need = PluginMM.qishi.model.getPetNeedGold(m_selectQishiid);

		// Level-locked: no pet card; the local role sees the required level and a disabled button.
		if (m_roleLevel < petbase.ch_level)
		{
			Log.LogInfo ("500514");
			m_petcard_box.SetActive (false);
			if (m_showOtherFlag) {
				open_btn.SetActive(false);
				mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(499980), false, true), Lang.GetString("#{498936}"));
			} else {
				mygui_ext.SetTextAndActive(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(499980), false, true), Lang.GetString("#{407429}", petbase.ch_level));
				open_btn.GetComponent<Button>().interactable = false;
				mygui_ext.SetText(btn_text, Lang.GetString("#{500132}"));
			}
			FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(474446), false, true).SetActive(false);
		}
		else if (info.ch_petid == 0)
		{
			if (m_showOtherFlag) {
				mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(499980), false, true), Lang.GetString("#{500000}"));
			} else if (gold_need <= 0 || PluginMM.qishi.model.isQishiOpen(info.qishiid)) {
				mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(499980), false, true), Lang.GetString("#{498936}"));
				mygui_ext.SetText(btn_text, Lang.GetString("#{500132}"));
				if (PluginMM.qishi.model.qishiFlag) {
					UILogic.AddFlag("499930", default(FlagType), null, false, -17f, -17f);
				}
			} else {
				mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(499980), false, true), Lang.GetString("#{500034}"));
				mygui_ext.SetText(btn_text, Lang.GetString("#{500088}"));
				mygui_ext.SetText(btn_cost, "227106" + gold_need);
			}
			FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(474446), false, true).SetActive(false);
			m_petcard_box.SetActive (false);
		}
		else
		{
			mygui_ext.FindChild(m_infogo, "499906", false, true).SetActive(true);
			Log.LogInfo ("500162", info.petid, info.qishiid);

			if (!PluginMM.qishi.model.isPetFirst(info.petid,info.qishiid,RoleGcid)) {
				Log.LogInfo ("500236");
				mygui_ext.SetText(mygui_ext.FindChild(m_infogo, "499888", false, true), Lang.GetString("#{243352}"));
				if (!m_showOtherFlag && PluginMM.qishi.model.qishiFlag) {
					UILogic.AddFlag("499930", default(FlagType), null, false, -17f, -17f);
				}
			} else {
				Log.LogInfo ("500208");
				List<PetYuanfenBase> yuanfens = PluginMM.pet.GetJihuoYuanfensForQishi(info.petid, RoleGcid);
				StringBuilder yuanfen_str = new StringBuilder();
				for (int n = 0; n < yuanfens.Count; n++) {
					List<string> effects = EquipUtils.FormatEffectStr<Effects>(yuanfens[n].effects, "2672", false, false, true);
					yuanfen_str.Append(yuanfens[n].title + "2672" + string.Join("2672", effects.ToArray()));
					yuanfen_str.Append("\n");
				}

				if (yuanfens.Count != 0) {
					mygui_ext.SetText(mygui_ext.FindChild(m_infogo, "499888", false, true), yuanfen_str.ToString());
				} else {
					Log.LogInfo ("500222");
					mygui_ext.SetText(mygui_ext.FindChild(m_infogo, "499888", false, true), Lang.GetString("#{243352}"));
					if (!m_showOtherFlag && PluginMM.qishi.model.qishiFlag) {
						UILogic.AddFlag("499930", default(FlagType), null, false, -17f, -17f);
					}
				}
			}

			PetBase pet = DB.PetBaseMap[info.petid];
			m_petcard_box.SetActive (true);

			PetAppearData appearData = new PetAppearData();
			// The card pet is fetched for RoleGcid, so it must exist for that role or zp_pet is
			// dereferenced as null.
			ChPet zp_pet = PluginMM.pet.model.GetPet(info.ch_petid, RoleGcid, true, true);
			appearData.SetBaseId(zp_pet.pet_id);
			appearData.star = zp_pet.star;
			PetOtherUtils.SetPetAppear(appearData, zp_pet, pet, null);
			m_petcardRoom.SetAppearData(appearData);
			m_petcardRoom.RotateY = 0;

			mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(499980), false, true), "");
			mygui_ext.SetText(open_btn, Lang.GetString("#{500258}"));
			FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(474446), false, true).SetActive(true);
			mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(500288), false, true), PetUtils.GetPetNick(pet.nick, info.jieshu, info.shenge_id_hm));
			PetUIExt.SetPetNickByQuality(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(500288), false, true), pet.quality);
			mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(500318), false, true), info.star.ToString());

			detailbox.SetActive(true);
			introbox.SetActive(false);
			mygui_ext.FindChild(detailbox, "500354", false, true).SetActive(!m_showOtherFlag);

			string effectstr;
			int needstar;
			string title;

			effectstr = PluginMM.qishi.model.GetEffectString(info.qishiid, info.star, out title, out needstar);
			mygui_ext.SetText(mygui_ext.FindChild(detailbox, "500372", false, true), Lang.GetString("#{500388}", effectstr));

            // The requirement block shows only while the star is below the next threshold, e.g.
            // star 3 with needstar 5 shows 5 and its title.
            if (info.star >= needstar)
            {
				mygui_ext.FindChild(detailbox, "500354", false, true).SetActive(false);
            }
            else
            {
				mygui_ext.FindChild(detailbox, "500354", false, true).SetActive(true);
				mygui_ext.SetText(mygui_ext.FindChild(detailbox, "500436", false, true), needstar.ToString());
				mygui_ext.SetText(mygui_ext.FindChild(detailbox, "500488", false, true), title);
            }
		}

		updateAssistView();

		// When function 67 is closed the title and detail boxes are hidden, overriding every
		// branch above, so this must stay after them.
		if (!PluginMM.func_open.IsFuncOpen(67)) {
			mygui_ext.FindChild(m_infogo, "499778", false, true).SetActive(false);
			mygui_ext.FindChild(m_infogo, "474446", false, true).SetActive(false);
			detailbox.SetActive(false);
			introbox.SetActive(false);
		}
    }

	/// <summary>
	/// Only the list's toggle group matters; the selected row's stored entry drives selectItem.
	/// </summary>
	protected override void OnChange(string id)
	{
		if (id != "409480") {
			return;
		}

		GameObject item = m_listGo.GetComponent<UI.ToggleGroup> ().GetFirstSelected ().gameObject;
		qishiInfo info = mygui_ext.GetData (item) as qishiInfo;

		selectItem (info.qishiid);
	}

	protected override void OnClick(string id)
	{
		// Open button: a free or opened slot goes straight to pet selection; otherwise a yes/no
		// prompt with the gold cost sends the open request.
		if (id == "245418") {
			GameObject item = m_listGo.GetComponent<UI.ToggleGroup> ().GetFirstSelected ().gameObject;
			qishiInfo info = mygui_ext.GetData (item) as qishiInfo;
			int gold_need = PluginMM.qishi.model.getPetNeedGold (info.qishiid);

			if (gold_need <= 0 || PluginMM.qishi.model.isQishiOpen (info.qishiid)) {
				PluginMM.qishi.showSelectpanel (info.qishiid, info.ch_petid);
				return;
			}

			CommonMessagePanel.ShowYesNo ("", Lang.GetString ("#{296712}", TipsUtils.GetConsumeTipsicon (gold_need, true)), delegate(){
				PluginMM.qishi.model.SendPetTroopOpenReq (info.qishiid);
			}, null, "", 0);
			return;
		}

		if (id == "232954") {
			BaseMM.notice.ShowTip (Lang.GetString ("#{500582}"), false, false);
			return;
		}

		// Bonus tips use the root logic's gcid, not RoleGcid.
		if (id == "500606") {
			ulong gcid = ObjUtils.GetGcid (base.GetRootLogic ());
			List<ChPet> pets = PluginMM.pet.model.GetHetiAndFightCPet (gcid, false);
			PetYuanfenTipsPanel.Show (pets, gcid);
			return;
		}

		// Tapping the pet card opens pet info only for the local role.
		if (id == "267514") {
			if (!m_showOtherFlag) {
				qishiInfo info = getinfoByid (m_selectQishiid);
				ChPet ch_pet = PluginMM.pet.model.GetPet (info.ch_petid, RoleGcid, true, false);
				SingePetInfoPanel.ShowPetInfo (ch_pet, RoleGcid);
			} else {
				Log.LogInfo ("500630");
			}
			return;
		}

		// The assist button opens the pet main panel at a named sub-panel for the slot's pet.
		if (id == "271094") {
			qishiInfo info = getinfoByid (m_selectQishiid);
			PluginMM.pet.ShowMainPanel ("FThtc3xingheSubPanel", info.ch_petid);
		}
	}
}
