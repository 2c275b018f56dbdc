/*
 * Drives the equipment tab of the pet screen, redrawing its slot list when the tab is shown, when
 * the pet-evolution model reports an update, when a pet is selected, or when an equipment entry
 * changes while the tab is visible. Each redraw finds the evolution bar holding the pet selected
 * in the parent panel, takes that bar's evolution tier config, and sets every configured slot to
 * locked, empty with a greyed hint icon, or equipped with its star count, plus red flags. Clicking
 * a slot opens the equipped item's tip or a select panel whose callback sends a dress request, and
 * the tree button opens the tree for the current bar. updateview reads the selected pet through
 * the panel given to SetParentPanel, so that call has to come before the first visible redraw.
 */
using System;
using UnityEngine;
using entity;
using UnityEngine.UI;
using mygui2;

//宠物界面 换装页签控制器
class PetenvLogic : UILogic
{
    /// <summary>
    /// Set by SetParentPanel; updateview asks it for the currently selected pet.
    /// </summary>
    private PetMainPanel _pet_main_panel;   //向父进行注册,取得指针
    /// <summary>
    /// Looked up once in OnInit; it parents the card_addN slot nodes and anchors the background
    /// effect.
    /// </summary>
    private GameObject nodelistGo = null;   //进阶列表

    //界面数据model
    private PetenvModel m_model;

    /// <summary>
    /// 选中并当前穿戴的宠物信息
    /// </summary>
    private PackPetEvo.EvoItemBar m_curinfo;

    /// <summary>
    /// 选中并当前穿戴的进化树信息
    /// </summary>
    private PetEvoBase m_curtreeinfo;


  
    /// <summary>
    /// 更新装备界面
    /// </summary>
    void updateEquipInfo(ChEquip info)
    {
        // Equipment changes redraw only while the tab is visible; a hidden tab catches up in
        // OnShow.
        if (base.Visible)
        {
            updateview();
        }
    }

    //初始化界面
    protected override void OnInit()
    {
        nodelistGo = base.FindChild("Nodelist", false, true);
        m_model = PluginMM.petenv.model;
        // OnTerm removes these same handlers, so the models stop calling into this view after it
        // is terminated.
        m_model.OnPetenvUpdate += updateview;
        PluginMM.equipControl.model.OnOneChEquipUpdate += updateEquipInfo;
    }

    protected override void OnTerm()
    {
        m_model.OnPetenvUpdate -= updateview;
        PluginMM.equipControl.model.OnOneChEquipUpdate -= updateEquipInfo;
    }
   

    //向父容器注册Panel
    public void SetParentPanel(PetMainPanel pet_mail_panel)
    {
        _pet_main_panel = pet_mail_panel;
    }

    /// <summary>
    /// 选中了宠物
    /// </summary>
    /// <param name="cpet"></param>
    public void OnSelectedCPet(ChPet cpet)
    {
        // The pet argument is not read; updateview fetches the selection from the parent panel
        // instead.
        updateview();
    }






    //显示宠物界面
    protected override void OnShow()
    {
        base.PlayEffect("Previews/UI/EsUI_Bg004_wenli.prefab", nodelistGo, Vector2.zero, 0f, -5);
        updateview();
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    void updateview()
    {
        if (!base.Visible)
        {
            return;
        }

        if (m_model.petbarlist == null)
        {
            Log.LogError("有问题的宠物装备界面更新,进化栏列表为空");
            return;
        }

        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        if (ch_pet == null)
        {
            Log.LogError("有问题的宠物装备界面更新,未选中宠物");
            return;
        }

        // Finds the first bar whose bar_id equals the pet's client_in_bar_id, or null if none
        // matches.
        m_curinfo = m_model.petbarlist.Find(x => x.bar_id == ch_pet.client_in_bar_id);
        if (m_curinfo == null)
        {
            Log.LogError("有问题的宠物装备界面更新,未找到宠物所在的进化栏");
            return;
        }

        // used_evo chooses the evolution tier config, and its evo_sort_ids define the slots.
        m_curtreeinfo = DB.PetEvoBaseMap[m_curinfo.used_evo];
        if (m_curtreeinfo == null)
        {
            Log.LogError("配置表中缺少进化阶，id={0}", m_curinfo.used_evo);
            return;
        }

        // All slots are hidden first, so slots beyond evo_sort_ids.Length stay hidden and the loop
        // re-enables only the ones in use.
        mygui_ext.SetChildsActive(nodelistGo, false);

        bool flag;

        GameObject child1;
        // Slots are 1-based: slot n is node "card_add" + n and reads evo_sort_ids[n-1], so 9 ids
        // give card_add1 to card_add9.
        for (int sortindex = 1; sortindex <= m_curtreeinfo.evo_sort_ids.Length; sortindex++)
        {
            child1 = nodelistGo.FindChild("card_add" + sortindex, false, true);

            // Slots 1 to 7 are always shown, and slots from 8 upward only when the bar has more
            // than 11 evos, so with exactly 11 evos slot 8 stays hidden.
            if (sortindex > 7)
            {
                child1.SetActive(m_curinfo.evos.Count > 11);
            }
            else
            {
                child1.SetActive(true);
            }

            int itemid = m_curtreeinfo.evo_sort_ids[sortindex - 1];

            GameObject child2 = child1.FindChild("GameObject_icon_add", false, true);
            GameObject child3 = child1.FindChild("GameObject_info", false, true);
            GameObject res = child1.FindChild("Img_Icon_add", false, true);
            GameObject starGo = child1.FindChild("Mask_star", false, true);
            Button button = child1.GetComponent<Button>();

            // An id of 0 marks a slot that is not open: it cannot be clicked and shows the info
            // node instead of an icon.
            if (itemid == 0)
            {
                //未开放的位置
                button.interactable = false;
                child2.SetActive(false);
                child3.SetActive(true);
                res.SetActive(false);
                starGo.SetActive(false);
            }
            else
            {
                child2.SetActive(true);
                child3.SetActive(false);

                // Items are matched by pos against the 1-based slot index.
                PackPetEvo.EvoItem equip = m_curinfo.items.Find(x => x.pos == sortindex);

                // An item whose equip_id is 0 is drawn like a missing item, as an empty slot.
                if (equip != null && equip.equip_id != 0)
                {
                    //装备image
                    res.SetActive(true);
                    EquipBase equipinfo = DB.EquipBaseMap[equip.equip_id];

                    res.SetRawImage(equipinfo.pic_id.ToString());
                    ugui_ext.SetGray(res.GetComponent<Graphic>(), false);

                    ChEquip ch_info = PluginMM.equipControl.model.GetEquipInfo(equip.ch_equip_id, equip.equip_id);

                    // The star badge appears only for a positive star count.
                    if (ch_info.pet_evo.star <= 0)
                    {
                        starGo.SetActive(false);
                    }
                    else
                    {
                        starGo.SetActive(true);
                        starGo.FindChild("txt_num_star", false, true).SetText(ch_info.pet_evo.star.ToString());
                    }
                }
                else
                {
                    //添加图标
                    res.SetActive(true);
                    starGo.SetActive(false);
                    // The empty slot's hint icon name is built from the slot's item id and drawn
                    // grey.
                    res.SetRawImage("AtlasEquipIcon/IconPet/support_icon_" + itemid);
                    ugui_ext.SetGray(res.GetComponent<Graphic>(), true);
                }

                button.interactable = true;
            }

            flag = m_model.CheckBarPosRedFlag(m_curinfo, sortindex, m_curtreeinfo);
            if (flag)
            {
                AddFlag("card_add" + child1.name, default(FlagType), null, false, -8f, -19f);
            }
            else
            {
                RemoveFlag("card_add" + child1.name);
            }
        }

        // The tree button's red flag depends on the whole bar, not on a single slot.
        flag = m_model.CheckTreeRed(m_curinfo);
        if (flag)
        {
            AddFlag("btn_tree", default(FlagType), null, false, -8f, -19f);
        }
        else
        {
            RemoveFlag("btn_tree");
        }
    }

    /// <summary>
    /// 界面控件点击回调
    /// </summary>
    /// <param name="id"></param>
    protected override void OnClick(string id)
    {
        if (id == "btn_tree")
        {
            // Ignored until a redraw has found a bar.
            if (m_curinfo != null)
            {
                PluginMM.petenv.ShowTree(m_curinfo.bar_id);
            }
            return;
        }

        bool flag = id.StartsWith("card_add");

        if (!flag)
        {
            return;
        }

        // The slot index is parsed from the text after "card_add", so "card_add3" gives 3.
        int sortid = StringUtils2.SplitInt(id, "card_add");

        if (m_curinfo == null)
        {
            Log.LogError("有问题的点击触发");
            return;
        }

        PackPetEvo.EvoItem item = m_curinfo.items.Find(x => x.pos == sortid);

        // A found item with a nonzero ch_equip_id opens its tip for this bar and slot; any other
        // case opens the select panel.
        flag = item != null && item.ch_equip_id != 0;
        if (flag)
        {
            PetenvTipPanel.ShowChTip(item.equip_id, item.ch_equip_id, m_curinfo.bar_id, sortid);
        }
        else
        {
            // Uses the tier config from the last redraw to get the slot's required item id.
            int itemid = m_curtreeinfo.evo_sort_ids[sortid - 1];

            // Only chequipid is sent; m_curinfo is read when the callback fires, so a redraw in
            // between changes which bar is dressed.
            Action<int, int> action = delegate (int equipid, int chequipid)
            {
                PluginMM.petenv.model.SendDress(m_curinfo.bar_id, chequipid, sortid);
            };

            PluginMM.petenv.ShowSelectPanel(0, itemid, action);
        }
    }
}
