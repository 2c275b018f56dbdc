/*
 * Drives a star-array panel that redraws itself from the shared star model and reacts to that
 * model's upgrade responses. The handler is subscribed in OnInit and removed in OnTerm. Showing
 * the panel or getting a response with an unchanged position redraws it at once. A changed
 * position first runs a coroutine that plays an opening effect on the newly reached star and waits
 * before redrawing. Clicking a star box asks the model for an upgrade when the star count covers
 * the cost, and shows a tip otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;
using mygui2;
using entity;
//////////////////////////////////////////////////////////////////////////////   
public class StarLogic : UILogic{
    GameObject m_starboxGo;
    StarBase m_curstarbase;
    StarDetail m_curStarDetail;
    //星阵选中特效
    SimpleEffect m_selectEffect;
    //星阵打开特效
    SimpleEffect m_openEffect;
    //初始化
    protected override void OnInit() {
        m_starboxGo = FindChild("bg/starBox", false, true);
        // Paired with the removal in OnTerm, so the model stops calling back into this panel once
        // it is terminated.
        PluginMM.star.model.OnStarUpResp += onResp;
    }
    protected override void OnTerm() {
        PluginMM.star.model.OnStarUpResp -= onResp;
    }
    //显示
    protected override void OnShow() {
        updateview();
    }
    //响应
    void onResp(int lastpos, int curpos) {
        // Equal positions mean no new star was opened, so a plain redraw is enough and the opening
        // animation is skipped.
        if (lastpos == curpos) {
            updateview();
        } else {
            StartTask("openStarTask", openStarTask(lastpos, curpos));
        }
    }
    //星阵开启任务
    IEnumerator openStarTask(int lastpos, int curpos) {
        // Registers a redraw as the task's leave callback, on top of the redraw at the end of the
        // coroutine.
        Task.SetLeave(() => {
            updateview();
        });
        StarDetail starDetail = DB.StarDetailMap[curpos];
        // The new star is found in two steps: its box by star_id, then the item inside that box by
        // order_by.
        GameObject boxGo = mygui_ext.FindChild(m_starboxGo, StarBox.PathPrefix + starDetail.star_id, false, true);
        GameObject go = mygui_ext.FindChild(boxGo, StarBox.PathItem + starDetail.order_by, false, true);
        // Both effects are stopped so that only the opening effect plays on the new star.
        if (m_selectEffect != null) {
            m_selectEffect.StopNow();
        }
        if (m_openEffect != null) {
            m_openEffect.StopNow();
        }
        //播放打开特效
        m_openEffect = PlayEffect(SimpleDef.PointStarEffect, go, Vector2.zero, 2, -5);
        yield return 1000;
        updateview();
    }
    //设置星阵标志
    void setFlag(GameObject go, bool show) {
        // The two marker children are always set opposite to each other: PathPoi marks a lit star
        // and PathPer an unlit one.
        mygui_ext.FindChild(go, StarBox.PathPer, false, true).SetActive(!show);
        mygui_ext.FindChild(go, StarBox.PathPoi, false, true).SetActive(show);
    }
    //更新视图
    void updateview() {
        //显示星阵信息界面
        if (Visible) {
            StarModel model = PluginMM.star.model;
            FindChild("lbl_starnum", false, true).SetTextByArgs(model.cur_starnum);
            //更新突破星阵信息
            m_curStarDetail = model.cur_starDetail;
            m_curstarbase = model.cur_starbase;
            //更新界面显示
            FindChild("lbl_title", false, true).SetText(m_curstarbase.title);
            FindChild("lbl_attr", false, true).SetTextByArgs(qishiUtils.GetEffectString(m_curstarbase.addi_effect, "."));
            // Every box is hidden first, so only the current base's box stays visible.
            mygui_ext.SetChildsActive(m_starboxGo, false);
            GameObject boxGo = mygui_ext.FindChild(m_starboxGo, StarBox.PathPrefix + m_curstarbase.id, false, true);
            boxGo.SetActive(true);
            // The develop button shows only once a position has been reached, that is, when
            // cur_PosID is not zero.
            FindChild("AttrDevelop/Button", false, true).SetActive(model.cur_PosID != 0);
            for (int i = 1; i <= m_curstarbase.num; i++) {
                GameObject starGo = mygui_ext.FindChild(boxGo, StarBox.PathItem + i, false, true);
                // Stars are lit only when the current detail belongs to the displayed base. For
                // example, with order_by 3 and num 5, stars 1 to 3 are lit and stars 4 and 5 are
                // not.
                bool lit = model.cur_PosID != 0 && m_curstarbase.id == m_curStarDetail.star_id;
                setFlag(starGo, lit && i <= m_curStarDetail.order_by);
            }
            //最后一个星阵
            if (model.cur_PosID == DB.StarDetailList.Count) {
                FindChild("AttrBase/effect", false, true).SetActive(false);
                if (m_selectEffect != null) {
                    m_selectEffect.StopNow();
                }
            }
            else {
                FindChild("AttrBase/effect", false, true).SetActive(true);
                GameObject selectGo = mygui_ext.FindChild(boxGo, StarBox.PathItem + DB.StarDetailList[model.cur_PosID].order_by, false, true);
                //播放选中特效
                if (m_selectEffect != null) {
                    m_selectEffect.StopNow();
                }
                m_selectEffect = PlayEffect(SimpleDef.OpenStarEffect, selectGo, Vector2.zero, 0, -5);
                // One labelled, coloured segment is appended for each effect group that is not
                // null. Groups that are null add nothing.
                StringBuilder str = new StringBuilder();
                StarDetail starDetail = DB.StarDetailList[model.cur_PosID];
                if (starDetail.ch_effect != null) {
                    str.AppendFormat("{0} <color=#00FFD8FF>{1}</color>", Lang.GetString("UI_Lcon"), qishiUtils.GetEffectString(starDetail.ch_effect, " add to "));
                }
                if (starDetail.fight_effect != null) {
                    str.AppendFormat("{0} <color=#00FFD8FF>{1}</color>", Lang.GetString("UI_fight_capacity"), qishiUtils.GetEffectString(starDetail.fight_effect, " add to "));
                }
                if (starDetail.heti_nei_effect != null) {
                    str.AppendFormat("{0} <color=#00FFD8FF>{1}</color>", Lang.GetString("UI_Earth"), qishiUtils.GetEffectString(starDetail.heti_nei_effect, " add to "));
                }
                if (starDetail.heti_wai_effect != null) {
                    str.AppendFormat("{0} <color=#00FFD8FF>{1}</color>", Lang.GetString("UI_out_of_planets"), qishiUtils.GetEffectString(starDetail.heti_wai_effect, " add to "));
                }
                FindChild("AttrDevelop/info", false, true).SetTextByArgs(3, str.ToString());
            }
        }
    }
    //单击处理
    protected override void OnClick(string id) {
        //属性添加
        if (id == "AttrDevelop/Button") {
            PluginMM.star.ShowAddProp();
        }
        //星星精华逻辑
        else if (id.StartsWith(StarBox.PathPrefix)) {
            StarModel model = PluginMM.star.model;
            // An upgrade is sent only when the owned star count reaches the amount the model says
            // is needed.
            if (model.cur_starnum >= model.GetNeedStar()) {
                PluginMM.star.model.SendUpdate();
            }
            else {
                BaseMM.notice.ShowTip(Lang.GetString("UI_xinghuobuzu1"), false, false);
            }
        }
    }
    /// <summary>
    /// Only delegates to updateview.
    /// </summary>
    void refresh() { updateview(); }
}
//////////////////////////////////////////////////////////////////////////////   
