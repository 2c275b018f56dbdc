/*
 * Drives a Unity panel that shows and refines the equipment held in a pet's twostar bar slot, for
 * the player's own role or for another role identified by gcid. OnShow works out the gcid and
 * whether it belongs to someone else, picks the tab from cur_select_startype, then calls
 * updateveiw. updateveiw refreshes the tab red dots, rebuilds the pet list, which chooses the
 * selected pet, and then calls updateAttribbox to draw the equipment, its refine effects and the
 * material and cost area. Tab and pet toggles clear the chosen material and redraw. The selection
 * callback hww stores a material, quickInlay sends the refine request, and the model's
 * OnEquipBarJinglian event clears the material and refreshes the panel.
 */
using System;
using System.Collections.Generic;
using mygui2;
using entity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class TwostarLogic : UiLogicSelTab
{
    /// <summary>
    /// A value of 1050 means the Toggleone tab, and every other value is drawn as the second tab.
    /// It is set by OnSelSubTab and, on a tab toggle, by GetSelGuardSort.
    /// </summary>
    public int cur_select_startype; //当前显示的装备类型
    public ChPet m_selectPetinfo = null;
    /// <summary>
    /// Index into the fight pet list, with -1 meaning none. It survives refreshes so the same slot
    /// stays selected, and updatePetList resets it to 0 when it is out of range.
    /// </summary>
    public int m_lastSelectPetindex = -1;
    public PetBase m_selectPetbase = null;
    GameObject m_petlistGo = null;
    ToggleGroup m_tabToggle = null;
    GameObject m_contentGo = null;
    GameObject m_updateGo = null;
    /// <summary>
    /// True when the shown gcid is not the own role. In that case red dots are removed, and refine
    /// and dress actions are skipped.
    /// </summary>
    bool m_showotherFlag;
    ulong m_cur_gcid = 0;
    private EquipBase m_curEquipbase = null;
    private ChItemBar m_curitembarinfo = null;
    /// <summary>
    /// Material picked in TwostarSelectPanel. While it is set, the next-level preview and the
    /// quickInlay button are shown. It is cleared on tab change, pet change and refine response.
    /// </summary>
    private ChItemPackage m_select_mixitem;
    private TwostarRedFlaginfo m_redflaginfo = null;
    /// <summary>
    /// 强化所需的装备品质
    /// </summary>
    public int m_needequip_qullity = 0;
    /// <summary>
    /// Effect playing under EffectPos. updateAttribbox stops it before starting a new one, so at
    /// most one runs.
    /// </summary>
    SimpleEffect m_equip_effect;

    /// <summary>
    /// Reacts to the model's refine event. Bar orders outside 23 to 28 inclusive are ignored, so 22
    /// and 29 both return early. Clearing the material forces a fresh choice before the next
    /// refine.
    /// </summary>
    void OnJianlianResp(int orderby)
    {
    	if(!Visible)
    	    return;
    	if(orderby<23||orderby>28)
    	    return;
    	m_select_mixitem = null;
    	updateveiw();
    }
    
	/// <summary>
	/// Caches the child objects the other methods reuse and subscribes to the refine event. OnTerm
	/// removes the same handler so it cannot fire after teardown.
	/// </summary>
	protected override void OnInit()
	{
        m_lastSelectPetindex = -1;
        m_contentGo = FindChild("Position/TabContent");
        m_updateGo = mygui_ext.FindChild(m_contentGo,"ScrollRectContent/DressContent");
        m_petlistGo = FindChild("Position/BottomHorizontalScrollRect/PetList");
        m_tabToggle = FindChild<ToggleGroup>("Wrap/ToggleGroup");
        PluginMM.equip_strong_ctrl.model.OnEquipBarJinglian += OnJianlianResp;
    }

	protected override void OnTerm()
	{
        PluginMM.equip_strong_ctrl.model.OnEquipBarJinglian -= OnJianlianResp;
        m_selectPetinfo = null;
        m_lastSelectPetindex = -1;
        m_equip_effect = null;
        m_select_mixitem = null;
        m_curitembarinfo = null;
	}
	
	/// <summary>
	/// The parent logic is used as an MPanelSelTab. When it carries a sub tab name, SelSubTab runs
	/// before the toggle is chosen from cur_select_startype.
	/// </summary>
	protected override void OnShow()
	{
		m_cur_gcid = ObjUtils.GetGcid(GetRootLogic());		
		m_showotherFlag=false;
		if(!ObjUtils.IsSelfRole(m_cur_gcid))
		    m_showotherFlag=true;
	    MPanelSelTab pare = GetParentLogic() as MPanelSelTab;
        var havetab = !string.IsNullOrEmpty(pare.sel_sub_tab_name);		
        if(havetab)
		    SelSubTab(pare);
		// 1050 selects Toggleone; any other type selects Toggletwo.
		m_tabToggle.SelectItemById(cur_select_startype == 1050? "Toggleone": "Toggletwo" );
        updateveiw();
	}

	public void updateveiw(){
	    if(!Visible)
	        return;
	    if(m_showotherFlag)
	    {
	        mygui2.UILogic.RemoveFlag("Panel_Twostar/BtnsBg/ToggleGroup/Toggleone/Toggle/flag");
	        mygui2.UILogic.RemoveFlag("Panel_Twostar/BtnsBg/ToggleGroup/Toggletwo/Toggle/flag");
	    }
	    else
	    {
	        List<TwostarRedFlaginfo> list = PluginMM.twostar.model.redflag_list;
	        bool haveone = false;
	        bool havetwo = false;
	        // An entry counts only when its dress or refine flag is set. Its start_type of 1050
	        // lights the first tab and any other type lights the second. For example, entries
	        // {1050, dress set} and {1051, no flags} light only Toggleone.
	        for(int i = 0; i < list.Count; i++)
	        {
	            bool havecount = list[i].dress_flag || list[i].jinlian_flag;
	            if(!havecount)
	                continue;
	            bool tabcount = list[i].start_type==1050;
	            if(tabcount)
	                haveone = true;
	            else
	                havetwo = true;
	        }
	        if(haveone)
	            mygui2.UILogic.AddFlag("Panel_Twostar/BtnsBg/ToggleGroup/Toggleone/Toggle/flag", mygui2.FlagType.RedDot, null, false, -8, -19);
	        else
	            mygui2.UILogic.RemoveFlag("Panel_Twostar/BtnsBg/ToggleGroup/Toggleone/Toggle/flag"); 
	        if(havetwo)
	            mygui2.UILogic.AddFlag("Panel_Twostar/BtnsBg/ToggleGroup/Toggletwo/Toggle/flag", mygui2.FlagType.RedDot, null, false, -8, -19);
	        else
	            mygui2.UILogic.RemoveFlag("Panel_Twostar/BtnsBg/ToggleGroup/Toggletwo/Toggle/flag"); 
	    }
        // updatePetList must run first because it sets m_selectPetinfo, which the check below
        // reads.
        updatePetList();
        // With no pet, only the #I1269 message is shown, and the pet list, tabs and content are
        // hidden.
        if(m_selectPetinfo == null)
        {
            mygui_ext.SetText(FindChild("Wrap/Label"),Lang.GetString("#I1269"));
            m_petlistGo.SetActive(false);
            m_tabToggle.gameObject.SetActive(false);
            m_contentGo.SetActive(false);
        }
        else
        {
            mygui_ext.SetText(FindChild("Wrap/Label"),"");
            m_petlistGo.SetActive(true);
            m_tabToggle.gameObject.SetActive(true);
            m_contentGo.SetActive(true);
            updateAttribbox();
        }
	}
	
	
	/// <summary>
	/// sortid is parsed with Convert.ToInt32, so non-numeric text throws and zero or negative
	/// values are ignored. For example, "1051" selects the second tab and redraws.
	/// </summary>
	public override void OnSelSubTab(string sortid)
	{
	    if(!Visible) return;
        if(string.IsNullOrEmpty(sortid)) return;
        int select = Convert.ToInt32(sortid);
	    if(select > 0)
        {
            cur_select_startype = select;
            updateveiw();
        }
	}
	//分出道和显示属性数据
	private void updateAttribbox()
	{
	    if(!Visible)
	        return;
	    if(cur_select_startype == 1050)
	        mygui_ext.SetRawImage(gameObject, "Textures/twostar_bg_1");
	    else
	        mygui_ext.SetRawImage(gameObject, "Textures/twostar_bg_2");

		GameObject showequipbox = mygui_ext.FindChild(m_contentGo,"ScrollRectContent/AttribContent/EquipAttribGroup");
		GameObject profIcon = mygui_ext.FindChild(showequipbox,"ProfIcon");
		GameObject effectbox = mygui_ext.FindChild(showequipbox,"EffectPos");
		GameObject emptyTip = mygui_ext.FindChild(showequipbox,"EmptyTip");

		// The bar id comes from the pet and gcid. Combined with the star type it gives the order,
		// which is the key for the item bar, the red flag entry and the strength data.
		var barid = PluginMM.pet.GetBarId(m_selectPetinfo.id, m_cur_gcid);
		var order = TwostarModel.getEquipOrderby(barid, cur_select_startype);
		m_curitembarinfo = PluginMM.equipBarControl.model.GetItemBar(order, m_cur_gcid);
		
		// Another role's view removes the refine dot and sets the profession icon from
		// PluginMM.role.model.role.prof. Here it plays no effect and leaves the effect box, icon
		// and tip visibility untouched.
		if(m_showotherFlag)
		{
		    mygui2.UILogic.RemoveFlag("Panel_Twostar/Position/TabContent/ScrollRectContent/DressContent/quickInlay/flag");
		    if(m_curitembarinfo.equip_id != 0)
		        m_curEquipbase = DB.EquipBaseMap[m_curitembarinfo.equip_id];
		    var prof = PluginMM.role.model.role.prof;
		    mygui_ext.SetSprite(profIcon, "prof_icon_" + prof);
		}
		else
		{
		    // Takes the first red flag entry whose order_by matches this slot's order.
		    List<TwostarRedFlaginfo> list = PluginMM.twostar.model.redflag_list;
		    for(int i = 0; i < list.Count; i++)
		    {
		        if(list[i].order_by == order)
		        {
		            m_redflaginfo = list[i];
		            break;
		        }
		    }
		    if(m_redflaginfo.dress_flag)
		        mygui2.UILogic.AddFlag("Panel_Twostar/Position/TabContent/ScrollRectContent/AttribContent/EquipAttribGroup/flag", mygui2.FlagType.RedDot, null, false, -8, -19);
		    else
		        mygui2.UILogic.RemoveFlag("Panel_Twostar/Position/TabContent/ScrollRectContent/AttribContent/EquipAttribGroup/flag");
		    if(m_redflaginfo.jinlian_flag)
		        mygui2.UILogic.AddFlag("Panel_Twostar/Position/TabContent/ScrollRectContent/DressContent/quickInlay/flag", mygui2.FlagType.RedDot, null, false, -8, -19);
		    else
		        mygui2.UILogic.RemoveFlag("Panel_Twostar/Position/TabContent/ScrollRectContent/DressContent/quickInlay/flag");
		    
		    // An equipped slot shows the effect box and icon. Any running effect is stopped before
		    // the equipment's res_id effect is played.
		    if(m_curitembarinfo.equip_id != 0)
		    {
		        effectbox.SetActive(true);
		        profIcon.SetActive(true);
		        emptyTip.SetActive(false);
		        m_curEquipbase = DB.EquipBaseMap[m_curitembarinfo.equip_id];
		        if(m_equip_effect!=null)
		        {
		            m_equip_effect.StopNow();
		            m_equip_effect = null;
		        }
		        m_equip_effect = PlayEffect(m_curEquipbase.res_id, effectbox, Vector2.zero, 0, -5);
		        var prof = PluginMM.role.model.role.prof;
		        mygui_ext.SetSprite(profIcon, "prof_icon_" + prof);
		    }
		    else
		    {
		        effectbox.SetActive(false);
		        profIcon.SetActive(false);
		        emptyTip.SetActive(!m_showotherFlag);
		    }
		}
		
        GameObject jinlianequip_box = mygui_ext.FindChild(m_contentGo,"ScrollRectContent/AttribContent/StrengthTab");
        GameObject TitleText = mygui_ext.FindChild(jinlianequip_box,"EquipName");
        GameObject levelbox = mygui_ext.FindChild(jinlianequip_box,"LevelAttributes");
        GameObject levelText = mygui_ext.FindChild(levelbox,"TitleText");
        GameObject nextText = mygui_ext.FindChild(levelbox,"NextText");
        GameObject dressContent = mygui_ext.FindChild(m_contentGo,"ScrollRectContent/DressContent");
        // Hidden up front; it is shown again only for the own role when the level is below the
        // maximum.
        dressContent.SetActive(false);
        GameObject maxTip = mygui_ext.FindChild(m_contentGo,"ScrollRectContent/MaxTip");
        
        // An empty slot has nothing to refine, so the strength box and max tip are hidden and
        // drawing stops.
        if(m_curitembarinfo.equip_id == 0)
        {
            jinlianequip_box.SetActive(false);
            maxTip.SetActive(false);
            return;
        }
        
        if(m_showotherFlag)
        {
            maxTip.SetActive(false);
            nextText.SetActive(false);
        }
        else
            jinlianequip_box.SetActive(true);
        
	    ChItemStrong itemstrong = null;
		int curqianghualev = 0;
		// The own role reads chItemStrongDic keyed by order, while another role is looked up with
		// its gcid.
		if(!m_showotherFlag)
		    itemstrong = PluginMM.equipBarControl.model.chItemStrongDic[order];	//装备栏的装备强化数值
		else
		    itemstrong = PluginMM.equipBarControl.model.GetItemStrong(order, m_cur_gcid);
        curqianghualev =itemstrong.jl_lev;		//强化等级
        
        // ismax is true once the level reaches the quality's maximum. For example, level 5 against
        // a maximum of 5 counts as maxed.
        var silmax = EquipUtils.GetJinglianMaxLev(m_curEquipbase.quality);//装备最大强化等级
        var ismax = curqianghualev >= silmax;
        // The effect at the current level is converted to a hashtable, formatted, and placed with
        // the level into #I5031.
        var effect = PluginMM.twostar.model.GetEffect(m_curEquipbase, curqianghualev, m_selectPetbase);
        var hash = ConvertUtils.Object2Hashtable<EffectsForFight>(effect, true);
        var str = EquipUtils.FormatEffectStr_Color(hash, null, "#I405", "", true, false);
        mygui_ext.SetText(levelText, Lang.GetString("#I5031", new object[]{ curqianghualev, str }));
        mygui_ext.SetText(TitleText, m_curEquipbase.title);
        TitleText.GetComponent<Text>().color = PackageUtils.GetColorByQuality(m_curEquipbase.quality);
        
        // Another role's view stops here and stays read only.
        if(m_showotherFlag)
            return;
        
        // At the maximum level, the preview and material area are hidden and the #I1270 tip is
        // shown instead.
        if(ismax)	//强化满了
        {
            nextText.SetActive(false);
            maxTip.SetActive(true);
            mygui_ext.SetText(maxTip, Lang.GetString("#I1270"));
            dressContent.SetActive(false);
            return;
        }
        
        maxTip.SetActive(false);
        dressContent.SetActive(true);
        GameObject mixbox = mygui_ext.FindChild(dressContent,"mix_img");
        GameObject silverText = mygui_ext.FindChild(dressContent,"Silver");
        GameObject quickInlay = mygui_ext.FindChild(dressContent,"quickInlay");
        var jinglianbase = new EquipJinglianBase();
        // Returns the material quality needed at this level and fills jinglianbase, whose silver
        // field is shown as the cost. The initial new instance is replaced through the out
        // parameter.
        m_needequip_qullity = TwostarModel.GetStrongNeedlevel(m_curEquipbase, curqianghualev, out jinglianbase);	//当前需要的强化品质等级
        
        // The preview subtracts the current effect from the effect at the next level to show only
        // the gain. At level 3, for example, it shows 4 and the stats added going from 3 to 4.
        if(m_select_mixitem != null)
        {
            nextText.SetActive(true);
            var effect2 = PluginMM.twostar.model.GetEffect(m_curEquipbase, curqianghualev+1, m_selectPetbase);
            var effect3 = EntityUtils.EntityObjDec<EffectsForFight>(effect2, effect);//显示升级之后所增加的属性
            var hash2 = ConvertUtils.Object2Hashtable<EffectsForFight>(effect3, true);
            var nextstr = EquipUtils.FormatEffectStr_Color(hash2, null, "", "", false, true);
            mygui_ext.SetText(nextText, string.Format("#I5000[ffffff]{0}#I5001{1}[-]", curqianghualev+1, nextstr));
            mygui_ext.SetText(silverText, "#I402" + jinglianbase.silver);	//显示 强化需要的银币
            quickInlay.SetActive(true);
            var of = DB.EquipBaseMap[m_select_mixitem.equip_id];// 选择的要强化的强化石
            mygui_ext.SetText(mygui_ext.FindChild(dressContent,"Title"), of.title);
            equip_ext.SetItemBarEquipBoxUI(mixbox, of.id, 0, -1);
        }
        else
        {
            mygui_ext.SetText(silverText, "");
            quickInlay.SetActive(false);
            equip_ext.SetItemBarEquipBoxUI(mixbox, 0, 0, -1);
            mygui_ext.SetActive(mixbox,"AddIcon",true,false);
            var star = TwostarModel.GetEquipStar(m_needequip_qullity);
            mygui_ext.SetText(mygui_ext.FindChild(dressContent,"Title"), Lang.GetString("#I5033", new object[]{ Lang.GetString("#I5032" + star), CharacterUIExt.GetJobName(m_curEquipbase.prof), TwostarModel.GetStarTypeName(cur_select_startype) }));
            nextText.SetActive(false);
        }
	}

    /// <summary>
    /// Maps the selected toggle to a star type: Toggleone gives 1050, any other selected toggle
    /// gives 1051, and no selection gives 1050.
    /// </summary>
    private int GetSelGuardSort()
    {
        var aa = m_tabToggle.GetFirstSelected();
        if(aa !=null)
        {
            return aa.gameObject.name=="Toggleone"?1050:1051;
        }
        return 1050;
    }
    
    /// <summary>
    /// The ChPet is stored on the toggle so OnChange can read it back. A pet id above 0 draws the
    /// full pet box; otherwise an empty box is drawn from client_in_bar_id.
    /// </summary>
    void updatePetHead(GameObject go_pet_item, ChPet cpet)
    {
        go_pet_item.GetComponent<Toggle>().interactable = true;
        mygui_ext.SetData(go_pet_item, cpet);
        if (cpet.id > 0) {
        	PetUIExt.SetPetBoxUI(go_pet_item, cpet, false, false, m_cur_gcid);
        } else {
        	PetUIExt.SetPetBoxUI(go_pet_item, 0, 0, cpet.client_in_bar_id, 0, true);
        }
    }
    
    /// <summary>
    /// Fills the three fixed slots item_0 to item_2. Slots at or beyond pets.Count are hidden.
    /// </summary>
    void updatePetList()
    {
        if(!Visible) return;
	    var pets = PluginMM.pet.model.GetHetiAndFightCPet(m_cur_gcid,false);
	    GameObject go_pet_item;
        for(int j = 0; j <= 2; j++)
        {
            go_pet_item = mygui_ext.FindChild(m_petlistGo, "item_"+j);
            go_pet_item.SetActive(pets.Count>j);
            if(pets.Count <= j)
                continue;
            updatePetHead(go_pet_item, pets[j]);  
        }
        
		if(pets.Count > 0)
		{
		    // Restores the last selection, or falls back to 0. For example, a saved index of 2
		    // with only two pets becomes 0.
		    if(m_lastSelectPetindex == -1 || m_lastSelectPetindex >= pets.Count)
		        m_lastSelectPetindex = 0;
		    m_petlistGo.GetComponent<ToggleGroup>().SelectItemByIndex(m_lastSelectPetindex);
		    m_selectPetinfo = pets[m_lastSelectPetindex];
		    m_selectPetbase = DB.PetBaseMap[m_selectPetinfo.pet_id];
		}
		else
		{
		    m_lastSelectPetindex = -1;
		    m_selectPetinfo = null;
		    m_selectPetbase = null;
		}
    
        bool isself = true;
        List<TwostarRedFlaginfo> list2 = PluginMM.twostar.model.redflag_list;
        TwostarRedFlaginfo flaginfo = null;
        TwostarRedFlaginfo nextinfo = null;
        // redflag_list is read in pairs: entries 2j and 2j+1 belong to slot j, so it needs at
        // least six entries. A slot gets a dot when any of the four flags is set.
        for(int j = 0; j <= 2; j++)
        {
            flaginfo = list2[j*2];
            nextinfo = list2[j*2+1];
            if(m_showotherFlag)
            {
                mygui2.UILogic.RemoveFlag("Panel_Twostar/BtnsBg/BottomHorizontalScrollRect/PetList/item_"+j);
                continue;
            }
            isself = !(flaginfo.dress_flag || flaginfo.jinlian_flag || nextinfo.jinlian_flag || nextinfo.dress_flag);
            if(isself)
                mygui2.UILogic.RemoveFlag("Panel_Twostar/BtnsBg/BottomHorizontalScrollRect/PetList/item_"+j);
            else
                mygui2.UILogic.AddFlag("Panel_Twostar/BtnsBg/BottomHorizontalScrollRect/PetList/item_"+j,mygui2.FlagType.RedDot,null,false,-8,-19);
        }
    }
    
    //对各个按钮进行赋值
	protected override void OnChange(string id)
	{
		Toggle select_petitem;
		// Both branches drop the chosen material and redraw. The pet branch reads the stored ChPet
		// and parses the slot index from the "item_N" toggle name.
		switch(id)
		{
		case "Wrap/ToggleGroup":
            cur_select_startype = GetSelGuardSort();
            m_select_mixitem=null;
		    updateAttribbox();
			break;
	    case "Position/BottomHorizontalScrollRect/PetList":
            select_petitem = m_petlistGo.GetComponent<ToggleGroup>().GetFirstSelected();
            m_selectPetinfo = mygui_ext.GetData(select_petitem) as ChPet;
		    m_selectPetbase=DB.PetBaseMap[m_selectPetinfo.pet_id];
            m_select_mixitem=null;
		    m_lastSelectPetindex = StringUtils2.SplitInt(select_petitem.name, "item_");
            updateAttribbox();
            break;
	    }
	}

	protected override void OnClick(string id)
	{
		switch(id)
		{
		    // An equipped slot opens the equipment tips. An empty slot opens the dress panel for
		    // the own role only.
		    case "attribbar_equipbox":
		        if(m_curitembarinfo.equip_id != 0)
		            EquipTipsPanel.ShowZhbei(m_curitembarinfo, true, ObjUtils.GetGcid(GetRootLogic()), true);
		        else if(!m_showotherFlag)
                    PluginMM.twostar.ShowDresspanel(m_curitembarinfo.order_by);
			    return;
			case "StrengthContent":
        	    if(!m_showotherFlag)
        	        PluginMM.twostar.ShowDresspanel(m_curitembarinfo.order_by);
			    return;
			// Filters package type 18 by the needed quality and star type. With no match, the item
			// source panel opens for the matching item id; otherwise the selection panel opens
			// with hww as its callback.
			case "mix_img":
		        var list = PluginMM.packageControl.model.packageTypeDic[18];/*装备强化石的材料 */ 
		        List<TwoStarIteminfo> use_list = PluginMM.twostar.model.GetFitItemList(list,m_needequip_qullity,cur_select_startype);
				if(use_list.Count == 0)
				{
				    var itemid = TwostarModel.Get_twostar_getitemid(cur_select_startype, m_needequip_qullity);
				    PluginMM.packageControl.ShowItemGet(itemid);
				    return;
				}
				Action<ChItemPackage> delecall=null;
				delecall=hww;
				TwostarSelectPanel.Showpanel(use_list,delecall);
			    return;
			// Sends the chosen material's ch_equip_id with the bar order. The model's refine event
			// then refreshes the panel through OnJianlianResp. With no material, #I6004 is logged.
			case "quickInlay":
			    var useIds1 = new List<int>();
        	    if(m_select_mixitem != null)
        	    {
        		    useIds1.Add(m_select_mixitem.ch_equip_id);
                    PluginMM.equip_strong_ctrl.model.SendJinglian(m_curitembarinfo.order_by, useIds1);
                        return;
                }
                else
                    Log.LogError("#I6004");
		        return;
		}
	    
	}

	/// <summary>
	/// Callback from TwostarSelectPanel. It stores the choice and redraws so the next-level preview
	/// and cost appear.
	/// </summary>
	void hww(ChItemPackage iteminfo){
	    m_select_mixitem = iteminfo;
        updateAttribbox();
	}
	
	
	
}
