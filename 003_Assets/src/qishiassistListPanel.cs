/*
 * Lists assist entries with their required star counts. Showing the panel requests the assist
 * configuration and redraws at once. The panel redraws again whenever the model raises
 * OnGetPetTroopAssistConf. The handler is attached in OnInit and detached in OnTerm. Each redraw
 * rebuilds the rows from model.qishiList.
 */
using mygui2;
using System.Collections.Generic;
using entity;
using UnityEngine;
using UnityEngine.UI;

public class qishiassistListPanel : MyPanel2
{
    private List m_qishilist;
    protected override void OnInit()
    {
        m_qishilist = FindChild("bg1/qishilist", false, true).GetComponent<List>();
        PluginMM.qishi.model.OnGetPetTroopAssistConf += updateview;
    }
    protected override void OnTerm()
    {
        PluginMM.qishi.model.OnGetPetTroopAssistConf -= updateview;
    }
    protected override void OnShow()
    {
        PluginMM.qishi.model.GetPetTroopAssistConf();
       updateview();
    }
    private void updateview()
    {
        // The event can fire while the panel is hidden. Such redraws are skipped, since OnShow
        // redraws when the panel is next shown.
        if (!Visible)
        {
            return;
        }
        qishiModel model = PluginMM.qishi.model;
        // The redraw called from OnShow may run before the configuration arrives; the later event
        // then fills the list.
        if (model.assist_conf == null)
        {
            return;
        }
       
        // Clearing first keeps repeated events from stacking duplicate rows.
        m_qishilist.RemoveAllItems();
        int diff = PluginMM.pet.model.GetJieshuTotal();
        Log.LogInfo("是否过启示录门坎没好友开启_C61:{0}", diff);
        
        for (int i = 0; i < model.qishiList.Count; i++)
        {
            int qishiid = model.qishiList[i].qishiid;
            entity.PetTroopBase troopconf = model.GetTroopInfo(qishiid);
            bool llock = PluginMM.other_role.model.isQishiAssistOpen(qishiid, PluginMM.role.model.role.gcid);
            int needstar = model.GetQishiAssistneedStar(qishiid);
            Log.LogInfo("是否过启示录门坎_C65:{0}:{1}:{2}", needstar,troopconf.title,qishiid);
            // A needstar of 999 or more keeps the entry off the list.
            if (needstar < 999)
            {
                GameObject qishiItem = m_qishilist.AddItem();
                mygui_ext.SetText(mygui_ext.FindChild(qishiItem, "lock", false, true), needstar.ToString());
                mygui_ext.SetText(mygui_ext.FindChild(qishiItem, "title", false, true), Lang.GetString("log_function_model_ID1_value31", troopconf.title));
                // Rows where assist is open for the current role's gcid turn green; the others
                // turn gray.
                if (!llock)
                {
                    mygui_ext.SetChildsTextColor(qishiItem, TextStyleUtils.GetColor(TextStyleId.gray1));
                }else
                {
                    mygui_ext.SetChildsTextColor(qishiItem, TextStyleUtils.GetColor(TextStyleId.green1));
                }
            }

        }
    }
   
    protected override void OnClick(string id)
    {

    }
}
