/*
 * Drives one HUD bar for the current limited-time task. OnInit resolves the bar's child objects
 * and subscribes UpdateUI to the task model's update event, and OnTerm removes that subscription.
 * UpdateUI decides whether the bar is shown, caches the target task and calls SetTaskItemData.
 * SetTaskItemData binds the title Text to updateActTime, which builds the title with getTaskTitle
 * and switches between a state sprite and a countdown. Clicking the bar opens the task view.
 */
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using mygui2;
using PackTaskLimit;

using entity;



class LimitTaskBarLogic : UILogic
{
    GameObject m_cdgo;
    GameObject m_taskitemGo;
    Image m_cdimg;
    Text m_cdTextGO;
    GameObject m_statego;
    GameObject m_titletextGo;

    /// <summary>
    /// Base row looked up in UpdateUI from DB.TaskLimitBaseMap by m_info.task_id.
    /// </summary>
    TaskLimitBase m_baseinfo;
    /// <summary>
    /// Model's target task cached by UpdateUI; read later by updateActTime and getTaskTitle.
    /// </summary>
    PackTaskLimit.TaskLimit m_info;

    protected override void OnInit()
    {
        m_taskitemGo = FindChild("now_bar", false, true);

        m_statego = mygui_ext.FindChild(m_taskitemGo, "state", false, true);
        m_titletextGo = mygui_ext.FindChild(m_taskitemGo, "name_Text", false, true);
        m_cdgo = mygui_ext.FindChild(m_taskitemGo,"time",false,true);
        m_cdimg = mygui_ext.FindChild(m_cdgo,"cd_img", false, true).GetComponent<Image>();
        m_cdTextGO = mygui_ext.FindChild(m_cdgo,"cd_Text",false,true).GetComponent<Text>();
        m_cdgo.SetActive(false);
        // Paired with the removal in OnTerm so the handler does not stay attached after the logic
        // is torn down.
        PluginMM.limittask.model.OnTaskUpdate += UpdateUI;
    }

    protected override void OnTerm()
    {
        PluginMM.limittask.model.OnTaskUpdate -= UpdateUI;
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnClick(string id)
    {
        if (id=="now_bar")
        {
            PluginMM.limittask.ShowTask();
        }
    }

    void UpdateUI()
    {
        bool flag = Visible;
        if (!flag)
        {
            return;
        }

        var model = PluginMM.limittask.model;
        // Hidden first so that every early return below leaves the bar hidden.
        m_taskitemGo.SetActive(false);

        if (!PluginMM.func_open.IsFuncOpen((int)FuncOpenType.HUODE_YUANBAO))
        {
            return;
        }

        m_info = model.targetInfo;

        if (m_info == null)
        {
            return;
        }

        m_baseinfo = DB.TaskLimitBaseMap[m_info.task_id];
        m_taskitemGo.SetActive(true);
        SetTaskItemData(m_taskitemGo);
    }

    string updateActTime(Text text,object data)
    {
        //实现内容:更新开启任务状态，花费时间计算

        int maxtimesec;
        int timesec;

        if (!Visible)
        {
            return "";
        }

        var model = PluginMM.limittask.model;

        //获取任务的名称
        string title = getTaskTitle();

        maxtimesec = 60;

        // With no task or a non-zero status, only the "renwu_chilan" sprite and the plain title
        // are shown.
        if ((m_info == null) || (m_info.status != 0))
        {
            m_statego.SetActive(true);
            mygui_ext.SetSpriteAndActive(m_statego, "renwu_chilan");
            m_cdgo.SetActive(false);
            return title;
        }

        // Seconds remaining until end_time on the server clock; may be zero or negative once it
        // has passed.
        timesec = m_info.end_time - TimeUtils.GetServerTimeSec();

        // Example: 30 seconds left gives a fill of 30/60 = 0.5 and the text "30". With 90 left,
        // the else branch runs and the title gains a prefix with the formatted 90 seconds. At 0 or
        // below, the title is unchanged.
        if ((timesec > 0) && (timesec < maxtimesec))
        {
            m_statego.SetActive(false);
            m_cdgo.SetActive(true);
            m_cdimg.fillAmount = (float)timesec/(float)maxtimesec;
            m_cdTextGO.text = timesec.ToString();
        }
        else
        {
            m_statego.SetActive(true);
            mygui_ext.SetSpriteAndActive(m_statego, "renwu_dilan");
            m_cdgo.SetActive(false);

            if (timesec >= maxtimesec)
            {
                title = "未开启 " + TimeUtils.Format_Time_By_Seconds(timesec, false) + " 播时间" + title;
            }
        }

        return title;
    }

    string getTaskTitle()
    {
        string title="";

        // Priority order: a task with status 1 uses the base title plus a suffix. Otherwise the
        // first target with status 1 uses its detail title plus the suffix. Next comes the first
        // target with status 0, using its detail title alone. Failing all of these, the base title
        // is used.
        if (m_info.status == 1)
        {
            title = m_baseinfo.title + Lang.GetString("_taskcaimi");
            return title;
        }

        for (int i = 0; i < m_info.arr_target.Count; i++)
        {
            if (m_info.arr_target[i].status == 1)
            {
                int startid = m_info.arr_target[i].target_id;
                title = DB.TaskLimitDetailMap[startid].title + Lang.GetString("_taskcaimi");
                return title;
            }
        }

        for (int i = 0; i < m_info.arr_target.Count; i++)
        {
            if (m_info.arr_target[i].status == 0)
            {
                int startid = m_info.arr_target[i].target_id;
                title = DB.TaskLimitDetailMap[startid].title;
                return title;
            }
        }

        title = m_baseinfo.title;
        return title;
    }

    void SetTaskItemData(GameObject item)
    {
        var model = PluginMM.limittask.model;

        bool flag = false;
        int index;

        // flag ends up true when the task itself or any of its targets has status 1; it sets the
        // active state of the "hide_taskitem" child.
        if (m_info.status == 1)
        {
            flag = true;
        }
        else
        {
            for (index=0;index<m_info.arr_target.Count;index++)
            {
                if (m_info.arr_target[index].status==1)
                {
                    flag = true;
                    break;
                }
            }
        }

        mygui_ext.FindChild(item,"hide_taskitem",false,true).SetActive(flag);

        // updateActTime is passed as the text provider, with null as its data argument and 0.5 as
        // the last argument.
        mygui_ext.SetDynText(m_titletextGo.GetComponent<Text>(), updateActTime, null, 0.5f);

    }
}
