/*
 * Shows one bar's pet evolution tree and lets the player activate or switch nodes. logic_type
 * selects either the normal nodes (index up to NORMAL_NUM) or the advanced ones (index above it),
 * each in its own box. OnShow picks the box and calls updateview. updateview matches cur_barid
 * against the model's bar state and the config list, greys locked nodes, marks the node in use and
 * settles a selection. updateData then fills the detail area for that selection: the buttons, the
 * effect text and the required-equipment list. Toggle changes re-run updateData, and the two
 * buttons send change or activate requests for cur_barid and the selected id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PetenvTreeLogic : mygui2.UILogic
{
    public const int NORMAL_TYPE = 0;
    public const int ADVANCE_TYPE = 1;
    /// <summary>
    /// Index boundary between the two trees: index 11 counts as normal, index 12 as advanced, which
    /// matches IsLastEvo and the PetEvoItem12 default.
    /// </summary>
    public const int NORMAL_NUM = 11;
    /// <summary>
    /// Zero means the normal tree in PetTreeViewBox; any other value means the advanced tree in
    /// PetTreeBox, both here and in updateview.
    /// </summary>
    public int logic_type;
    public int cur_barid;
    private GameObject holeboxGo;
    private PetenvModel m_model;
    /// <summary>
    /// Server state for cur_barid: evos holds the unlocked config ids and used_evo the id currently
    /// in use.
    /// </summary>
    private PackPetEvo.EvoItemBar m_curtreeinfo;
    private entity.PetEvoBase m_curselect;
    private bool activeflag;
    /// <summary>
    /// Reset to true on every updateData and cleared when any required equipment count falls short;
    /// OnClick checks it before sending activation.
    /// </summary>
    private bool canactiveflag;

    #region 事件

    protected override void OnInit()
    {
        m_curselect = null;
        m_model = PluginMM.petenv.model;
    }

    protected override void OnShow()
    {
        switch (logic_type)
        {
            case 0:
                holeboxGo = FindChild("Panel/PetTreeViewBox");
                FindChild("Panel/PetTreeBox").SetActive(false);
                break;
            default:
                FindChild("Panel/PetTreeViewBox").SetActive(false);
                holeboxGo = FindChild("Panel/PetTreeBox");
                break;
        }
        holeboxGo.SetActive(true);
        updateview();
    }

    private void updateview()
    {
        // Skips the refresh while the panel is hidden.
        if (!Visible) return;

        m_curtreeinfo = m_model.petbarlist.Find(IsCurrentBar);
        if (m_curtreeinfo == null)
        {
            // With no matching bar the panel is left as it was and updateData does not run.
            Log.LogError("");
            return;
        }

        List<entity.PetEvoBase> evoList = null;
        if (logic_type == 0)
        {
            evoList = DB.PetEvoBaseList.FindAll(IsNormalEvo);
        }
        else
        {
            evoList = DB.PetEvoBaseList.FindAll(IsAdvanceEvo);
        }
        
        // A previous selection survives a refresh only if it still belongs to the filtered list,
        // so the choice persists after a change or activation.
        if (m_curselect != null && !evoList.Contains(m_curselect))
        {
            m_curselect = null;
        }
        // Hides every child first, so only items named "PetEvoItem" plus an existing config index
        // end up shown.
        mygui_ext.SetChildsActive(holeboxGo, false);
        int j = 0;
        while (j < evoList.Count)
        {
            var tempconfig = evoList[j];
            GameObject itemgo = mygui_ext.FindChild(holeboxGo, "PetEvoItem" + tempconfig.index);
            
            itemgo.SetActive(true);
            mygui_ext.SetData(itemgo, tempconfig);
            GameObject image = mygui_ext.FindChild(itemgo, "IconImage");
            mygui_ext.SetSprite(image, "PetTreeIcon" + tempconfig.index);
            if (m_curtreeinfo.evos.Contains(tempconfig.id))
            {
                ugui_ext.SetGray(image.GetComponent<Graphic>(), false);
            }
            else
            {
                ugui_ext.SetGray(image.GetComponent<Graphic>(), true);
            }

            if (m_curtreeinfo.used_evo == tempconfig.id)
            {
                // The in-use node becomes the selection only when no earlier choice survived.
                if (m_curselect == null)
                {
                    m_curselect = tempconfig;
                    itemgo.GetComponent<Toggle>().isOn = true;
                }
                mygui_ext.FindChild(itemgo, "EvoSelect", false).SetActive(true);
            }
            else
            {
                mygui_ext.FindChild(itemgo, "EvoSelect", false).SetActive(false);
            }
            
            j++;
        }

        // Fallback selection when nothing else applied: index 1 for the normal tree, index 12 for
        // the advanced one.
        if (m_curselect == null)
        {
            GameObject defaultGo;
            if (logic_type == 0)
            {
                m_curselect = evoList.Find(IsFirstEvo);
                defaultGo = mygui_ext.FindChild(holeboxGo, "PetEvoItem" + 1);
            }
            else
            {
                m_curselect = evoList.Find(IsLastEvo);
                defaultGo = mygui_ext.FindChild(holeboxGo, "PetEvoItem" + 12);
            }
            defaultGo.GetComponent<Toggle>().isOn = true;
        }

        updateData();
    }

    protected override void OnChange(string id)
    {
        // Reacts only to toggle groups in the two tree boxes and reads back the config object that
        // updateview attached to the chosen item.
        if (id != "Panel/PetTreeViewBox" && id != "Panel/PetTreeBox") return;

        ToggleGroup group = holeboxGo.GetComponent<ToggleGroup>();

        m_curselect = mygui_ext.GetData(group.GetSelectedItem().gameObject) as entity.PetEvoBase;
        updateData();
    }

    protected override void OnClick(string id)
    {
        if (id == "Panel/ChangeButton")
        {
            //转换
            PluginMM.petenv.model.SendTreeChange(cur_barid, m_curselect.id);
        }        
        else if (id == "Panel/NewEvoButton")
        {
            // Activation is refused with a tip when updateData found an equipment shortage.
            if (!canactiveflag)
            {
                BaseMM.notice.ShowTip(Lang.GetString("#{3284}"));
                return;
            }

            //激活
            PluginMM.petenv.model.SendTreeActive(cur_barid, m_curselect.id);
        }
    }

    #endregion

    bool IsCurrentBar(PackPetEvo.EvoItemBar x)
    {
        return x.bar_id == cur_barid;
    }

    bool IsNormalEvo(entity.PetEvoBase x)
    {
        return x.pet_bar_id == cur_barid && x.index <= NORMAL_NUM;
    }

    bool IsAdvanceEvo(entity.PetEvoBase x)
    {
        return x.pet_bar_id == cur_barid && x.index > NORMAL_NUM;
    }

    static bool IsFirstEvo(object x)
    {
        return ((entity.PetEvoBase)x).index == 1;
    }

    static bool IsLastEvo(object x)
    {
        return ((entity.PetEvoBase)x).index == 12;
    }

    private void updateData()
    {
        UnityEngine.UI.List luaList = FindChild("Panel/NeedList", false).GetComponent<UnityEngine.UI.List>();
        var activeButton = FindChild("Panel/NewEvoButton", false);
        var changeButton = FindChild("Panel/ChangeButton", false);
        luaList.RemoveAllItems(false);
        // Starts as true and is cleared only by a shortage in the loop below.
        canactiveflag = true;

        Log.LogInfo("m_curselect:{0}", m_curselect.id);

        var effectLabel = FindChild("Panel/EffectText", false);

        bool isContain = m_curtreeinfo.evos.Contains(m_curselect.id);

        #region info

        // Unlocked nodes never show the activate button and show the change button only if the
        // node is not already in use. Locked nodes show the activate button and list their
        // requirements.
        if (isContain)
        {
            activeflag = true;
            if (m_curtreeinfo.used_evo == m_curselect.id)
            {
                changeButton.SetActive(false);
                activeButton.SetActive(false);
            }
            else
            {
                changeButton.SetActive(true);
                activeButton.SetActive(false);
            }
            effectLabel.GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.COMMON_GREEN);
        }
        else
        {
            effectLabel.GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.COMMON_GRAY);
            activeflag = false;
            changeButton.SetActive(false);
            activeButton.SetActive(true);
            canactiveflag = true;

            for (int i = 0; i < m_curselect.jihuo_equips.Count; i++)
            {
                // Each entry is an ArrayList of the equipment sort id and the needed count. For
                // example, owning 2 of a needed 5 shows "2 / 5" and blocks activation.
                ArrayList equip = (ArrayList)m_curselect.jihuo_equips[i];
                GameObject itemgo = luaList.AddItem();
                int sortid = (int)equip[0];
                int needNum = (int)equip[1];
                equip_ext.SetEquipBoxUI(mygui_ext.FindChild(itemgo, "EquipBox", false), sortid, 1, 0, 2, true, false, true);
                int haveNum = PluginMM.packageControl.model.GetEquipNumberByID(sortid);
                Log.LogInfo("sortid:{0}", sortid);
                mygui_ext.FindChild(itemgo, "NumberText", false).SetText(haveNum + " / " + needNum);
                if (haveNum < needNum)
                {
                    canactiveflag = false;
                }
            }
        }

        // Title and effect text are filled for both locked and unlocked selections.
        FindChild("Panel/TreeName", false).SetText(Lang.GetString("#{3279}", m_curselect.evo_sort_ids_desc));
        effectLabel.SetText(qishiUtils.GetEffectString(m_curselect.addi_effects, "t_pet_evo"));

        #endregion
    }
}
