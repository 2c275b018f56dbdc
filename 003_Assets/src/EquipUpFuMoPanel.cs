/*
 * Lists memory crystals (equip_sort_id 2105) from package list 2 that may be spent on an equipment
 * item, lets the user set a count per crystal, and shows the experience they would add. OnShow
 * rebuilds the rows through updateview, which filters and sorts the crystals and fills each row
 * with updateItem and updateItemAdd. Editing a count raises "ItemChange", and NumChange then
 * rebuilds selectItems from the row inputs and calls updateAdd to refresh the slider and labels.
 * bt_ok passes selectItems to callback, asking for confirmation first if a chosen crystal outranks
 * the target in quality. The caller must set barinfo, cur_equipid, oldSelectItems, selectItems and
 * callback before the panel is shown.
 */
using System;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class EquipFuMoUpPanel : MyPanel2
{
    /// <summary>
    /// Earlier selection used to seed each row's count, matched on equip_id by the first entry
    /// found.
    /// </summary>
    public List<EquipItem> oldSelectItems;
    public List<EquipItem> selectItems;
    public Action<List<EquipItem>> callback;
    public ChItemBar barinfo;
    private EquipBase m_curbaseinfo;
    private EquipBase m_curFumoEquipbase;
    public int cur_equipid;
    private List m_itemListGo;
    /// <summary>
    /// Fill fraction from the last updateAdd, counting existing and selected exp; close and apply
    /// warn when it reaches 1.
    /// </summary>
    private float now_exp_value;
    
    protected override void OnInit()
    {
        m_itemListGo = FindChild("top/item_list").GetComponent<List>();
    }

    protected override void OnShow()
    {
        updateview();
    }

    /// <summary>
    /// Sorts by quality, highest first: with a at quality 5 and b at 3, it returns 3 - 5 = -2, so a
    /// comes first.
    /// </summary>
    private int sortItem(ChItemPackage a, ChItemPackage b)
    {	
        EquipBase item1 = DB.EquipBaseMap[a.equip_id];
        EquipBase item2 = DB.EquipBaseMap[b.equip_id];
        return item2.quality-item1.quality;
        
    }
    private void updateview()
    {
        mygui_ext.SetText(FindChild("top/la2"),Lang.GetString("FUMO_TIP_TEXT"));
        m_itemListGo.RemoveAllItems(false);
        List<ChItemPackage> infos = PluginMM.packageControl.model.GetItemList(2);
        List<ChItemPackage> lists=new List<ChItemPackage>();
        m_curbaseinfo = DB.EquipBaseMap[barinfo.equip_id];
        
        m_curFumoEquipbase=DB.EquipBaseMap[cur_equipid];
        
        for (int i=0;i<infos.Count;i++)
        {
            EquipBase info=DB.EquipBaseMap[infos[i].equip_id];
            if(info.equip_sort_id!=2105)					//只处理记忆水晶
                continue;
            var types = HashtableUtils.GetArrayList(info.function_value2, "canselect");	//获取策划配置的可选物品sort_id列表
            // The crystal's "canselect" list must contain the sort id of barinfo's equipment.
            if(!types.Contains(m_curbaseinfo.equip_sort_id))
                continue;	//由类型判断
            // A crystal that is itself cur_equipid is kept only if it has more than one in the
            // stack, because updateItem holds one back.
            if (cur_equipid == infos[i].equip_id && infos[i].stack_num <= 1)	//当前强化的物品不能是最后一个堆叠物品
                continue;
            lists.Add(infos[i]);
        }
        
        lists.Sort(sortItem);
        
        Log.LogInfo("sortlist is {0}", StringUtils2.GetListStr(lists));
        
        m_itemListGo.UpdateItems(lists, updateItem);
        updateAdd();

    }

    private void updateAdd()
    {
        ClipSlider slider = FindChild("fumo_bg/left/la2/sliderexp").GetComponent<ClipSlider>();
        int old_exp = HashtableUtils.GetInt(m_curFumoEquipbase.function_value2, "now_exp");	//old
        
        int now_exp = 0;			//现在的exp
        for (int i = 0; i < selectItems.Count; i++)
        {
            EquipBase info_old = DB.EquipBaseMap[selectItems[i].equip_id];
            now_exp += HashtableUtils.GetInt(info_old.function_value2, "exp") * selectItems[i].stack_num;
            
        }

        int need_exp = HashtableUtils.GetInt(m_curFumoEquipbase.function_value2, "max_exp");		
        // The gain alone, without old_exp. With old 30, two selected crystals of 25 exp each and
        // max 200, the slider shows 80/200 = 40% and this gives 50/200 = 25%. Float division means
        // a max_exp of 0 gives infinity or NaN rather than an exception.
        float value = (float) now_exp / need_exp;
        slider.Value = (float) (now_exp + old_exp) / (float)need_exp;
        FindChild("right/set/la").SetText(Lang.GetString("EQUIP_FUMO_HP", Mathf.FloorToInt(slider.Value*100)));
        FindChild("fumo_bg/left/la2/la3").SetText(Lang.GetString("EQUIP_FUMO_AFTER_HP", Mathf.FloorToInt(value*100)));
        now_exp_value = slider.Value;

    }

    private void updateItem(GameObject itemgo, ChItemPackage info)
    {
        
        itemgo.SetData(info);
        EquipBase info_equip=DB.EquipBaseMap[info.equip_id];
        itemgo.FindChild("lab").SetText(info_equip.title);
        itemgo.FindChild("lab").GetComponent<Text>().color = PackageUtils.GetColorByQuality(info_equip.quality);
        mygui_ext.FindChild(itemgo,"val").SetText(info_equip.intro);
        // Find returns null when there is no earlier pick for this id, and the count then starts
        // at 0.
        EquipItem info_old = oldSelectItems.Find((x) => x.equip_id == info.equip_id);
        NumberInput input_go = itemgo.FindChild<NumberInput>("input");
        if (info.equip_id == cur_equipid)
        {
            // Shows and allows one fewer than the stack so the copy being upgraded is never
            // offered.
            equip_ext.SetEquipBoxUI(itemgo.FindChild("kuang"),info.equip_id,info.stack_num-1, 0, 2, true, false, true);
            input_go.MaxValue = info.stack_num - 1;
        }
        else
        {
            equip_ext.SetEquipBoxUI(itemgo.FindChild("kuang"),info.equip_id,info.stack_num, 0, 2, true, false, true);
            input_go.MaxValue = info.stack_num;
        }
        Log.LogInfo("oldselect{0}",StringUtils2.GetListStr(oldSelectItems));
        Log.LogInfo("oldselect values={0},id={1},max={2}", info_old,info.equip_id, input_go.MaxValue);
        input_go.MinValue = 0;
        if (info_old != null)
        {
            Log.LogInfo("oldselect value is {0}", info_old.stack_num);
            // An old count above the new MaxValue is assigned as is; any clamping is left to
            // NumberInput.
            input_go.Value = info_old.stack_num;
        }
        else
        {
            input_go.Value = 0;
        }
        Log.LogInfo("input.value{0}", input_go.Value);
        updateItemAdd(itemgo,input_go,info_equip);
        
    }

    private void updateItemAdd(GameObject itemgo,NumberInput input_go,EquipBase baseinfo )
    {
        int all_num = HashtableUtils.GetInt(m_curFumoEquipbase.function_value2, "max_exp");
        int now_num =HashtableUtils.GetInt(baseinfo.function_value2, "exp");
        // Gain per single crystal, not multiplied by the chosen count: exp 25 against max 200
        // shows 12%.
        float value = (float) now_num / (float)all_num;
        itemgo.FindChild("fumo/la1").SetText("熔炼后提升"+ Mathf.FloorToInt(value*100)+"%经验");
    }
    private void NumChange()
    {
        // Rebuilt from scratch on each change, so rows set back to 0 drop out of the selection.
        selectItems.Clear();				//筛选出数量>0的物品
        int i = 0;
        while (i < m_itemListGo.ItemCount)
        {
            GameObject item = m_itemListGo.GetItem(i);
            NumberInput input_go = item.gameObject.FindChild<NumberInput>("input");
            ChItemPackage iteminfofumo = mygui_ext.GetData(item.gameObject) as ChItemPackage;
            int num = input_go.Value;
            if (num > 0)
            {
                EquipItem equipItem=new EquipItem();
                // Reads the same input as num, so stack_num equals num.
                equipItem.stack_num = mygui_ext.FindChild(item.gameObject, "input").GetComponent<NumberInput>().Value;
                equipItem.equip_id = iteminfofumo.equip_id;
                selectItems.Add(equipItem);
            }

            // Refreshes every row's label, including rows with a count of 0.
            updateItemAdd(item, input_go, DB.EquipBaseMap[iteminfofumo.equip_id]);
            i++;

        }
        updateAdd();

    }
    
    protected override void OnChange(string id)
    {
        if (id == "ItemChange")
        {
            NumChange();
            
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "bt_close")
        {
            Log.LogInfo("fumo panel close");
            // Tests the fraction from the previous refresh, before NumChange recomputes it below.
            if (now_exp_value >= 1)
            {
                CommonMessagePanel.ShowOk("",Lang.GetString("EQUIP_FUMO_MUCH"),() => { });
            }
            NumChange();
        }
        else if (id == "bt_ok")
        {
            bool flag = false;
            NumChange();
            int i = 0;
            while (i < selectItems.Count)
            {
                int equip_id = selectItems[i].equip_id;
                EquipBase baseinfo = DB.EquipBaseMap[equip_id];
                // The first selected crystal whose quality is above the target's triggers the
                // confirmation.
                if (baseinfo.quality > m_curFumoEquipbase.quality)
                {
                    flag = true;
                    break;
                }
                i++;
                
             }
            if (flag)
            {
                // callback and Hide run only if the user confirms; the return keeps them from also
                // running right away.
                CommonMessagePanel.ShowYesNo("",Lang.GetString("FUMO_TIP_YUAN"),()=>
                {
                    callback(selectItems);
                    Hide();
                });
                return;
            }
            callback(selectItems);
            Hide();

        }
       
        else if (id=="bt_apply")
        {
            Log.LogInfo("bt_apply");
            if (now_exp_value >= 1)
            {
                CommonMessagePanel.ShowOk("",Lang.GetString("EQUIP_FUMO_MUCH"),() => { });
            }
            NumChange();
	    }
	}

}
