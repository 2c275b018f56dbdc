/*
 * Lets the player type a new nickname. ShowRenamePanel shows a new instance, OnInit caches the
 * input field, and OnShow clears it and sets the cost tip. The tip depends on whether the package
 * model holds item 21011403. Confirming a non-empty name passes it to the role model's ChangeNick
 * and hides the panel.
 */
using mygui2;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 改名面板
/// </summary>
public class RenamePanel : MyPanel2
{
    InputField _input;
    public static void ShowRenamePanel()
    {
        RenamePanel ct = new RenamePanel();
        ct.Show();
    }

    protected override void OnInit()
    {
        _input = FindChild<InputField>("txt_input", false, true);

        base.OnInit();
    }

    protected override void OnShow()
    {
        // Clearing here stops text from an earlier showing from coming back.
        _input.text = null;
        UpdateUI();
    }

    /**刷新界面*/

    void UpdateUI()
    {
        //获取改名卡
        int changenickcard = PluginMM.packageControl.model.GetEquipNumberByID(21011403, false);

        if (changenickcard > 0)
        {
            SetText("tip_not_vip", Lang.GetString("LANG_TIP_FOR_USARENAME7"));
        }
        else
        {
            // When none is held, the tip shows the item's price from the equipment model.
            int price = PluginMM.equipControl.model.GetEquipPrice(21011403);
            SetText("tip_not_vip", Lang.GetString("LANG_TIP_FOR_USARENAME8", price));
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_make_sure")
        {
            string input_name = _input.text;
            // Empty input only shows a tip and keeps the panel open for another try.
            if (string.IsNullOrEmpty(input_name))
            {
                BaseMM.notice.ShowTip(Lang.GetString("LANG_Champions_Game_TIP5"));
            }
            else
            {
                PluginMM.role.model.ChangeNick(input_name);
                Hide();
            }
        }
        else if (id == "btn_close" || id == "btn_no")
        {
            Hide();
        }
    }

}
