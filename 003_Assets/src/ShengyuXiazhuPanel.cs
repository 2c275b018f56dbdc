/*
 * Runs a betting panel where the player fills three role slots, enters a positive integer amount
 * and confirms the bet. OnShow empties all three slots, then UpdateUI shows the remaining allowed
 * stake. Each slot button opens ShengyuXuanzePanel with SetRoleInfo as its callback, and that
 * callback fills the face widget and stores the target's key in _key1, _key2 or _key3. On confirm,
 * the amount and the three keys are checked, and after a yes/no dialog they go to the model's
 * Xiazhu.
 */
using mygui2;
using PackShenYuGuess;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class ShengyuXiazhuPanel : MyPanel2
{
    /// <summary>
    /// Restricted to integer content in OnInit; its text is parsed only when "sure_xiazhu" is
    /// clicked.
    /// </summary>
    private InputField _input;
    private ShengYuModel _model;
    /// <summary>
    /// Holds the unique_key of the target in slot 1, 2 or 3; null means the slot is empty, and
    /// confirming needs all three set.
    /// </summary>
    private string _key1;
    private string _key2;
    private string _key3;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        this._model = PluginMM.sheng_yu.model;
        this._input = base.FindChild<InputField>("Panel/input", false, true);
        this._input.text = string.Empty;
        this._input.contentType = InputField.ContentType.IntegerNumber;
        base.OnInit();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        this._key1 = null;
        this._key2 = null;
        this._key3 = null;
        // Passing null clears both the nick/icon widgets and the stored key for each slot.
        this.SetRoleInfo(null, 1);
        this.SetRoleInfo(null, 2);
        this.SetRoleInfo(null, 3);
        this.UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetRoleInfo(ShenYuGuessTarget param, int pos)
    {
        GameObject root = null;
        string str = null;
        switch (pos)
        {
            case 1:
                root = base.FindChild("Panel/role_info/class0_face", false, true);
                break;

            case 2:
                root = base.FindChild("Panel/role_info/class1_face", false, true);
                break;

            case 3:
                root = base.FindChild("Panel/role_info/class2_face", false, true);
                break;
        }
        bool flag = param != null;
        if (flag)
        {
            mygui_ext.SetText(root, "nick", param.ch_nick);
            // When head_id has no value, the head path is built from id 0 with the same prof and
            // gender.
            if (param.head_id.HasValue)
            {
                mygui_ext.SetRawImage(root, "icon", PluginMM.role.model.GetHeadPath(param.head_id.Value, param.prof, param.gender));
            }
            else
            {
                mygui_ext.SetRawImage(root, "icon", PluginMM.role.model.GetHeadPath(0, param.prof, param.gender));
            }
            // A key is only recorded when a target is given, so clearing a slot stores null in the
            // matching field.
            str = param.unique_key;
        }
        else
        {
            mygui_ext.SetText(root, "nick", null);
            mygui_ext.SetRawImage(root, "icon", null);
        }
        switch (pos)
        {
            case 1:
                this._key1 = str;
                break;

            case 2:
                this._key2 = str;
                break;

            case 3:
                this._key3 = str;
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateUI()
    {
        B2C_SHENYU_GUESS_ALL_INFO caixiangInfo = this._model.CaixiangInfo;
        // The remaining stake is max_silver minus the silver of each entry in my_guess; for
        // example, 1000 with guesses of 300 and 200 leaves 500.
        long num = caixiangInfo.max_silver;
        if (caixiangInfo.my_guess != null)
        {
            using (List<ShenYuGuessMy>.Enumerator enumerator = caixiangInfo.my_guess.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ShenYuGuessMy current = enumerator.Current;
                    num -= current.silver;
                }
            }
        }
        base.SetText("Panel/input_bg/label_has", "剩余可下总赌注: " + num.ToString());
        // The NumberInput cap takes that remainder, cast to int.
        base.FindChild<NumberInput>("Panel/xiazhu_num", false, true).MaxValue = (int) num;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        if (id == "leftbutton")
        {
            // Hands over the slot number and all three current keys, with SetRoleInfo as the
            // callback.
            ShengyuXuanzePanel.ShowXuanzePanel(new Action<ShenYuGuessTarget, int>(this.SetRoleInfo), 1, this._key1, this._key2, this._key3);
            return;
        }
        if (id == "middlebutton")
        {
            ShengyuXuanzePanel.ShowXuanzePanel(new Action<ShenYuGuessTarget, int>(this.SetRoleInfo), 2, this._key1, this._key2, this._key3);
            return;
        }
        if (id == "rightbutton")
        {
            ShengyuXuanzePanel.ShowXuanzePanel(new Action<ShenYuGuessTarget, int>(this.SetRoleInfo), 3, this._key1, this._key2, this._key3);
            return;
        }
        if (id != "sure_xiazhu")
        {
            return;
        }
        int value;
        // Empty or non-numeric text fails TryParse, and zero or negative amounts are also
        // rejected.
        if (!int.TryParse(this._input.text, out value) || value <= 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString(Lang.Key_Error_PopupTip.ToString()), false, false);
            return;
        }
        if (this._key1 == null || this._key2 == null || this._key3 == null)
        {
            BaseMM.notice.ShowTip(Lang.GetString("神谕界面下注选择了角色才能进行下注。"), false, false);
            return;
        }
        // The amount is compared with the role's current silver, so betting exactly all of it
        // passes.
        if (PluginMM.role.model.role.silver >= value)
        {
            // The bet is only sent on "yes"; the lambda reads the key fields when it runs and then
            // hides the panel.
            CommonMessagePanel.ShowYesNo(string.Empty, Lang.GetString("确定用{0}铜币下注？", value), () =>
            {
                PluginMM.sheng_yu.model.Xiazhu(this._key1, this._key2, this._key3, value);
                this.Hide();
            }, null, string.Empty, 0);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString(Lang.Key_Error_PopupTip.ToString()), false, false);
        }
    }
}
