/*
 * Lists the player's pet equipment and chip props as selectable rows, shows how many chips the
 * selected rows would yield, and sends a split request for them. OnInit caches the list, the total
 * label's parents and the model; OnShow turns every quality toggle off and rebuilds the rows
 * through updateview, which sorts them with sortitem and ends by calling updateTotal. Rows can be
 * ticked one by one, and OnPreChange asks for confirmation on some of them first, or a whole
 * quality at a time through the select_help toggles. m_itemdatalist and the updateinfo values that
 * updateview stores on each row are shared with the selection helpers and the total.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;

public class PetenvSplitLogic : mygui2.UILogic
{
    UnityEngine.UI.List m_itemlist;
    GameObject m_totalGO;
	protected override void OnInit()
	{
        m_itemlist = FindChild("item_org/list", false, true).GetComponent<UnityEngine.UI.List>();
        m_totalGO = FindChild("split_show/btn_chip_split/total", false, true);
        m_infoboxGO = mygui_ext.FindChild(m_totalGO, "info_box", false, true);
        m_selecthelpGo = mygui_ext.FindChild(m_infoboxGO, "select_help", false, true);
        m_model = PluginMM.petenv.model;
}

	protected override void OnShow ()
	{
		m_selecthelpGo.GetComponent<ToggleGroup>().SetAllTogglesOff();
		updateview();
	}

    PetenvModel m_model;

    GameObject m_infoboxGO;

    GameObject m_selecthelpGo;

    /// <summary>
    /// Rows in displayed order; the quality helpers pass these same objects to SelectItemByData, so
    /// it must be the list the rows were built from.
    /// </summary>
    List<PetenvSelectInfo> m_itemdatalist;
    /// <summary>
    /// Props (function_type 72) sort after every other item; otherwise the order is ascending
    /// quality, then score (0 when ch_info is null), then ch_equipid. For example, quality 3
    /// against quality 5 returns -2, so the quality 3 item comes first.
    /// </summary>
    int sortitem(PetenvSelectInfo a, PetenvSelectInfo b)
    {
        bool isincprop = a.base_info.function_type == 72;
        bool isincpropb = b.base_info.function_type == 72;

        // The inner if belongs to the outer one, so when both items are props neither early return
        // fires and quality decides the order.
        if(isincprop)
        if(isincpropb == false) return 1;

        if(isincpropb)
            if(isincprop == false) return -1;


        if(a.base_info.quality != b.base_info.quality)
        return a.base_info.quality - b.base_info.quality;

        int apoint = a.ch_info != null ? a.ch_info.pet_evo.score : 0;
        int bpoint = b.ch_info != null ? b.ch_info.pet_evo.score : 0;

        if (apoint != bpoint) return apoint - bpoint; 

        if (a.ch_equipid != b.ch_equipid)
            return a.ch_equipid - b.ch_equipid;

        return 0;
    }

	private void updateview()
	{
        // Leaves the rows untouched while the panel is hidden.
        if (Visible == false) return;

        // Clears the rows and refetches, so every call replaces m_itemdatalist completely.
        m_itemlist.RemoveAllItems(false);
		m_itemdatalist = m_model.control.GetAllEquip(0,0,false,true);
        m_itemdatalist.Sort(sortitem);

		for(int i = 0; i < m_itemdatalist.Count; i++)
		{
            var sinfo = m_itemdatalist[i];

            var itemGO = m_itemlist.AddItem();
            // Binds the data object to the row; GetData, GetSelectedDataList and SelectItemByData
            // all work with this same instance.
            mygui_ext.SetData(itemGO, sinfo);

            var eGO = mygui_ext.FindChild(itemGO, "pet_box", false, true);
            equip_ext.SetEquipBoxNoTips(eGO, sinfo.base_info.id, sinfo.num, 0, 2, true);
            if (sinfo.ch_info != null)
            {
                PetenvUtils.SetStartLevel(eGO, sinfo.ch_info.pet_evo.star);
                PetenvUtils.SetScoreLevel(eGO, sinfo.ch_info.pet_evo.score);
            }
            equip_ext.SetEquipTitle(mygui_ext.FindChild(itemGO, "title", false, true), sinfo.base_info);

            // For non-prop rows the chip yield comes from the first DB.PetEvoUpstarList entry
            // whose quality and star match the item. It is cached in sinfo.updateinfo, and
            // updateTotal reads it back from there.
            if (sinfo.base_info.function_type != 72)
            {
                mygui_ext.SetText(mygui_ext.FindChild(itemGO, "rect/text", false, true), Lang.GetString("#2", sinfo.ch_info.fight_capacity, sinfo.ch_info.pet_evo.score));

                sinfo.updateinfo = DB.PetEvoUpstarList.Find((x) =>
                {
                    if (x.quality == sinfo.base_info.quality && x.star == sinfo.ch_info.pet_evo.star) return true;
                    return false;
                });

                if (sinfo.updateinfo != null)
                {
                    mygui_ext.SetText(mygui_ext.FindChild(itemGO, "num", false, true), Lang.GetString("#1", sinfo.updateinfo.chips_num));
                }
                else
                {
                    // With no matching entry, updateinfo stays null and the num text is not set
                    // for this row.
                    Log.LogError("units:{0},{1},{2},{3},{4}", sinfo.base_info.quality, sinfo.ch_info.pet_evo.star, sinfo.base_info.id,
                        sinfo.base_info.function_type, sinfo.base_info.package_type);
                }
            }
            else
			{
                mygui_ext.SetText(mygui_ext.FindChild(itemGO, "rect/text", false, true), sinfo.base_info.intro);
                // A prop row's yield is its per-card value times the stack count; 5 per card with
                // 3 cards shows 15.
                mygui_ext.SetText(mygui_ext.FindChild(itemGO, "num", false, true), Lang.GetString("#1", sinfo.base_info.function_value1 * sinfo.num));
			}
		}

		updateTotal();
		
	}

	private void updateTotal()
	{
		// Sums the yield of every selected row. A prop stack of 3 cards worth 5 each plus one pet
		// whose entry gives 20 chips totals 35.
		var datas = m_itemlist.GetSelectedDataList();
		int chips_count = 0;
        for (int i = 0 ; i < datas.Count; i++)
        {
            PetenvSelectInfo info = datas[i] as PetenvSelectInfo;
            bool isincprop = info.base_info.function_type == 72;
            if (isincprop)
            {
                chips_count += info.base_info.function_value1 * info.num;
            }
            else
            {
                chips_count += info.updateinfo.chips_num;
            }
        }

        mygui_ext.SetText(FindChild("split_show/btn_chip_split/total/num", false, true), Lang.GetString("#276",chips_count));
	}
    /// <summary>
    /// The select_help toggle's name is split on "_" to get its quality. Turning a toggle off only
    /// deselects rows of that quality. Turning it on also switches on the lower-quality toggles and
    /// then selects rows for every toggle that is on.
    /// </summary>
    protected override void OnChange(string id)
    {
         if (id == "check_box")
         {
             updateTotal();
             return;
         }
         if (id == "select_help")
         {
             var go = _cur_event_data.item.gameObject;
             if (go.GetComponent<Toggle>().isOn == false)
             {
                 int qualiy = StringUtils2.SplitInt(go.name, "_");
                 clearQuality(qualiy);
                 updateTotal();
             }
             else
             {
                 int qualiy = StringUtils2.SplitInt(go.name, "_");
                 selectQuality(qualiy);
                 selectQualityItem();
                 updateTotal();
             }
             return;
         }
        
    }

    /// <summary>
    /// Sets isOn for every toggle whose parsed quality is below the given one. For quality 4, the
    /// toggles for qualities 1 to 3 are switched on and the toggle for 4 itself is left as it is.
    /// </summary>
    void selectQuality(int qualiy)
    {
        for (int i = 0; i < m_selecthelpGo.transform.childCount; i++)
        {
            var child = m_selecthelpGo.transform.GetChild(i);
            if (StringUtils2.SplitInt(child.gameObject.name, "_") >= qualiy)
            {
                continue;
            }
            child.GetComponent<Toggle>().isOn = true;
        }
    }

    /// <summary>
    /// Only adds to the selection: rows whose quality matches an active toggle are selected, and
    /// nothing is deselected here.
    /// </summary>
    void selectQualityItem()
    {
        for (int i = 0; i < m_selecthelpGo.transform.childCount; i++)
        {
            var child = m_selecthelpGo.transform.GetChild(i);
          int qualiy = StringUtils2.SplitInt(child.gameObject.name, "_");
          if (child.GetComponent<Toggle>().isOn == false) continue;

          for (int j = 0; j < m_itemdatalist.Count; j++)
          {
              PetenvSelectInfo item = m_itemdatalist[j];
              if (item.base_info.quality== qualiy)
              {
                  m_itemlist.SelectItemByData(item, true,false);
              }
          }

        }
    }

    /// <summary>
    /// Deselects exact matches only, so rows of lower qualities whose toggles are still on stay
    /// selected.
    /// </summary>
    void clearQuality(int qualitynum)
    {
        for (int i = 0; i < m_itemdatalist.Count; i++)
        {
            PetenvSelectInfo item = m_itemdatalist[i];
            if (item.base_info.quality == qualitynum)
            {
                m_itemlist.SelectItemByData(item, false,false);
            }
        }
    }

    /// <summary>
    /// Runs before a row's check box changes. Unchecking (isOn is currently true) is always
    /// allowed. Checking an item of quality 7 or above, or a prop, is cancelled and a yes/no prompt
    /// is shown; Yes sets the box and recomputes the total. The quality test comes first, so a prop
    /// of quality 7 or above gets the #153 prompt.
    /// </summary>
    protected override void OnPreChange(string id)
    {
        if (id == "check_box")
        {
            var item = mygui_ext.GetData(_cur_event_data.item.gameObject) as PetenvSelectInfo;
            UnityEngine.UI.Toggle toggleGo = _cur_event_data.item.gameObject.GetComponent<Toggle>();
            if (toggleGo.isOn)
            {
                _cur_event_data.canceled = false;
                return;
            }
            if (item.base_info.quality >= 7)
            {
                _cur_event_data.canceled = true;

                CommonMessagePanel.ShowYesNo("", Lang.GetString("#153"), () =>
                {
                    toggleGo.isOn = true;
                    updateTotal();
                }, null);

                return;
            }
            if (item.base_info.function_type == 72)
            {
                _cur_event_data.canceled = true;
                CommonMessagePanel.ShowYesNo("", Lang.GetString("#234"), () =>
                {
                    toggleGo.isOn = true;
                    updateTotal();
                },null);

                return;
            }
            
            _cur_event_data.canceled = false;
            return;
        }
    }

    /// <summary>
    /// Splits the selection into pet instance ids and a prop table that maps base item id to count.
    /// Two selected rows with the same base id leave only the later count in the table. With
    /// nothing selected, a tip is shown and no request is sent.
    /// </summary>
    protected override void OnClick(string id)
    {
                if (id == "btn_chip_split")
                {
                    var datas = m_itemlist.GetSelectedDataList();
                    List<int> idlist = new List<int>();
                    Hashtable cardlist = new Hashtable();
                    bool isempty = true;
                    for (int i = 0; i < datas.Count; i++)
                    {
                        PetenvSelectInfo item = datas[i] as PetenvSelectInfo;
                        if (item.base_info.function_type != 72)
                        {
                            idlist.Add(item.ch_info.id);
                        }
                        else
                        {
                            cardlist[item.base_info.id] = item.num;
                        }
                        isempty = false;
                    }
                    if (isempty)
                    {
                        BaseMM.notice.ShowTip(Lang.GetString("#164"),false);
                        return;
                    }
                    PluginMM.petenv.model.SendCardSplit(idlist,cardlist);
                    return;
                }

	}
}
