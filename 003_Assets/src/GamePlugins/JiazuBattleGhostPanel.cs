/*
 * Shows three coloured columns (red, green, blue) of slot items driven by the family model's
 * subline data when its game type is 1. OnInit caches the model and fills each list with three
 * items; OnShow subscribes UpdateUI and a finish handler to model events and redraws at once, and
 * OnHide removes the same handlers. UpdateUI picks a layout from the data's status: 1 keeps three
 * slots per column, 2 empties every column, and 3 collapses each column to one slot, starting a
 * single delayed task that clears all columns once every count is zero.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using mygui2;
using UnityEngine;
using UI = UnityEngine.UI;
using PackFamily;

public class JiazuBattleGhostPanel : MyPanel2 {
    /// <summary>
    /// Set in OnInit and used by OnShow, OnHide and UpdateUI, so OnInit must run before the panel
    /// is shown.
    /// </summary>
    private JiaZuModel _model;

    /// <summary>
    /// Element 0, 1 and 2 of zhu_nums drive red_list, green_list and blue_list in that order.
    /// </summary>
    private UI.List red_list;
    private UI.List green_list;
    private UI.List blue_list;

    protected override void OnInit()
    {
        _model = PluginMM.jiazu.model;

        red_list = base.FindChild("panel/redBuXianList", false, true).GetComponent<UI.List>();
        green_list = base.FindChild("panel/greenBuXianList", false, true).GetComponent<UI.List>();
        blue_list = base.FindChild("panel/blueBuXianList", false, true).GetComponent<UI.List>();

        // Three items per list give status 1 its layout, because that branch reads GetItem(0) to
        // GetItem(2) without adding items.
        for (int i = 0; i < 3; i++)
        {
            red_list.AddItem();
        }
        for (int i = 0; i < 3; i++)
        {
            green_list.AddItem();
        }
        for (int i = 0; i < 3; i++)
        {
            blue_list.AddItem();
        }
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
        Log.LogInfo("显示嘉利幽灵界面");
        // OnHide removes these same method groups, so a show/hide pair adds no extra subscription;
        // the direct call draws the current data without waiting for an event.
        _model.OnReceiveFubenData += UpdateUI;

        _model.OnReceiveSublineFin += HandleOnReceiveSublineFin;
        UpdateUI();
    }

    private void HandleOnReceiveSublineFin()
    {
        Log.LogInfo("战斗结束");
    }

    protected override void OnHide()
    {
        _model.OnReceiveFubenData -= UpdateUI;

        _model.OnReceiveSublineFin -= HandleOnReceiveSublineFin;
    }

    protected override void OnClick(string id)
    {
    }


    void UpdateUI()
    {
        // Nothing changes while hidden, when subline data is missing, or when its game_type is not
        // 1.
        if (!Visible)
        {
            return;
        }
       if(_model._subline_data == null || _model._subline_data.game_type != 1)
       {
           return;
       }

       PackFamily.subline_game1 data;
       data = _model._subline_data.game1;
       GameObject obj = base.FindChild("tips",false,true);

       object[] msg = new object[] { "status =", data.status, ",zhu_nums=",data.zhu_nums.ToString() };
       Log.LogInfo(string.Concat(msg));

       if (data.status == 1)
       {
            mygui_ext.SetText(obj, Lang.GetString("jiazu_first_battle_get_transfer_desc1"));

            // A slot shows zhu_img when its index is at or past the count. With zhu_nums[0] = 2,
            // slots 0 and 1 hide it and slot 2 shows it; a count of 0 shows all three, and 3 or
            // more hides all three.
            int sz = data.zhu_nums[0];
            for (int i = 0; i < 3; i++)
            {
                GameObject f = red_list.GetItem(i);
                if (i >= sz)
                {
                    mygui_ext.FindChild(f, "zhu_img", false, true).SetActive(true);
                }
                else
                {
                    mygui_ext.FindChild(f, "zhu_img", false, true).SetActive(false);
                }
            }

            sz = data.zhu_nums[1];
            for (int i = 0; i < 3; i++)
            {
                GameObject f = green_list.GetItem(i);
                if (i >= sz)
                {
                    mygui_ext.FindChild(f, "zhu_img", false, true).SetActive(true);
                }
                else
                {
                    mygui_ext.FindChild(f, "zhu_img", false, true).SetActive(false);
                }
            }

            sz = data.zhu_nums[2];
            for (int i = 0; i < 3; i++)
            {
                GameObject f = blue_list.GetItem(i);
                if (i >= sz)
                {
                    mygui_ext.FindChild(f, "zhu_img", false, true).SetActive(true);
                }
                else
                {
                    mygui_ext.FindChild(f, "zhu_img", false, true).SetActive(false);
                }
            }
       }
       else if (data.status == 2)
       {
            mygui_ext.SetText(obj, Lang.GetString("jiazu_first_battle_get_transfer_desc2"));

            // Status 2 empties every column; the count checks skip lists that are already empty.
            if (red_list.ItemCount > 0)
            {
                red_list.RemoveAllItems();
            }
            if (green_list.ItemCount > 0)
            {
                green_list.RemoveAllItems();
            }
            if (blue_list.ItemCount > 0)
            {
                blue_list.RemoveAllItems();
            }
       }
       else if (data.status == 3)
       {
            mygui_ext.SetText(obj, Lang.GetString("jiazu_first_battle_get_transfer_desc3"));

            // A list is rebuilt only when it does not hold exactly one item, so repeated status 3
            // updates keep the existing single slot.
            if (red_list.ItemCount != 1)
            {
                red_list.RemoveAllItems();
                red_list.AddItem();
            }
            if (blue_list.ItemCount != 1)
            {
                blue_list.RemoveAllItems();
                blue_list.AddItem();
            }
            if (green_list.ItemCount != 1)
            {
                green_list.RemoveAllItems();
                green_list.AddItem();
            }

            // A positive count hides the column's zhu_img and zero shows it, so an image marks an
            // empty column.
            if (data.zhu_nums[0] > 0)
            {
                red_list.GetItem(0).FindChild("zhu_img", false, true).SetActive(false);
            }
            else
            {
                red_list.GetItem(0).FindChild("zhu_img", false, true).SetActive(true);
            }

            if (data.zhu_nums[1] > 0)
            {
                green_list.GetItem(0).FindChild("zhu_img", false, true).SetActive(false);
            }
            else
            {
                green_list.GetItem(0).FindChild("zhu_img", false, true).SetActive(true);
            }

            if (data.zhu_nums[2] > 0)
            {
                blue_list.GetItem(0).FindChild("zhu_img", false, true).SetActive(false);
            }
            else
            {
                blue_list.GetItem(0).FindChild("zhu_img", false, true).SetActive(true);
            }

            // The delayed clear starts only when all three counts are zero.
            if (data.zhu_nums[0] != 0 || data.zhu_nums[1] != 0 || data.zhu_nums[2] != 0)
            {
                return;
            }
            if (red_list.ItemCount == 0 && green_list.ItemCount == 0 && blue_list.ItemCount == 0)
            {
                return;
            }

            // The running-task check keeps a single DestroyColumn task pending when status 3
            // updates repeat.
            if(!IsTaskRuning("DestroyColumn"))
            {
                StartTask("DestroyColumn", DestroyColumnLater());
            }
       }
    }

    private IEnumerator DestroyColumnLater()
    {
        // Yields 2000 to the runner started by StartTask before all three lists are emptied.
        yield return 2000;
        red_list.RemoveAllItems();
        blue_list.RemoveAllItems();
        green_list.RemoveAllItems();

        yield return null;
    }
}
