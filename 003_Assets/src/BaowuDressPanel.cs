/*
 * Lists the baowu items of one equip sort that could fill a pet's slot, taken both from the
 * package and from the other equip bars, and equips the one the player picks. ShowPanel replaces
 * any open instance, stores the pet id, position and sort through SetData, and then shows the
 * panel. OnShow then builds the list in UpdateUI, which hands each entry to SetItemData to fill
 * its row. SetItemData also decides whether a row's tip panel appears by comparing fate and
 * quality with the item already at this position. OnClick equips the selected entry and asks for
 * confirmation first when the item being replaced has level or exp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using System.Collections;
using mygui2;
using entity;

/// <summary>
/// 宝物换装界面
/// </summary>
public class BaowuDressPanel : MyPanel2
{
    private int _cpid;
    private int _pos_id;
    private int _equip_sort_id;
    private PetBaowuItem _petBaowuItem;

    /// <summary>
    /// When set, an empty list hides the panel and opens the item source view for the sort instead
    /// of showing the make button. UpdateUI clears it after every run.
    /// </summary>
    private bool _is_first_update_ui;

    public static void ShowPanel(int ch_pet_id, int pos_id, int equip_sort_id, PetBaowuItem petBaowuItem = null)
    {
        // Hides any panel of the same name, so a new call replaces the one already shown.
        UIManager.HidePanel("BaowuDressPanel");

        BaowuDressPanel panel = new BaowuDressPanel();

        // SetData has to run before Show, because OnShow reads these fields straight away.
        panel.SetData(ch_pet_id, pos_id, equip_sort_id, petBaowuItem);

        panel.Show();
    }

    public void SetData(int ch_pet_id, int pos_id, int equip_sort_id, PetBaowuItem petBaowuItem = null)
    {
        _cpid = ch_pet_id;
        _pos_id = pos_id;
        _equip_sort_id = equip_sort_id;
        _petBaowuItem = petBaowuItem;
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        if (!Visible)
        {
            return;
        }

        List<object> list = new List<object>();

        // Copies the package dictionary into a list, so the entries can be walked by index.
        List<KeyValuePair<int, ChItemPackage>> list2 = PluginMM.packageControl.model.packageDic.ToList<KeyValuePair<int, ChItemPackage>>();

        for (int i = 0; i < list2.Count; i++)
        {
            KeyValuePair<int, ChItemPackage> keyValuePair = list2[i];
            // Skips package entries that have no equip id, have no character equip id, or have no
            // row in the equip table. Only entries of the panel's sort are kept.
            if (keyValuePair.Value.equip_id <= 0 || keyValuePair.Value.ch_equip_id <= 0 || !DB.EquipBaseMap.HasKey(keyValuePair.Value.equip_id))
            {
                continue;
            }
            EquipBase equip = DB.EquipBaseMap[keyValuePair.Value.equip_id];
            if (equip.equip_sort_id == _equip_sort_id)
            {
                list.Add(keyValuePair.Value);
            }
        }

        // Checks bars 0 through 12, which is 13 positions, and skips the panel's own position.
        // Items already worn in the same sort elsewhere become candidates too. Each bar's
        // dictionary is read directly by sort id, so it is expected to contain that key.
        for (int i = 0; i <= 12; i++)
        {
            if (i == _pos_id)
            {
                continue;
            }

            Dictionary<int, PetBaowuItem> petEquipBarDic = PluginMM.petEquipControl.model.FindPetEquipBar(i, 0ul);
            if (petEquipBarDic[_equip_sort_id].ch_equip_id <= 0)
            {
                continue;
            }
            list.Add(petEquipBarDic[_equip_sort_id]);
        }

        // With no candidates, the row children are hidden and only the make button stays visible,
        // unless the first-update flag sends the player to the item source view instead.
        if (list.Count == 0)
        {
            if (_is_first_update_ui)
            {
                gameObject.SetActive(false);
                int virtualId = PetEquipUtils.GetBaowuVirtualIdBySort(_equip_sort_id);
                PluginMM.packageControl.ShowItemGet(virtualId);
            }
            else
            {
                mygui_ext.SetChildsActive(base.gameObject, false);
                FindChild("Panel/PositiveInfo/Btn_Make", false, true).SetActive(true);
            }
        }
        else
        {
            mygui_ext.SetChildsActive(base.gameObject, true);
            FindChild("Panel/PositiveInfo/Btn_Make", false, true).SetActive(false);

            // The list mixes ChItemPackage and PetBaowuItem entries, so the comparator has to
            // handle both types.
            list.Sort(new Comparison<object>(EquipUtils.SortBaowuPackageList));

            // SetItemData is called once for each row to fill it.
            base.FindChild<UnityEngine.UI.List>("Panel/PositiveInfo/BottomLBox", false, true).UpdateItems<object>(list, new Action<GameObject, object>(SetItemData), 0);
        }

        _is_first_update_ui = false;
    }

    /// <summary>
    /// Enters the scene and then points the chip main panel at this panel's sort, so that panel
    /// opens on the same category.
    /// </summary>
    private void EnterDuobao()
    {
        PluginMM.scene.EnterScene(9001);

        PetBaowuChipMainPanel mainPanel = PluginMM.petBaowuChipControl.GetMainPanel();
        mainPanel.CurrentSortID = _equip_sort_id;
    }

    private void SetItemData(GameObject item, object chItem)
    {
        EquipBase equip;
        int equipID = 0;
        int chEquipID = 0;
        string strLevel;
        int level;

        mygui_ext.SetData(item, chItem);
        mygui_ext.SetData(mygui_ext.FindChild(item, "Panel/TxtLabel_LV", false, true), chItem);

        // Both entry types carry the same two ids. Any other type leaves both ids at 0.
        if (chItem is ChItemPackage)
        {
            equipID = (chItem as ChItemPackage).equip_id;
            chEquipID = (chItem as ChItemPackage).ch_equip_id;
        }
        else if (chItem is PetBaowuItem)
        {
            equipID = (chItem as PetBaowuItem).equip_id;
            chEquipID = (chItem as PetBaowuItem).ch_equip_id;
        }

        equip = DB.EquipBaseMap[equipID];

        // The pet's base record is only needed for the fate checks below.
        ChPet chPet = PluginMM.pet.model.GetPet(_cpid, 0ul, true, false);
        PetBase petInfo = DB.PetBaseMap[chPet.pet_id];
        Log.AddTempLog("setzhuxing1", new object[0]);

        List<string> effectStr = EquipUtils.FormatEffectStr<Hashtable>(equip.base_effect_values, "|", false, false, true);
        mygui_ext.SetText(item, "Txt_Name", equip.title);
        mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, "ImageBox/Txt_Title", false, true), equip.intro + "\n" + String.Join("|", effectStr.ToArray()));
        mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, "Panel/TxtLabel_LV", false, true), Lang.GetString("ID_TIP_Designation_One"));
        mygui_ext.FindChild(item, "ImgBox_Christmas", false, true).SetActive(false);
        Log.AddTempLog("setzhuxing2", new object[0]);

        bool isDressOn;
        // Fate only counts for positions below 3. For example, position 2 calls hasFate, while
        // position 5 is always treated as having no fate.
        if (_pos_id < 3)
        {
            isDressOn = PetEquipUtils.hasFate(equip.id, petInfo);
        }
        else
        {
            isDressOn = false;
        }

        PetBaowuItem dressedItem = null;

        // An item worn on another bar gets a label with that bar's title. Its jl_lev is then
        // passed to the icon, and other rows pass 0.
        if (chItem is PetBaowuItem)
        {
            int barId = PluginMM.petEquipControl.FindBarIdByChEquipID(chEquipID, 0ul);
            if (barId != -1)
            {
                strLevel = PetEquipUtils.GetPetEquipBarTitle(barId);
                if (!string.IsNullOrEmpty(strLevel))
                {
                    mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, "ImgBox_Christmas", false, true), Lang.GetString("ID_TIP_Baowu_Dress_Bar", new object[] { strLevel }));
                    dressedItem = chItem as PetBaowuItem;
                }
            }
        }

        // The level stays 0 when the character equip has no pet_baowu data.
        level = 0;
        ChEquip chEquip = PluginMM.equipControl.model.GetEquipInfo(chEquipID, equipID, 0ul);
        if (chEquip.pet_baowu != null)
        {
            level = chEquip.pet_baowu.level;
        }
        Log.AddTempLog("dianji", new object[0]);

        equip_ext.SetEquipBaowuBoxUI(mygui_ext.FindChild(item, "ToggleButton_1/ImageBox_Icon", false, true), equip.id, level, isDressOn, false, dressedItem != null ? dressedItem.jl_lev : 0);

        Dictionary<int, PetBaowuItem> petEquipBarDic = null;
        if (PluginMM.petEquipControl.model.PetEquipDic.ContainsKey(_pos_id))
        {
            petEquipBarDic = PluginMM.petEquipControl.model.PetEquipDic[_pos_id];
        }

        // If nothing is worn at this position in this sort, there is nothing to compare against,
        // so the tip panel is hidden.
        if (petEquipBarDic == null || !petEquipBarDic.ContainsKey(_equip_sort_id) || petEquipBarDic[_equip_sort_id].ch_equip_id <= 0)
        {
            mygui_ext.FindChild(item, "PanelTips", false, true).SetActive(false);
            return;
        }

        ChEquip ch_equip_baowu = PluginMM.equipControl.model.GetEquipInfo(petEquipBarDic[_equip_sort_id].ch_equip_id, petEquipBarDic[_equip_sort_id].equip_id, 0ul);

        bool dressHasFate;
        if (_pos_id < 3)
        {
            dressHasFate = PetEquipUtils.hasFate(ch_equip_baowu.equip_id, petInfo);
        }
        else
        {
            dressHasFate = false;
        }

        EquipBase ch_equip_baowu_base = DB.EquipBaseMap[ch_equip_baowu.equip_id];

        bool isTipFlagVisable;
        Log.AddTempLog("dianji2", new object[0]);

        // If the worn item has fate, the tip needs both fate and a higher quality: candidate
        // quality 5 against worn 4 with fate shows it, and without fate hides it. If the worn item
        // has no fate, either fate or a higher quality is enough.
        if (dressHasFate)
        {
            isTipFlagVisable = isDressOn && equip.quality > ch_equip_baowu_base.quality;
        }
        else
        {
            isTipFlagVisable = isDressOn || equip.quality > ch_equip_baowu_base.quality;
        }

        mygui_ext.FindChild(item, "PanelTips", false, true).SetActive(isTipFlagVisable);
    }

    /// <summary>
    /// A null pet_baowu leaves the label untouched. Level 0 blanks the text, and any other level
    /// shows as, for example, "Lv.3".
    /// </summary>
    public void SetChEquipInfoToUI(GameObject item, ChEquip chEquip)
    {
        bool lvIsZero = chEquip.pet_baowu == null;

        if (lvIsZero)
        {
            return;
        }

        lvIsZero = chEquip.pet_baowu.level == 0;

        if (lvIsZero)
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "Panel/TxtLabel_LV", false, true), "");
            return;
        }

        mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, "Panel/TxtLabel_LV", false, true), "Lv." + chEquip.pet_baowu.level.ToString());
    }

    /// <summary>
    /// Refreshes the list after package changes, but only while the panel is visible.
    /// </summary>
    private void OnPackageItemUpdate()
    {
        bool isVisible = Visible;
        if (!isVisible)
        {
            return;
        }
        UpdateUI();
    }

    protected override void OnClick(string id)
    {
        EquipBase equip1;
        EquipBase equip2;
        ChEquip chevip;
        PetBaowu petBaowu;
        string msg;
        string msgInfo;
        Action onCancelled;
        Action onConfirmed;

        ChItemPackage itemPackage;
        PetBaowuItem petBaoWu;
        PetBaowuItem dressBaoWu;
        PetBaowuChipMainPanel mainPanel;

        switch (id)
        {
            // Reads the clicked row's bound data from _cur_sender to get the ids to equip.
            case "PanelTips/PanelChuanData/Btn_Equip":
                {
                    int selected_ch_equip_id = 0;
                    int equip_id = 0;
                    PetEquipModel pet_equip_model;

                    if (mygui_ext.GetData(_cur_sender) is ChItemPackage)
                    {
                        itemPackage = mygui_ext.GetData(_cur_sender) as ChItemPackage;
                        selected_ch_equip_id = itemPackage.ch_equip_id;
                        equip_id = itemPackage.equip_id;
                    }
                    else if (mygui_ext.GetData(_cur_sender) is PetBaowuItem)
                    {
                        petBaoWu = mygui_ext.GetData(_cur_sender) as PetBaowuItem;
                        selected_ch_equip_id = petBaoWu.ch_equip_id;
                        equip_id = petBaoWu.equip_id;
                    }

                    pet_equip_model = PluginMM.petEquipControl.model;
                    dressBaoWu = pet_equip_model.FindPetEequip(_pos_id, _equip_sort_id);

                    // When nothing valid is worn at this position, the selected item is equipped
                    // directly with the flag false.
                    if (dressBaoWu == null || dressBaoWu.ch_equip_id <= 0 || dressBaoWu.equip_id <= 0)
                    {
                        pet_equip_model.PackPetEquip(_cpid, selected_ch_equip_id, false);
                    }
                    else
                    {
                        chevip = PluginMM.equipControl.model.GetEquipInfo(dressBaoWu.ch_equip_id, dressBaoWu.equip_id, 0ul);
                        petBaowu = chevip.pet_baowu;

                        // A worn item with no level and no eaten exp is also replaced directly,
                        // with no prompt.
                        if (petBaowu == null || (petBaowu.level <= 0 && petBaowu.eat_exp <= 0))
                        {
                            pet_equip_model.PackPetEquip(_cpid, selected_ch_equip_id, false);
                        }
                        else
                        {
                            // Otherwise a dialog names the new and the worn item, each coloured by
                            // its quality. Cancel still equips with the flag false, and confirm
                            // equips with the flag true.
                            equip1 = DB.EquipBaseMap[equip_id];
                            equip2 = DB.EquipBaseMap[dressBaoWu.equip_id];

                            msg = Lang.GetString("ID_TIP_Baowu_Reset_UP");
                            msgInfo = Lang.GetString("ID_TIP_Baowu_Reset_UP_Eat", new object[] { HtmlUtils.SetColor(equip1.title, EntityUtils.GetColorStyleByQuality(equip1.quality)), HtmlUtils.SetColor(equip2.title, EntityUtils.GetColorStyleByQuality(equip2.quality)) });

                            onCancelled = delegate ()
                            {
                                pet_equip_model.PackPetEquip(_cpid, selected_ch_equip_id, false);
                            };
                            onConfirmed = delegate ()
                            {
                                pet_equip_model.PackPetEquip(_cpid, selected_ch_equip_id, true);
                            };
                            CommonMessagePanel.ShowCustom2(msg, msgInfo, Lang.GetString("ID_Hom_Quit"), Lang.GetString("ID_SEAL_Confirm"), onCancelled, onConfirmed, null, true);
                        }
                    }

                    // Hides the panel right after the click, without waiting for the dialog's
                    // answer.
                    base.PlayHide();
                }
                break;

            // Opens the daily activity for this type and sets the chip main panel to the same
            // sort.
            case "Panel/PositiveInfo/Btn_QiYu":

                PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.BaowuQiangduoType);

                mainPanel = PluginMM.petBaowuChipControl.GetMainPanel();
                mainPanel.CurrentSortID = _equip_sort_id;

                break;
            // Clicks with any other id are ignored here.
            default:

                return;
        }

    }

}
