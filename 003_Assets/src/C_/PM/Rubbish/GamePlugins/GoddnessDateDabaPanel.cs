/*
 * A timing minigame: once shown, a bar sweeps back and forth across its parent, and a click stops
 * it and rolls for success. The odds fall as the bar stops farther from center and rise with a
 * stat chosen by SortID. The result, +15 or -10, is sent to ParentPanel, and then the panel hides.
 */
using UnityEngine;
using mygui2;
using entity;
using System.Collections;

public class GoddnessDateDabaPanel : MyPanel2
{
    RectTransform _bar_trans;
    float LENGTH;
    public GoddnessDateDialogPanel ParentPanel;
    public int SortID;

    protected override void OnInit()
    {
        base.OnInit();
        
    }

    protected override void OnShow()
    {       
        _waiting_close = false;
        _to_right = true;
        GameObject bar = FindChild("Image_bar", false, true);
        _bar_trans = bar.transform as RectTransform;
        // LENGTH is half the parent's width, so the bar moves between -LENGTH and +LENGTH around
        // the center.
        LENGTH = (_bar_trans.parent as RectTransform).rect.width * 0.5f;
        Vector2 pos = _bar_trans.anchoredPosition;
        pos.x = 0f;
        _bar_trans.anchoredPosition = pos;
        StartTask("_UpdatePos", _UpdatePos());
    }

    bool _to_right;
    bool _waiting_close;

    public override bool OnPressBack()
    {
        return true;
    }

    IEnumerator _UpdatePos()
    {
        float pos_x = 0f;
        // The speed is twice LENGTH per second, so one pass from edge to edge takes one second.
        float v = LENGTH * 2f;
        while (true)
        {
            if (_to_right)
            {
                pos_x += Time.deltaTime * v;
                if (pos_x > LENGTH)
                {
                    pos_x = LENGTH;
                    _to_right = false;
                }
            }
            else
            {
                pos_x -= Time.deltaTime * v;
                if (pos_x < (LENGTH * -1))
                {
                    pos_x = LENGTH * -1;
                    _to_right = true;
                }
            }
            Vector2 pos = _bar_trans.anchoredPosition;
            pos.x = pos_x;
            _bar_trans.anchoredPosition = pos;
            yield return null;
        }
    }

    protected override void OnHide()
    {
        
    }

    protected override void OnClick(string id)
    {
        // Once the closing roll starts, _waiting_close is set, and later clicks are ignored.
        if (!_waiting_close)
        {
            StopTask("_UpdatePos");
            Vector2 pos = _bar_trans.anchoredPosition;
            float offset = pos.x;
            if (offset < 0f)
            {
                offset *= -1f;
            }
            // The ratio is 0 at the center and 1 at either edge.
            StartTask("_LasterColse", _LasterColse(offset / LENGTH));
        }
    }

    IEnumerator _LasterColse(float percent)
    {
        _waiting_close = true;
        float add_pos = 0f;
        Character role = PluginMM.role.model.role;
        // If SortID is outside 1 to 5, add_pos stays 0.
        switch (SortID)
        {
            case 1:
                add_pos = role.max_attack / 50000f;
                break;
            case 2:
                add_pos = role.defence_phy / 11000f;
                break;
            case 3:
                add_pos = role.max_hp / 850000f;
                break;
            case 4:
                add_pos = role.luck / 5000f;
                break;
            case 5:
                add_pos = PluginMM.pet.model.GetFightPet(true).fight_capacity / 40000f;
                break;
        }
        // For example, add_pos 0.1 and percent 0.5 give 0.8 * 0.5 * 100 = 40. The integer
        // Random.Range(1, 100) returns 1 to 99, so a roll of 41 or more fails. At either edge tt
        // is 0, so every roll fails.
        int tt = (int)((0.7f+add_pos)*(1f-percent) * 100);
        int v_pos = 0;
        if (UnityEngine.Random.Range(1, 100) > tt)
        {
            PlayEffect("effects/ui_daba_p_fail", FindChild("Image_bar", false, true), Vector2.zero, 5f, -5);
            v_pos = -10;
        }
        else
        {
            v_pos = 15;
            PlayEffect("effects/ui_daba_p_success", FindChild("Image_bar", false, true), Vector2.zero, 5f, -5);
        }
        yield return 1000;
        // If ParentPanel is null, no result is reported, but the panel still hides.
        if (ParentPanel != null)
        {            
            ParentPanel.DabaPercent(v_pos);
        }
        Hide();
    }

    
}
