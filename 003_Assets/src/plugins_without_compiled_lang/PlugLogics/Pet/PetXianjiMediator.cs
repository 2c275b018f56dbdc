/*
 * Drives the pet xianji screens. The control opens the tabbed main panel, the fanhuan preview and
 * the help panel, and hands selected pet ids to its model for sending. When the pet model reports
 * a finished xianji, the control passes the ids to its model and hides the fanhuan panel. It also
 * decides which pets may be chosen and works out shouhun amounts per pet, either from base pet
 * data or from values the model holds.
 */
using System;
using System.Collections.Generic;
using entity;
using UnityEngine;


internal class XianjiMainPanel : MPanelSelTab
{
    public PetXianjiLogic pet_xianji_logic = null;
     private GoddessXianjiLogic _goddess_xianji_logic = null;
    protected override void OnInit()
    {

    }

    protected override void OnInitComp(string id)
    {
        base.OnInitComp(id);
        // Function-open state is registered only for the goddess component id.
        if (id == "goddess_xianji_logic")
        {
            SetFuncOpen("PetXianji", (int)FuncOpen.PetXianji);
        }
    }

    protected override void OnShow()
    {
        
    }

    protected override void OnHide()
    {
        
    }
}

internal class PetXianjiControl : MPanelSelTabCtrl
{
    public PetXianjiModel model = null;
    public XianjiMainPanel _main_panel = null;
    private PetXianjiFanhuanPanel _pet_xianji_fanhuan_panel = null;
    private PetXianjiHelpPanel _pet_xianji_help_panel = null;


    public override void OnAppInit()
    {
        // Hooks the pet model's finish event, so each finished batch is routed through
        // OnPetXianjiFinish.
        PluginMM.pet.model.OnPetXianjiFinish += OnPetXianjiFinish;
    }

    public void OnPetXianjiFinish(List<int> arr_ch_pet_id)
    {
        model.OnPetXianjiFinish(arr_ch_pet_id);
        _pet_xianji_fanhuan_panel.PlayHide();
    }

    public void ShowPetXianjiPanel()
    {
        // Only this overload gates on the function-open check.
        if (PluginMM.func_open.IsFuncOpenAndTip((int)FuncOpen.Xianji))
        {
            ShowMainPanel("MPanelSelTab", "XianjiMainPanel");
        }
    }

	public void ShowPetXianjiPanel(ChPet ch_pet)
	{
		if (_main_panel == null)
			_main_panel = new XianjiMainPanel();

		// The chosen pet's id is stored as the default selection before the panel is shown.
		_main_panel.pet_xianji_logic.default_sel_cpid = ch_pet.id;
		ShowMainPanel("MPanelSelTab", "XianjiMainPanel");
	}

    public void ShowPetXianjiFanhuan(List<int> arr_ch_pet_id)
    {
        // An empty selection shows a tip and sends nothing. Otherwise the request is sent before
        // the panel opens.
        if (arr_ch_pet_id.Count == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("l1806"), false, false);
            return;
        }
        model.SendGetXianjiFanhuan(arr_ch_pet_id);
        ShowPanel<PetXianjiFanhuanPanel>(ref _pet_xianji_fanhuan_panel, true);
    }

    public void ShowPetXianjiHelp()
    {
        ShowPanel<PetXianjiHelpPanel>(ref _pet_xianji_help_panel, true);
    }

    /// <summary>
    /// Returns a new list holding every pet from the pet model with no filtering, so callers can
    /// change it without touching the model's list.
    /// </summary>
    public List<ChPet> GetEnXianjiPets()
    {
        List<ChPet> ch_pets = PluginMM.pet.model.PetsList;

        List<ChPet> tmp_ch_pets = new List<ChPet>();     
        foreach (ChPet p in ch_pets)
        {
            tmp_ch_pets.Add(p);
        }
        return tmp_ch_pets;
    }

    /// <summary>
    /// Pets without loaded detail take the value stored under their id in model.fanhuan_shouhuns,
    /// or 0 if there is none. Detailed pets without strong state take shouhun_num from the pet
    /// table. Detailed pets with strong state yield 0.
    /// </summary>
    public int GetShouhunByChPet(ChPet ch_pet)
    {
        int num = 0;

        if (!PluginMM.pet.model.IsPetGetDetail(ch_pet.id))
        {
            if (model.fanhuan_shouhuns.ContainsKey(ch_pet.id))
            {
                num = Convert.ToInt32(model.fanhuan_shouhuns[ch_pet.id]);
            }
        }
        else if (!PluginMM.pet_strong_ctrl.model.IsHasStrong(ch_pet))
        {
            PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
            num += pet_base.shouhun_num;
        }

        return num;
    }

    public Dictionary<int, int> GetPetsFanhuanShouhun(List<ChPet> ch_pets)
    {
        Dictionary<int, int> shouhun_list = new Dictionary<int, int>();
        PetControl petControl = PluginMM.pet;
        List<int> getShouhunPids = new List<int>();
        for (int i = 0; i < ch_pets.Count; i++)
        {
            ChPet ch_pet = ch_pets[i];
            // b is true when detail is not loaded. For pets A (detailed) and B (not), A gets a
            // local value, B's id goes into one request, and the result holds only A.
            bool b =!petControl.model.IsPetGetDetail(ch_pet.id);
            if (!b)
            {
                shouhun_list[ch_pet.id] = GetShouhunByChPet(ch_pet);
            }
            else
            {
                getShouhunPids.Add(ch_pet.id);

            }
        }
        if (getShouhunPids.Count>0)
            model.SendGetXianjiFanhuanShouhun(getShouhunPids);

        // Replaces model.fanhuan_shouhuns2 with this call's local results.
        model.fanhuan_shouhuns2 = shouhun_list;

        return shouhun_list;
    }

    public void XianjiSelChPets()
    {
        model.SendXianjiPets(model.xianji_ch_pet_ids);
    }

   

    /// <summary>
    /// A pet is eligible only if it is not the fighting pet, not in HeTiCPids, not in a qishi troop
    /// and not in use by matchegg.
    /// </summary>
    public bool isEnableXianji(int ch_pet_id)
    {
        bool b = false;
        if (ch_pet_id == PluginMM.pet.model.FightCPid)
        {
            b = false;
        }
        else if (PluginMM.pet.model.HeTiCPids.IndexOf(ch_pet_id) != -1)
            b = false;
        else if (PluginMM.qishi.model.isPetInTroop(ch_pet_id))
        {
            b = false;
        }
        else if(PluginMM.matchegg.model.isPetInuse(ch_pet_id)){
            b = false;       
        }
        else{
            b = true;
        }       

        return b;
    }
}

public class PetXianjiItemData
{
    public int ch_pet_id = 0;
    public int pet_id = 0;
    public int level = 0;
    public int star = 0;
    public int fight = 0;
    public bool is_yuanfen = false;
    public bool is_inuse = false;
    public PetBase pet_base = null;

    /// <summary>
    /// Equality and hash use only ch_pet_id, so items for the same pet match in sets and
    /// dictionaries whatever their other fields.
    /// </summary>
    public override bool Equals(object other)
    {
        PetXianjiItemData other2 = other as PetXianjiItemData;
        return other2 != null && this.ch_pet_id == other2.ch_pet_id;
    }
    public override int GetHashCode()
    {
        return this.ch_pet_id;
    }
}
