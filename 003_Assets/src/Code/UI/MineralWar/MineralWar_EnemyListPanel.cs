/*
 * Shows the player's mineral war enemy list and lets them act on each entry. Showing the panel
 * asks the server for the list and draws the model's cached enemy_list. The model's OnEenemyUpdate
 * event redraws the panel while it is initialised. Each row's two buttons carry the enemy record,
 * which OnClick reads back to confirm a removal or to jump to the enemy's city.
 */
using entity;
using mineral_war;
using mygui2;
using System;
using UnityEngine;

public class MIneralWarEnemyListPanel : mygui2.MyPanel2
{
    private UnityEngine.UI.List m_enmeyListGo;
    private GameObject m_emptyGo;
    protected override void OnInit()
    {

        m_enmeyListGo = FindChild("MineralWarEnemyListPanel_Bg/enemyList").GetComponent<UnityEngine.UI.List>();
        m_emptyGo = FindChild("MineralWarEnemyListPanel_Bg/Text_NoEnemy", false);
        // Unsubscribed in OnTerm, so the handler does not outlive the panel.
        PluginMM.minera_war.model.OnEenemyUpdate += updateview;
        
    }

    protected override void OnTerm()
    {
        PluginMM.minera_war.model.OnEenemyUpdate -= updateview;
    }

    protected override void OnShow()
    {
        // The redraw right after the request shows the cached list, and the update event redraws
        // again when new data arrives.
        PluginMM.minera_war.model.SendGetEnemy();
        updateview();

    }

    private void updateview()
    {
        // Updates that arrive while the panel is hidden are skipped; OnShow redraws on the next
        // display.
        if (!Visible)
        {
            return;
        }

        var enmeyListData = PluginMM.minera_war.model.enemy_list;
        m_enmeyListGo.RemoveAllItems(false);
        bool hidepanel = true;
        if (enmeyListData != null)
        {
            // Ends true only for a non-null, non-empty list; a null list or a Count of 0 leaves it
            // false, which shows the empty text instead.
            hidepanel = !(enmeyListData.Count == 0);
        }
        else
        {
            hidepanel =  false;
        }

        if (hidepanel)
        {
            m_emptyGo.SetActive(false);
            for (int i = 0; i < enmeyListData.Count; i++)
            {
                var enmeyData = enmeyListData[i];
                var listitem = m_enmeyListGo.AddItem();
                mygui_ext.SetText(mygui_ext.FindChild(listitem, "Text_city",false, true), enmeyData.nick);
                mygui_ext.SetText(mygui_ext.FindChild(listitem, "Text_tribe",false,true), enmeyData.gang_title);
                // Odd rows (i = 1, 3, ...) show the extra bottom image, which gives alternating
                // stripes.
                mygui_ext.FindChild(listitem, "Image_bottom",false,true).SetActive(i % 2 == 1);
                mygui_ext.SetText(mygui_ext.FindChild(listitem, "Label_available/num",false,true), enmeyData.fight_capacity.ToString());
                GameObject go = mygui_ext.FindChild(listitem, "Btn_go",false,true);
                var clickBtn = mygui_ext.FindChild(listitem, "Btn_lookover",false,true);
                mygui_ext.SetData(clickBtn, enmeyData);
                mygui_ext.SetData(go, enmeyData);
                // A mineral_id of 0 gets the localized notice and no go button, so OnClick never
                // looks up a mineral id of 0.
                if (enmeyData.mineral_id == 0)
                {
                    mygui_ext.SetText(mygui_ext.FindChild(listitem, "Text_NoEnemy",false, true),Lang.GetString("MineralWar_715"));
                    go.SetActive(false);
                    continue;
                }

                go.SetActive(true);
                mygui_ext.SetText(mygui_ext.FindChild(listitem, "Text_NoEnemy",false, true), "");
            }
        }
        else
        {
            m_emptyGo.SetActive(true);
        }

    }

    protected override void OnClick(string id)
    {
        var enemyinfo = mygui_ext.GetData(_cur_sender) as PackMineralWar.enemy;
        if (id == "Btn_lookover")
        {
            Action action = () =>
            {
                PluginMM.minera_war.model.SendOperateEnemy(enemyinfo.id, true);
            };
            // The request runs only if the player confirms; the true flag goes with the removal
            // prompt.
            CommonMessagePanel.ShowYesNo("", Lang.GetString("MineralWar_Enemy_Remove_Query"), action, null);
            return;
        }
        if (id == "Btn_go")
        {
            var minerainfo = DB.MineralWarMineralMap[enemyinfo.mineral_id];
            Log.LogInfo("#mineral/enemy# go id={0},cid={1},pagenum={2}", enemyinfo.mineral_id, minerainfo.city_id, enemyinfo.page_num);
            // The current city view is hidden before the enemy's city opens at the stored page,
            // and then this panel closes.
            PluginMM.minera_war.hidecity();
            PluginMM.minera_war.ShowCity(minerainfo.city_id, enemyinfo.page_num, enemyinfo.mineral_id, enemyinfo.id, MineralWarCityPanel.ENEMY_LOCATION);
            base.Hide();
        }
    }



}
