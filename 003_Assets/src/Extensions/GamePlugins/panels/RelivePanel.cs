/*
 * Drives the death screen: it shows who killed the player (or a zombie notice), a paid relive
 * button, and a countdown to automatic relive. OnShow fills the view through updateview and starts
 * the per-frame timer. Each OnUpdate then recomputes the seconds left until
 * TimeData.normal_relive_expire. When that reaches zero, AutoReliveTimeup acts once, as chosen by
 * conf.AutoRelivePlace. The paid button spends item 21010013 if any is held, otherwise 20 gold,
 * and its own LabelTimer keeps it disabled until force_relive_expire. conf is read in OnInit and
 * TimeData in OnShow, so both must be assigned before then.
 */
using UnityEngine;
using UnityEngine.UI;

public class RelivePanel : mygui2.MyPanel2
{

    /// <summary>
    /// Static, so it outlives the panel instance. OnShow clears it, and only the automatic timeout
    /// sets it true.
    /// </summary>
    public static bool is_auto_relive_by_time_out = false;

    public string KillerName;
    public uint lostMedtal = 0;

    public ReliveConf conf;

    public PackRelive.M2C_RELIVE_GET_INFO TimeData;

    UnityEngine.UI.Text m_deadInfo;
    LabelTimer m_MoneyReliveTimer;
    GameObject m_btngo;
    Text m_backTimerGo;

    /// <summary>
    /// Gates OnUpdate. It is cleared in AutoReliveTimeup, so the timeout action runs a single time
    /// per showing.
    /// </summary>
    bool m_startTimerFlag = false;

    protected override void OnUpdate()
    {
        //update autorelicetext
        if (m_startTimerFlag)
        {
            // Server time is in milliseconds and the expiry is in seconds. For example, expiry
            // 1000 and now 995500 ms give 1000 - 995 = 5 seconds left.
            long lastTime = TimeData.normal_relive_expire - TimeUtils.GetServerTimeMs() / 1000;
            if (lastTime > 0)
            {
                setRelivetext(lastTime);
            }
            else
            {
                AutoReliveTimeup();
            }

        }
    }

    void setRelivetext(long remaintime)
    {
        // Only the values 1 and 2 write the label; any other value leaves its text unchanged.
        if (conf.AutoRelivePlace == 2)
        {
            m_backTimerGo.text = Lang.GetString("relive-time-down-title", remaintime, Lang.GetString("relive-time-down-in-marred"));
        }
        else if (conf.AutoRelivePlace == 1) {
            m_backTimerGo.text = Lang.GetString("relive-time-down-title", remaintime, Lang.GetString("relive-time-down-in-birth"));
        }
    }


    void AutoReliveTimeup()
    {
        Log.LogInfo("AutoReliveTimeup__m_startTimerFlag:false");
        m_startTimerFlag = false;
        // Set before the relive request goes out, so anything reacting to it can already see that
        // it came from the timeout.
        is_auto_relive_by_time_out = true;
        if (conf.AutoRelivePlace == 1)
        {
            Log.LogInfo("time up send relive!");
            // Place 1 relives in place and leaves the panel open; place 2 leaves the current
            // behaviour and hides the panel.
            PluginMM.mainRole.model.Relive(entity.ReliveDefs.RELIVE_TYPE_ID_FOR_NORMAL);
        }
        else if (conf.AutoRelivePlace == 2)
        {
            Log.LogInfo("leav currbehaviour");
            PluginMM.scene.LeaveCurrentBehaviour();
            Hide();
        }

    }

    protected override void OnInit()
    {
        Log.LogInfo("aafdfadfReliveConf__1");
        m_deadInfo = FindChild<Text>("deadinfo-text", false, true);
        m_backTimerGo = base.FindChild("back_timer_un", false, true).GetComponent<Text>();
        Log.LogInfo("aafdfadfReliveConf__is__:{0}", conf.AutoRelivePlace);

        // Fills the label with zero seconds so it does not show its prefab text before the first
        // update.
        setRelivetext(0);

        m_btngo = FindChild("relive-btngo", false, true);

    }

    protected override void OnShow()
    {
        updateview();
        is_auto_relive_by_time_out = false;
        m_startTimerFlag = true;
    }

    void updateview()
    {
        Log.LogInfo("laoding12");
        if (lostMedtal != 0)
        {
            mygui_ext.SetTextByArgs(FindChild("relive-lost-item", false, true), lostMedtal);
        }
        else
        {
            mygui_ext.SetText(FindChild("relive-lost-item", false, true), "");
        }

        // A missing is_2_zombie value counts as not a zombie.
        bool notZombie = TimeData.is_2_zombie != null ? !TimeData.is_2_zombie.Value : true;
        if (notZombie)
        {
            if (KillerName != "")
            {
                m_deadInfo.text = Lang.GetString("relive-killed-by", KillerName);
            }
            else
            {
                m_deadInfo.text = Lang.GetString("MolyRelive-time-infoone");
            }
        }
        else
        {
            m_deadInfo.text = Lang.GetString("relive-zombie-info");
        }

        // In scene sort 19 with a positive dead_del_score, this replaces the message chosen above
        // with the variant that also shows the score loss.
        if (PluginMM.scene.model.scene_base.scene_sort_id == 19 && PluginMM.gangbattlenew.model.dead_del_score > 0)
        {
            if (KillerName != "")
            {
                m_deadInfo.text = Lang.GetString("relive-killed-by-leftcount", KillerName, PluginMM.gangbattlenew.model.dead_del_score);
            }
            else
            {
                m_deadInfo.text = Lang.GetString("leftcount", PluginMM.gangbattlenew.model.dead_del_score);
            }
        }

        // With money relive off, the button is hidden and the rest is skipped, so
        // m_MoneyReliveTimer is never set up.
        if (!conf.MoneyRelive)
        {
            m_btngo.SetActive(false);
            return;
        }

        Log.LogInfo("laoding3333");
        m_btngo.SetActive(true);
        m_MoneyReliveTimer = GameObjectUtils.GetOrCreateComponent<LabelTimer>(mygui_ext.FindChild(m_btngo, "count-down", false, true));
        m_MoneyReliveTimer.EndHide = true;
        m_MoneyReliveTimer.EndString = Lang.GetString("btnRelive_1");
        m_MoneyReliveTimer.replaceText = Lang.GetString("btnRelive_2");
        m_MoneyReliveTimer.CountDownType = LabelTimer.COUNTTYPE.S_TYPE;
        m_MoneyReliveTimer.countDownTime = 0;

        int itemId = 21010013;
        entity.EquipBase eb = DB.EquipBaseMap[itemId];
        int jinbinum = PluginMM.packageControl.model.GetEquipNumberByID(itemId, false);
        // The fee display matches the rule in OnClick. With no item it shows the gold icon and 20;
        // otherwise it shows the item's icon and x1.
        if (jinbinum <= 0)
        {
            FindChild("gold-icon", false, true).SetActive(true);
            mygui_ext.SetText(FindChild("relive-fee-info", false, true), "" + 20);
            FindChild("taskicon-rtex", false, true).SetActive(false);
        }
        else
        {
            FindChild("gold-icon", false, true).SetActive(false);
            FindChild("taskicon-rtex", false, true).SetActive(true);
            mygui_ext.SetRawImage(FindChild("taskicon-rtex", false, true), eb.pic_id.ToString());
            mygui_ext.SetText(FindChild("relive-fee-info", false, true), "x1");
        }

        long RemainTime = 0;
        // A missing force expiry leaves RemainTime at 0, so the button is usable at once.
        if (TimeData.force_relive_expire != null)
        {
            RemainTime = TimeData.force_relive_expire.Value - TimeUtils.GetServerTimeMs() / 1000;
        }
        if (RemainTime < 0)
        {
            RemainTime = 0;
        }
        Log.LogInfo("jinbinum:{0}", RemainTime);
        m_MoneyReliveTimer.countDownTime = RemainTime;

        // While time remains the button stays disabled and the fee is hidden; OnCountDownEnd
        // undoes both when the timer ends.
        if (RemainTime <= 0)
        {
            m_btngo.GetComponent<Button>().interactable = true;
            mygui_ext.SetText(mygui_ext.FindChild(m_btngo, "count-down", false, true), Lang.GetString("btnRelive_1"));
            FindChild("relive-fee-info", false, true).SetActive(true);
        }
        else
        {
            m_btngo.GetComponent<Button>().interactable = false;
            FindChild("relive-fee-info", false, true).SetActive(false);
        }

    }

    void sendrleive()
    {
        PluginMM.mainRole.model.Relive(entity.ReliveDefs.RELIVE_TYPE_ID_FOR_LOCAL);
        // The local relive is always sent first. SendUseMoney follows only when the global or
        // dynamic pk mode has been entered.
        bool relive_if = ((!PluginMM.globak_pk.IsEntered) && (!PluginMM.dynamic_pk.IsEntered));
        if (relive_if)
        {
            return;
        }
        PluginMM.relive.model.SendUseMoney();
    }

    protected override void OnClick(string id)
    {
        if (id == "relive-btngo")
        {
            // Holding the item skips the gold check. Without it, at least 20 gold is needed;
            // otherwise a tip shows and the panel stays open.
            int needitem = PluginMM.packageControl.model.GetEquipNumberByID(21010013, false);
            if (needitem <= 0)
            {
                if (PluginMM.role.model.role.gold >= 20)
                {
                    sendrleive();
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("notenoughmoneytips"), false, false);
                    return;
                }
            }
            else
            {
                sendrleive();
            }
            Hide();
        }

   }
    protected override void OnCountDownEnd(string id)
    {
        // Reacts only to the button's LabelTimer. It applies the same enabled state that
        // updateview sets when no time remains.
        if (id == "count-down") 
        {
            m_btngo.GetComponent<Button>().interactable = true;
            FindChild("relive-fee-info", false, true).SetActive(true);
            mygui_ext.SetText(mygui_ext.FindChild(m_btngo, "count-down", false, true), Lang.GetString("btnRelive_1"));

        }
    }

}
