/*
 * Shows the goddesses that own a horse (horse_id above zero) in a head list, displays the selected
 * one with her horse in an appearance room, and fills a side panel with the current and next
 * horse-level attributes and their item cost. OnInit subscribes to the model's HorseActive and
 * HorseUpLevel events and OnTerm removes them. updateview runs updatehead, which sets
 * m_curGodinfo, before updateGodInfo, which reads it. updateGodInfo also sets m_needmoney through
 * updatexiaohao, and OnClick later reads that value. Activation plays a staged coroutine whose
 * cleanup lives in the nested Act class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GoddessZuoqiLogic : mygui2.UILogic
{
    private GameObject m_contentGo;
    private List m_headlist;
    private GameObject m_centerGo;
    private GameObject m_rightGo;
    private GameObject m_emptyGo;

    private GuiAppearRoom m_godroom;
    private GoddessModel m_model = null;
    /// <summary>
    /// The selected goddess is kept across rebuilds so updatehead can select her again while she is
    /// still listed; updateGodInfo and OnClick read it.
    /// </summary>
    private ChGoddessInfo m_curGodinfo = null;
    /// <summary>
    /// This is the selection effect on the highlighted head item, stopped before a new one plays.
    /// </summary>
    private SimpleEffect lasteffect;
    /// <summary>
    /// The price shortfall for the current cost list, recomputed on each info refresh; OnClick asks
    /// for confirmation when it is above zero.
    /// </summary>
    private int m_needmoney;

    /// <summary>
    /// Handles HorseUpLevel and does nothing while hidden. When the effect object exists, it writes
    /// the level into lab_num and loads the image named img_shengji plus the level (level 3 gives
    /// img_shengji3), then refreshes the view.
    /// </summary>
    private void onuplevel(int level)
    {
        if (base.Visible)
        {
            SimpleEffect effectPanel = base.PlayEffect("8005", base.gameObject, Vector2.zero, 5f, -5);
            effectPanel.OnInitEffect = delegate(GameObject go)
            {
                mygui_ext.FindChild(go, "lab_num", false, true).GetComponent<Text>().text = level.ToString();
                mygui_ext.FindChild(go, "img_shengjiImg", false, true).GetComponent<RawImage>().texture = base.GetImage("img_shengji" + level);
            };
            this.updateview();
        }
    }
    /// <summary>
    /// Per-frame key check: F12 stops any running petupQualityAnim task and starts it again in
    /// debug mode for the current goddess; F11 only stops it.
    /// </summary>
    protected override void OnUpdate()
    {
        if (Input.GetKeyDown(KeyCode.F12) == true)
        {
            if (base.IsTaskRuning("petupQualityAnim"))
                base.StopTask("petupQualityAnim");
            this.StartTask("petupQualityAnim", PlayPetUpQualityEffect(m_curGodinfo, true));
        }
        else if (Input.GetKeyDown(KeyCode.F11) == true)
        {
            if (base.IsTaskRuning("petupQualityAnim"))
                base.StopTask("petupQualityAnim");
        }
    }
    /// <summary>
    /// Handles HorseActive and plays the animation for the activated goddess only while the panel
    /// is visible.
    /// </summary>
    private void onActive(ChGoddessInfo info)
    {
        if (base.Visible == false)
            return;
        this.StartTask("petupQualityAnim", PlayPetUpQualityEffect(info));
    }
    /// <summary>
    /// Runs as a named task: fades in a full-screen panel, renders the effect's camera into a
    /// screen-sized texture on that panel, shows the goddess without her horse, then with it, and
    /// fades out. Act.OnLeave, registered with Task.SetLeave, releases everything it creates.
    /// </summary>
    public IEnumerator PlayPetUpQualityEffect(ChGoddessInfo info, bool debug = false)
    {
        GoddessZuoqiLogic.Act act_panel = new GoddessZuoqiLogic.Act();
        act_panel.logic = this;
        string effectName = "set/212104/effect.assetbundle.unity3d";
        // Goddess base id 106 uses the bare name 212104 instead of the bundle path.
        if (info.baseinfo.id == 106)
            effectName = "212104";
        Log.LogInfo("资源 = {0}", effectName);
        resource.BundleManager.GetBundle<resource.PrefabBundle>(effectName, true);
        // Both appearances share the goddess id, but only app_data gets horse_id, giving the
        // before and after states.
        NvshenAppearData old_data = new NvshenAppearData();
        old_data.SetBaseId(info.goddess_id);
        NvshenAppearData app_data = new NvshenAppearData();
        app_data.SetBaseId(info.goddess_id);
        app_data.horse_id = info.horse_id;

        act_panel.old_appear = new obj.FighterAppear();
        GameObject old_go = new GameObject("old_go");
        act_panel.old_appear.Init(old_go, true);
        act_panel.old_appear.SetData(old_data, null);
        act_panel.now_appear = new obj.FighterAppear();
        GameObject now_go = new GameObject("now_go");
        act_panel.now_appear.Init(now_go, true);
        act_panel.now_appear.SetData(app_data, null);
        act_panel.hide_ui_panel = new scenario.FilmViewPanel(scenario.FilmViewType.Full, 5000);
        act_panel.hide_ui_panel.Show();
        // Waits for the 0.6 alpha tween from 0 to 1 to finish.
        yield return Task.Call(act_panel.hide_ui_panel.ChangeAlpha(0f, 1f, TweenUtils.GetTimeNow(true), 0.6f, true));

        act_panel.go_raw_image = new GameObject("go_raw_image");
        act_panel.go_raw_image.AddComponent<RawImage>();
        act_panel.raw_image = act_panel.go_raw_image.GetComponent<RawImage>();
        // This is the render target for the effect camera, with a 24-bit depth buffer; OnLeave
        // destroys it.
        act_panel.raw_image.texture = new RenderTexture(Screen.width, Screen.height, 24);
        RectTransform rect = act_panel.go_raw_image.GetComponent<RectTransform>();
        rect.anchorMin = new Vector2(0, 0);
        rect.anchorMax = new Vector2(1, 1);
        rect.offsetMin = new Vector2(20, 20);
        rect.offsetMax = new Vector2(20, 20);
        GameObjectUtils.SetParent(act_panel.go_raw_image, act_panel.hide_ui_panel.gameObject, true);
        Log.LogInfo("{0}  {1}", Screen.width, Screen.height);
        // The image stays hidden until the camera is bound to its texture.
        act_panel.go_raw_image.SetActive(false);

        Vector3 effectPos = new Vector3(0f, 1000f, 0f);
        act_panel.et = null;
        if (!debug)
            act_panel.et = BaseApp.simpleEffect.AddEffect(effectName, effectPos, 0f, 7f, null, null, null, false, false);
        else
            act_panel.et = BaseApp.simpleEffect.AddEffect(effectName, effectPos, 0f, 0f, null, null, null, false, false);
        // Registered after et is assigned, because OnLeave reads et and every other Act field.
        Task.SetLeave(act_panel.OnLeave);

        Transform parent = null;
        long startTime = TimeUtils.GetServerTimeMs();
        // Polls every 100 for the effectnode child and ends the coroutine once 5000 ms of server
        // time pass without it.
        while (parent == null)
        {
            if (TimeUtils.GetServerTimeMs() > startTime + 5000L)
                yield break;
            parent = act_panel.et.FindEffectChild("effectnode");
            if (parent == null)
                yield return 100;
        }
        // Raises camera1's depth to 200, disables its RoomConfig and redirects its output into the
        // panel texture.
        Camera camera = act_panel.et.FindEffectChild("camera1").GetComponent<Camera>();
        camera.depth = 200f;
        camera.GetComponent<RoomConfig>().enabled = false;
        camera.targetTexture = act_panel.raw_image.texture as RenderTexture;
        act_panel.go_raw_image.SetActive(true);
        GameObjectUtils.SetParent(old_go, parent.gameObject, true);
        yield return 6000;

        // Swaps in the appearance with the horse; the debug wait of 1200000 keeps it up until F11
        // stops the task.
        old_go.SetActive(false);
        GameObjectUtils.SetParent(now_go, parent.gameObject, true);
        if (!debug)
            yield return 1200;
        else
            yield return 1200000;

        yield return Task.Call(act_panel.hide_ui_panel.ChangeAlpha(1f, 0f, TweenUtils.GetTimeNow(true), 0.5f, true));
    }
    /// <summary>
    /// Caches the UI children and creates the GodZuoqi room bound to Rimg_god and img_touchArea,
    /// facing 315 degrees.
    /// </summary>
    protected override void OnInit()
    {
        m_contentGo = FindChild("content", false, true);
        m_headlist = mygui_ext.FindChild(m_contentGo, "head/scrollview", false, true).GetComponent<List>();
        m_centerGo = mygui_ext.FindChild(m_contentGo, "set", false, true);
        m_rightGo = mygui_ext.FindChild(m_contentGo, "right", false, true);
        m_emptyGo = FindChild("noselect", false, true);
        
        m_godroom = CustomRoom.CreateRoom<GuiAppearRoom>("GodZuoqi");
        m_godroom.SetImage(mygui_ext.FindChild<RawImage>(m_centerGo, "Rimg_god", false, true));
        m_godroom.ViewType = AppearViewType.All;
        m_godroom.RotateY = 315;
        m_model = PluginMM.goddess.model;
        m_curGodinfo = null;
        m_godroom.SetTouchArea(mygui_ext.FindChild(m_centerGo, "img_touchArea", false, true));
        m_godroom.SetCameraAdjust(0.28f, 0.59f, 3.6f);
        m_model.HorseActive += onActive;
        m_model.HorseUpLevel += onuplevel;
    }

    /// <summary>
    /// updateHorseredFlag runs before the rebuild because updateHeadItem reads each horse_redflag.
    /// </summary>
    protected override void OnShow()
    {
        PluginMM.goddess.model.updateHorseredFlag();
        this.updateview();
    }

    /// <summary>
    /// Names the item headicon plus the goddess id, so id 12 gives headicon12; updatehead finds the
    /// selected item by that name. The red dot keyed golden_horse plus that name follows
    /// horse_redflag.
    /// </summary>
    private void updateHeadItem(GameObject item, ChGoddessInfo godinfo)
    {
        mygui_ext.SetData(item, godinfo);
        item.name = "headicon" + godinfo.id;
        GoddessUtils.SetGodHead(item, godinfo);
        if (godinfo.horse_redflag)
            AddFlag("golden_horse." + item.name, mygui2.FlagType.RedDot, null, false, -17, -17);
        else
            RemoveFlag("golden_horse." + item.name);
    }

    /// <summary>
    /// Shows noselect instead of content when the list is empty or no goddess has a horse.
    /// Otherwise it keeps the previous goddess if she is still listed, or falls back to the first
    /// listed one. It then selects, scrolls to and toggles her item, moves the effect onto it and
    /// stores her.
    /// </summary>
    private void updatehead()
    {
        if (!base.Visible)
            return;
        m_headlist.RemoveAllItems(false);
        List<ChGoddessInfo> godlst = m_model.roleGodessList;
        if (godlst.Count == 0)
        {
            Log.LogError("goddess list is empty", new object[0]);
            m_emptyGo.SetActive(true);
            m_contentGo.SetActive(false);
            return;
        }
        bool bhashorse = false;
        bool bok = false;
        ChGoddessInfo selgod = null;
        for (int i = 0; i < godlst.Count; ++i)
        {
            if (godlst[i].horse_id <= 0)
                continue;
            bhashorse = true;
            ChGoddessInfo seginfo = godlst[i];
            // bok marks that the previous selection is still among the listed goddesses.
            if (m_curGodinfo != null && m_curGodinfo.id == seginfo.id)
                bok = true;
            if (selgod == null)
                selgod = seginfo;
            GameObject go = m_headlist.AddItem();
            updateHeadItem(go, godlst[i]);
        }
        if (bhashorse == false)
        {
            m_emptyGo.SetActive(true);
            m_contentGo.SetActive(false);
            return;
        }
        m_emptyGo.SetActive(false);
        m_contentGo.SetActive(true);
        ChGoddessInfo selgod2 = null;
        if (m_curGodinfo != null && bok)
            selgod2 = m_curGodinfo;
        else
            selgod2 = selgod;
        var entity = selgod2.baseinfo;
        m_headlist.SelectItemByData(selgod2, true, true);
        m_headlist.MoveToItem(selgod2, true, true);
        GameObject seltm = mygui_ext.FindChild(m_headlist.gameObject, "headicon" + selgod2.id, false, true);
        seltm.GetComponent<Toggle>().isOn = true;
        if (lasteffect != null)
            lasteffect.StopNow();
        lasteffect = PlayEffect("godzuoqi_fazhuang", seltm, Vector2.zero, 0, -5);
        m_curGodinfo = selgod2;
    }
    /// <summary>
    /// Removes the handlers added in OnInit and destroys the room.
    /// </summary>
    protected override void OnTerm()
    {
        m_model.HorseActive -= onActive;
        m_model.HorseUpLevel -= onuplevel;
        if (m_godroom)
        {
            m_godroom.Destroy();
            m_godroom = null;
        }
    }
    /// <summary>
    /// Lists each cost item as owned/needed and sums what missing items would cost. For example,
    /// needing 5 with 2 owned at price 10 adds 10 × (5 − 2) = 30 and shows 2/5.
    /// </summary>
    private void updatexiaohao(GameObject xiaohaoGo, System.Collections.Hashtable reward)
    {
        UnityEngine.UI.List xiaohaolst = mygui_ext.FindChild(xiaohaoGo, "liebiao", false, true).GetComponent<UnityEngine.UI.List>();
        xiaohaolst.RemoveAllItems(false);
        m_needmoney = 0;
        foreach (System.Collections.DictionaryEntry d in reward)
        {
            // Keys go through Convert.ToInt32, but values are unboxed directly, so they must be
            // stored as int.
            int id = System.Convert.ToInt32(d.Key);
            int nums = (int)d.Value;
            GameObject go = xiaohaolst.AddItem();
            equip_ext.SetEquipBoxUI(mygui_ext.FindChild(go, "boxtip", false, true), id, 0L, 0, 2, true, false, true, -1);
            int numall = PluginMM.packageControl.model.GetEquipNumberByID(id, false);
            Log.LogInfo("xiaohao key = {0}", id);
            if (nums > numall)
                m_needmoney += PluginMM.equipControl.model.GetEquipPrice(id) * (nums - numall);
            mygui_ext.SetText(mygui_ext.FindChild(go, "txt_num", false, true), numall + "/" + nums);
        }
    }
    /// <summary>
    /// Returns when nothing is selected; otherwise it shows the goddess with her horse and picks
    /// one of three panel states. Level 0 shows the activation button. When a next-level row
    /// exists, the upgrade button appears with the current and next attributes. Otherwise the
    /// max-level state hides the cost list.
    /// </summary>
    private void updateGodInfo()
    {
        if (m_curGodinfo == null)
            return;
        NvshenAppearData godappdata = new NvshenAppearData();
        godappdata.SetBaseId(m_curGodinfo.goddess_id);
        godappdata.horse_id = m_curGodinfo.horse_id;
        m_godroom.SetAppearData(godappdata);
        m_godroom.RotateY = 315;
        mygui_ext.SetText(mygui_ext.FindChild(m_centerGo, "txt_pingjizhuanhuan", false, true), GoddessUtils.GetGoddessName(m_curGodinfo));

        GameObject nowpropGo = mygui_ext.FindChild(m_rightGo, "right/nowprop", false, true);
        GameObject activeGo = mygui_ext.FindChild(m_rightGo, "huancheng", false, true);
        GameObject upgradeGo = mygui_ext.FindChild(m_rightGo, "kuaijianxiaohaoxuanze", false, true);
        GameObject modelgo = mygui_ext.FindChild(m_rightGo, "right/xidenmor/xiaohao", false, true);
        GameObject nextprop = mygui_ext.FindChild(m_rightGo, "right/xiayijishuxing", false, true);
        GameObject curnum = mygui_ext.FindChild(nowpropGo, "curnum", false, true);
        GameObject next = mygui_ext.FindChild(nowpropGo, "next", false, true);
        GameObject nextnum = mygui_ext.FindChild(nowpropGo, "nextnum", false, true);//下一级数值
        // Rows match by goddess base id and level, so at horse_level 2 the current row is level 2
        // and the next row is level 3.
        var nextextraData = DB.GoddessHorseUpgradeList.Find(x => x.goddess_base_id == m_curGodinfo.goddess_id && x.level == m_curGodinfo.horse_level + 1);//下一级
        var curextraData = DB.GoddessHorseUpgradeList.Find(x => x.goddess_base_id == m_curGodinfo.goddess_id && x.level == m_curGodinfo.horse_level);
        // nextprop is shown only when no next-level row exists.
        nextprop.SetActive(nextextraData == null);
        mygui_ext.SetText(mygui_ext.FindChild(nowpropGo, "txt_name", false, true), m_curGodinfo.horsebase.nick);

        // At level 0 the attributes shown come from the level 1 row, while the cost comes from the
        // level 0 row.
        if (m_curGodinfo.horse_level == 0)
        {
            upgradeGo.SetActive(false);
            activeGo.SetActive(true);
            mygui_ext.SetText(mygui_ext.FindChild(nowpropGo, "lvup/lv", false, true), Lang.GetString("激活专属坐骑"));
            mygui_ext.SetText(curnum, qishiUtils.GetEffectString(nextextraData.add_attr, sResourceConfig.Name_Config_Name));
            next.SetActive(false);
            mygui_ext.SetText(nextnum, "");
            modelgo.SetActive(true);
            updatexiaohao(modelgo, curextraData.cost);
        }
        else if (nextextraData != null)
        {
            modelgo.SetActive(true);
            upgradeGo.SetActive(true);
            activeGo.SetActive(false);
            updatexiaohao(modelgo, curextraData.cost);
            mygui_ext.SetText(mygui_ext.FindChild(nowpropGo, "lvup/lv", false, true), string.Format("Lv.{0}-{1}", m_curGodinfo.horse_level, m_curGodinfo.horse_level + 1));
            mygui_ext.SetText(curnum, qishiUtils.GetEffectString(curextraData.add_attr, sResourceConfig.Name_Config_Name));
            next.SetActive(true);
            mygui_ext.SetText(nextnum, qishiUtils.GetEffectString(nextextraData.add_attr, sResourceConfig.Name_Config_Name));
        }
        else
        {
            //满级
            modelgo.SetActive(false);
            upgradeGo.SetActive(false);
            activeGo.SetActive(false);
            mygui_ext.SetText(mygui_ext.FindChild(nowpropGo, "lvup/lv", false, true), Lang.GetString("已满级"));
            mygui_ext.SetText(curnum, qishiUtils.GetEffectString(curextraData.add_attr, sResourceConfig.Name_Config_Name));
            next.SetActive(false);
            mygui_ext.SetText(nextnum, "");
        }
    }
    /// <summary>
    /// For a toggle change in the head list, it reads the goddess bound to the first selected
    /// toggle, moves the effect there and refreshes only the info panel.
    /// </summary>
    protected override void OnChange(string id)
    {
        if (id == "xuanzhongjiaochengjie")
        {
            var gg = _cur_sender.GetComponent<ToggleGroup>();
            var cur = gg.GetFirstSelected();
            GameObject go = cur.gameObject;
            ChGoddessInfo curgod = mygui_ext.GetData(go) as ChGoddessInfo;
            var entity = curgod.baseinfo;
            if (lasteffect != null)
                lasteffect.StopNow();
            this.lasteffect = base.PlayEffect("godzuoqi_fazhuang", go, Vector2.zero, 0, -5);
            m_curGodinfo = curgod;
            updateGodInfo();
        }
    }
    /// <summary>
    /// updatehead must run first because it sets m_curGodinfo for updateGodInfo.
    /// </summary>
    private void updateview()
    {
        if (!base.Visible)
        {
            return;
        }
        updatehead();
        updateGodInfo();
    }
    /// <summary>
    /// Both buttons send the same request with the goddess id and current horse level. When
    /// m_needmoney is above zero, a yes/no panel shows the shortfall and sends the request only
    /// when confirmed.
    /// </summary>
    protected override void OnClick(string id)
    {
        if (id == "huancheng")
        {
            if (m_needmoney > 0)
            {
                Action cb = null;
                CommonMessagePanel.ShowYesNo("", Lang.GetString("充值钻石{0}， 是否补足？", TipsUtils.GetConsumeTips(m_needmoney, true)), cb = () =>
                {
                    PluginMM.goddess.model.SendHoseUpdate(m_curGodinfo.id, m_curGodinfo.horse_level);
                }, null, "", 0);
            }
            else
                PluginMM.goddess.model.SendHoseUpdate(m_curGodinfo.id, m_curGodinfo.horse_level);
        }
        else if (id == "kuaijianxiaohaoxuanze")
        {
            if (m_needmoney > 0)
            {
                Action cb = null;
                CommonMessagePanel.ShowYesNo("", Lang.GetString("充值钻石{0}， 是否补足？", TipsUtils.GetConsumeTips(m_needmoney, true)), cb = () =>
                {
                    PluginMM.goddess.model.SendHoseUpdate(m_curGodinfo.id, m_curGodinfo.horse_level);
                }, null, "", 0);
            }
            else
                PluginMM.goddess.model.SendHoseUpdate(m_curGodinfo.id, m_curGodinfo.horse_level);
        }
    }

    /// <summary>
    /// Holds everything one animation run creates so OnLeave can release it.
    /// </summary>
    private sealed class Act
    {
        public obj.FighterAppear old_appear;
        public obj.FighterAppear now_appear;
        public scenario.FilmViewPanel hide_ui_panel;
        public GameObject go_raw_image;
        public RawImage raw_image;
        public SimpleEffect et;
        public GoddessZuoqiLogic logic;

        /// <summary>
        /// Stops the effect if it is still running and hides the panel. It then destroys both
        /// appearances, the render texture and its image object, and refreshes the owning logic's
        /// view.
        /// </summary>
        public void OnLeave()
        {
            if (!et.IsStopped)
                et.StopNow();
            hide_ui_panel.Hide();
            old_appear.Destroy(true);
            now_appear.Destroy(true);
            UnityEngine.Object.Destroy(raw_image.texture);
            UnityEngine.Object.Destroy(go_raw_image);
            logic.updateview();
        }
    }
}
