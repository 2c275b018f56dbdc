/*
 * Shows one collection entry in a tip panel and sends activate or level-up requests for it. At
 * level 0 the panel shows the attributes activation would grant, plus the unmet condition or the
 * activate button. Above level 0 it shows current and next attributes. Unless the entry is at max
 * level, it also shows the silver and equipment cost, and it records whether every cost is
 * covered. TujianControl keeps a single tip panel and assigns its info before each show, because
 * OnShow reads that info straight away.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

public class TujianTipPanel:MyPanel2
{
    /// <summary>
    /// Must be set before the panel is shown; updateview dereferences it and its baseinfo without
    /// null checks.
    /// </summary>
    public TujianInfo info;
    /// <summary>
    /// Recomputed only when a next upgrade exists, which is also the only case where the level-up
    /// button is shown.
    /// </summary>
    private bool m_canlevelup;
    protected override void  OnInit()
    {
        
    }
    protected override void  OnShow()
    {
        updateview();
    }
    private void updateview()
    {
        if (!base.Visible) return;

        TujianUtils.UpdateTujianItem(base.FindChild("targetitem", false, true), info, false);
        mygui_ext.SetText(base.FindChild("name", false, true), info.baseinfo.title);

        GameObject attribcur = base.FindChild("attribcur", false, true);
        GameObject attribadd = base.FindChild("attribadd", false, true);
        GameObject arrowgo = base.FindChild("arrow", false, true);
        GameObject condgo = base.FindChild("condition", false, true);
        GameObject costgo = base.FindChild("costgo", false, true);
        GameObject levelupgo = base.FindChild("btn_levelup", false, true);
        GameObject activego = base.FindChild("btn_active", false, true);

        // Hide every optional widget first so nothing from the previously shown entry lingers;
        // each branch below re-enables only what it needs.
        arrowgo.SetActive(false);
        costgo.SetActive(false);
        levelupgo.SetActive(false);
        activego.SetActive(false);

        TuJianNewUpgrade up = info.nextinfo;
        // A null nextinfo means there is no further upgrade, so the max-level marker is shown.
        base.FindChild("maxlevel", false, true).SetActive(up == null);
        condgo.SetActive(true);
        mygui_ext.SetText(condgo, "");

        if (info.level == 0)
        {
            Log.LogInfo("========cond:{0},{1}", info.baseinfo.jihuo_target_id, info.baseinfo.cond_1);
            mygui_ext.SetText(attribcur, "");
            mygui_ext.SetText(attribadd, TujianUtils.GetAttribAdd(up));

            if (!info.can_active)
            {
                // sort_id 1 reads the goddess table, 2 reads the dragon table plus cond_1, and any
                // other value leaves the condition text empty. The dictionary indexers throw if
                // jihuo_target_id is absent.
                if (info.baseinfo.sort_id == 1)
                {
                    GoddessBase gb = DB.GoddessBaseMap[info.baseinfo.jihuo_target_id];
                    mygui_ext.SetText(condgo, Lang.GetString("835915", gb.goddess_nick));
                }
                else if (info.baseinfo.sort_id == 2)
                {
                    DragonBase db = DB.DragonBaseMap[info.baseinfo.jihuo_target_id];
                    mygui_ext.SetText(condgo, Lang.GetString("83601", db.nick, info.baseinfo.cond_1));
                }
            }

            activego.SetActive(info.can_active);
            return;
        }

        mygui_ext.SetText(attribcur, TujianUtils.GetAttribAdd(info.upinfo));
        mygui_ext.SetText(attribadd, up == null ? "" : TujianUtils.GetAttribAdd(up));
        arrowgo.SetActive(up != null);

        if (up == null)
        {
            return;
        }

        // Starts true and any shortfall clears it; for example, 500 silver against need_silver 800
        // sets it false.
        m_canlevelup = true;
        costgo.SetActive(true);
        List owner = mygui_ext.FindChild(costgo, "List", false, true).GetComponent<List>();
        // Clears the cost rows of the previous entry before rebuilding them.
        owner.RemoveAllItems(false);
        levelupgo.SetActive(true);

        int silver = PluginMM.role.model.role.silver;
        if (silver < up.need_silver)
        {
            m_canlevelup = false;
            mygui_ext.SetText(mygui_ext.FindChild(levelupgo, "title", false, true), string.Format(Lang.GetString("8025"), silver, up.need_silver));
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(levelupgo, "title", false, true), "银币:" + up.need_silver);
        }

        // cost_equips is a non-generic dictionary whose keys are equipment ids as strings and
        // whose values are boxed int counts.
        foreach (System.Collections.DictionaryEntry pair in up.cost_equips)
        {
            int equip_id = ConvertUtils.ToInt((string)pair.Key);
            int count2 = (int)pair.Value;
            GameObject newgo = owner.AddItem();

            equip_ext.SetEquipBoxUI(mygui_ext.FindChild(newgo, "itembox", false, true),
                equip_id,
                0, 0, 2, true, false, true, -1);

            int count1 = PluginMM.packageControl.model.GetEquipNumberByID(equip_id);
            // Owning 2 of a required 3 uses the formatted shortfall text and blocks the level-up;
            // owning 3 or more shows plain "3/3"-style text.
            if (count1 < count2)
            {
                m_canlevelup = false;
                Log.LogInfo("equip:{0}", equip_id);
                mygui_ext.SetText(mygui_ext.FindChild(newgo, "numtitle", false, true),
                    string.Format(Lang.GetString("8024"), count1, count2));
            }
            else
            {
                mygui_ext.SetText(mygui_ext.FindChild(newgo, "numtitle", false, true), count1 + "/" + count2);
            }
        }
    }
    protected override void  OnClick(string id)
    {
        if (id == "btn_active")
        {
            PluginMM.tujian.model.SendActiveTujian(info.tujian_id);
            base.Hide();
            return;
        }
        if (id != "btn_levelup")
        {
            return;
        }
        // The button can be visible while costs are unmet, so a tip is shown instead of sending
        // the request.
        if (m_canlevelup == false)
        {
            BaseMM.notice.ShowTip(Lang.GetString("836025"));
            return;
        }
        PluginMM.tujian.model.SendUpTujian(info.tujian_id);
        base.Hide();
    }
    
}


public class TujianControl : Control
{
    public TujianModel model;

    private TujianTipPanel m_tippanel;
    private JibanPanel m_jibanpanel;
    private JibanAttribPanel m_attribpanel;

    public override void  OnAppInit()
    {
        
    }

    /// <summary>
    /// The tip panel is created here rather than inside ShowPanel so that info can be assigned
    /// before it is shown.
    /// </summary>
    public void ShowTipPanel(TujianInfo info)
    {
        if (m_tippanel == null)
        {
            m_tippanel = new TujianTipPanel();
        }

        m_tippanel.info = info;
        ShowPanel(ref m_tippanel);
    }

    public void ShowJibanPanel()
    {
        ShowPanel(ref m_jibanpanel);
    }

    public void ShowJibanAttribPanel()
    {
        ShowPanel(ref m_attribpanel);
    }
}

public class TujianInfo
{
    public int tujian_id;
    public int level;
    public bool can_active;
    public TuJianNewBase baseinfo;
    public TuJianNewUpgrade upinfo;
    /// <summary>
    /// Null when the entry is already at its highest level; the tip panel relies on this to detect
    /// max level.
    /// </summary>
    public TuJianNewUpgrade nextinfo;
}

/// <summary>
/// Groups several collection entries under one level and upgrade record pair, with can_up flagging
/// whether it may be upgraded.
/// </summary>
public class JibanInfo
{
    public int jiban_id;
    public int level;
    public TuJianJiBan baseinfo;
    public TuJianJiBanUpgrade curinfo;
    public TuJianJiBanUpgrade nextinfo;
    public List<TujianInfo> tujianlist;
    public bool can_up;
}
