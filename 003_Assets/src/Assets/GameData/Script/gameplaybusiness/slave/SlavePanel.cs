/*
 * Drives a screen with two layouts chosen by slave_type in the slave model. When slave_type is 2,
 * it shows the master room and m_masterbox. Any other value shows the slave room and m_slavebox.
 * OnShow requests the info, and the response reaches updateview, which picks and loads the room
 * scene and fills the counters, countdowns and red-dot flags. Clicks either send requests or open
 * other views. Each server response event plays an effect coroutine and then calls updateview
 * again. Between refreshes, OnUpdate adds experience locally, and OnTerm undoes the event
 * subscriptions and room creation done in OnInit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using resource;
using obj;
using UnityEngine.UI;
using entity;
using UnityEngine.EventSystems;



public class SlavePanel : MyPanel2
{
    GuiSceneRoom m_slaveRoom;
    GuiSceneRoom m_masterRoom;
    SlaveSwitch m_slaveHelper;
    MoneyBarLogic m_moneybar;
    GameObject m_slavebox;
    GameObject m_masterbox;
    LabelTimer m_beatTimer;
    LabelTimer m_protectTimer;
    LabelTimer m_freecdTimer;
    LabelTimer m_makeupTimer;
    GameObject m_headtextGo;
    GameObject m_getexpBtn;
    GameObject m_roleGo;
    GameObject m_beatEffectGo;
    GameObject m_slaveLostEffectGo;
    GameObject m_masterLostEffectGo;

    GetpetAniconfig m_aniconfig;

    /// <summary>
    /// Mirrors slave_type from the last updateview. OnSecneLoadComplete and PlayChangeTypeEffect
    /// branch on it, comparing against 2 in the same way updateview does.
    /// </summary>
    int m_roletype = 2;
    /// <summary>
    /// Snapshot of the model's Slaveinfo taken in updateview. OnUpdate changes slave_exp on this
    /// object between server refreshes.
    /// </summary>
    CharacterSlave slaveinfo;
    /// <summary>
    /// Snapshot of the model's couters. The remaining-times figures are computed by subtracting its
    /// fields from fixed totals of 5 and 3.
    /// </summary>
    SlaveCounters couter;
    /// <summary>
    /// Refreshed only in the non-2 branch of updateview, so in the master layout it keeps whatever
    /// list was last read.
    /// </summary>
    List<SlaveMySlave> slavelist;
    /// <summary>
    /// Master appearance object, created on the first master scene load and then only updated
    /// through SetData.
    /// </summary>
    ObjAppear m_masterapper;
    /// <summary>
    /// Time.time of the last accrual or refresh; OnUpdate measures its 60 second interval from
    /// this.
    /// </summary>
    float m_lasttime;
    /// <summary>
    /// Stays false from OnShow until updateview runs, so OnUpdate never reads slaveinfo before a
    /// response has filled it.
    /// </summary>
    bool canupdateFlag;
    /// <summary>
    /// Effect played over the accept button. updateSlaveView creates it only while the field is
    /// null.
    /// </summary>
    SimpleEffect getSlaveEffect;
    /// <summary>
    /// Set while PlayChangeTypeEffect is animating, so OnGetSlaveInfoResp does not redraw the view
    /// mid-sequence.
    /// </summary>
    bool m_isChangeTypeFlag;
    int fightPlayTime;

    /// <summary>
    /// Runs the same scene leave action as one of the OnClick ids, then returns false to the base
    /// panel.
    /// </summary>
    public override bool OnPressBack()
    {
        PluginMM.scene.CurrentBehavior.OnClickLeave();
        return false;
    }

    /// <summary>
    /// Subscribes to seven slave model events; OnTerm removes exactly the same seven handlers, so
    /// any new subscription here needs a matching removal there.
    /// </summary>
    protected override void OnInit()
    {
        PluginMM.slave.model.OnGetSlaveInfo += OnGetSlaveInfoResp;
        PluginMM.slave.model.OnBeatResp += OnBeatSlaveResp;
        PluginMM.slave.model.OnTaoHaoResp += OnTaohaoMasterResp;
        PluginMM.slave.model.OnTypeChangeResp += OnChangeTypeResp;
        PluginMM.slave.model.OnAgainstResp += OnAgainstMasterResp;
        PluginMM.slave.model.onGetHelpResp += OnHelpResp;
        PluginMM.slave.model.onGetSlaveResp += OnGetSlaveResp;
        m_moneybar = new MoneyBarLogic(this);
        m_moneybar.MoneyMask = MoneyMask.Silver | MoneyMask.Gold;
        m_masterapper = null;

        // Both rooms render into the same FadeRawImage. updateview enables only one of them at a
        // time, which is what decides the picture shown.
        m_masterRoom = CustomRoom.CreateRoom<GuiSceneRoom>(stringAssets.stringbase.JND5YUToFfgGylhryzb);
        m_masterRoom.SetImage(FindChild(stringAssets.stringbase.wxHgqw3eBNA0B32o9sr, false, true).GetComponent<FadeRawImage>());
        // Both rooms report loading to the same handler, which uses m_roletype rather than the
        // sender to decide what to set up.
        m_masterRoom.OnRoomLoadEvent += OnSecneLoadComplete;

        m_slaveRoom = CustomRoom.CreateRoom<GuiSceneRoom>(stringAssets.stringbase.G4zBJHkFEMrB6I09kCS);
        m_slaveRoom.SetImage(FindChild(stringAssets.stringbase.wxHgqw3eBNA0B32o9sr, false, true).GetComponent<FadeRawImage>());
        m_slaveRoom.OnRoomLoadEvent += OnSecneLoadComplete;

        m_masterbox = FindChild(stringAssets.stringbase.b62WUjSPeEEFhAmJBw4, false, true);
        m_slavebox = FindChild(stringAssets.stringbase.XNHBDOekFUA5EJ50OBk, false, true);

        m_protectTimer = GameObjectUtils.GetOrCreateComponent<LabelTimer>(FindChild(stringAssets.stringbase.PTuSsECszjmejXPS1VR, false, true));
        m_protectTimer.replaceText = Lang.GetString(stringAssets.stringbase.JQ1mDQe5RoMcWz2BcWe);
        // Unlike the protect and free-cd timers, this timer gets no replaceText.
        m_beatTimer = GameObjectUtils.GetOrCreateComponent<LabelTimer>(FindChild(stringAssets.stringbase.FRD8hw7f3HyTvysVIm1, false, true));

        m_headtextGo = FindChild(stringAssets.stringbase.BuSkrE1D8EWK8006fre, false, true);
        // Hidden here and again at the start of each updateview; updateUpTimer shows it only when
        // the slave layout has at least one slave.
        m_headtextGo.SetActive(false);

        m_freecdTimer = GameObjectUtils.GetOrCreateComponent<LabelTimer>(mygui_ext.FindChild(m_masterbox, stringAssets.stringbase.T6qh2DYeRE2FMGshKHU, false, true));
        m_freecdTimer.replaceText = Lang.GetString(stringAssets.stringbase.hDNr80VPPAvGrnfjgia);
        m_makeupTimer = GameObjectUtils.GetOrCreateComponent<LabelTimer>(mygui_ext.FindChild(m_masterbox, stringAssets.stringbase.fKdMI1Z0mngexLFP4gv, false, true));

        m_aniconfig = GameObjectUtils.GetOrCreateComponent<GetpetAniconfig>(this.gameObject);

        m_getexpBtn = mygui_ext.FindChild(m_slavebox, stringAssets.stringbase.NQ2cOCHUJk676X4VpKz, false, true);
    }

    /// <summary>
    /// Accrues slave experience on the client between server refreshes, outside the master layout.
    /// For example, with two slaves of level 3 and 5, slave_exp grows by 8 every 60 seconds, and no
    /// request is sent.
    /// </summary>
    protected override void OnUpdate()
    {
        if (!canupdateFlag)
            return;

        if (slaveinfo.slave_type == 2)
            return;

        // Gate of 60 seconds measured from m_lasttime, which updateview also resets.
        if (Time.time - m_lasttime < 60f)
            return;

        int nExp = 0;
        if (slavelist != null)
        {
            for (int i = 0; i < slavelist.Count; i++)
            {
                nExp += slavelist[i].level;
            }
        }

        // With no slaves, or a total level of 0, the label and button are left untouched.
        if (nExp > 0)
        {
            slaveinfo.slave_exp += nExp;
            updateExp();
        }
        // Reset even when nothing was added, so the next check is again 60 seconds later.
        m_lasttime = Time.time;
    }
    protected override void OnShow()
    {
        // Stops accrual until the requested info arrives and updateview sets the flag again.
        canupdateFlag = false;
        PluginMM.slave.model.SendGetSlaveInfo();
    }

    protected override void OnHide()
    {
    }

    /// <summary>
    /// Unsubscribes before destroying the rooms; the null checks let a second call pass without
    /// touching destroyed rooms.
    /// </summary>
    protected override void OnTerm()
    {
        PluginMM.slave.model.OnGetSlaveInfo -= OnGetSlaveInfoResp;
        PluginMM.slave.model.OnBeatResp -= OnBeatSlaveResp;
        PluginMM.slave.model.OnTaoHaoResp -= OnTaohaoMasterResp;
        PluginMM.slave.model.OnTypeChangeResp -= OnChangeTypeResp;
        PluginMM.slave.model.OnAgainstResp -= OnAgainstMasterResp;
        PluginMM.slave.model.onGetHelpResp -= OnHelpResp;
        PluginMM.slave.model.onGetSlaveResp -= OnGetSlaveResp;
        if (m_slaveRoom != null)
        {
            m_slaveRoom.Destroy();
            m_slaveRoom = null;
        }
        if (m_masterRoom != null)
        {
            m_masterRoom.Destroy();
            m_masterRoom = null;
        }
    }


    public override void OnCollectDepends(ResPack pack)
    {
        pack.AddItems(new string[] { stringAssets.stringbase.j4x63XEQ40yU10N9F3U });
        pack.AddItems(new string[] { stringAssets.stringbase.j4x63XEQ40yU10N9F3Um });
        pack.AddItems(new string[] { stringAssets.stringbase.zhuzhanxiangguan_avatar });
        pack.AddItems(new string[] { stringAssets.stringbase.cominvite4 });
    }

    void OnGetSlaveInfoResp()
    {
        Log.LogInfo("XXXXXXXXXXXXXXXXXXXXXXXXXXXX");
        // While the change-type animation runs, this refresh is dropped; PlayChangeTypeEffect
        // calls updateview itself when it finishes.
        if (!m_isChangeTypeFlag)
            updateview();
    }


    void updateview()
    {
        Log.LogInfo("updateview");
        // When hidden, nothing is read and canupdateFlag keeps its previous value.
        if (!Visible)
            return;

        canupdateFlag = true;
        m_lasttime = Time.time;
        slaveinfo = PluginMM.slave.model.Slaveinfo;
        couter = PluginMM.slave.model.couters;
        // Must be set before the scene branch below, because OnSecneLoadComplete reads m_roletype,
        // whether it is called directly or later from the room load event.
        m_roletype = slaveinfo.slave_type;
        m_headtextGo.SetActive(false);
        if (m_roletype != 2)
        {
            m_slaveRoom.enabled = true;
            m_masterRoom.enabled = false;
            // A missing scene camera is taken as the scene not being loaded yet. LoadScene later
            // raises OnRoomLoadEvent, while an already loaded scene is set up at once by a direct
            // call.
            if (m_slaveRoom.GetSceneCamera() == null)
            {
                Log.LogInfo("aaaaaaaaaaaaaa");
                m_slaveRoom.LoadScene(stringAssets.stringbase.kjMYvHk48wrFeY3914T);
            }
            else
                OnSecneLoadComplete();
            slavelist = PluginMM.slave.model.SlaveList;
            m_slavebox.SetActive(true);
            m_masterbox.SetActive(false);
            updateSlaveView();
        }
        else
        {
            m_masterRoom.enabled = true;
            m_slaveRoom.enabled = false;
            if (m_masterRoom.GetSceneCamera() == null)
            {
                Log.LogInfo("bbbbbbbbbbbb");
                m_masterRoom.LoadScene(stringAssets.stringbase.xhItu9WpoE59ptD4duW);
            }
            else
                OnSecneLoadComplete();
            m_slavebox.SetActive(false);
            m_masterbox.SetActive(true);
            updateMasterView();
        }
    }

    /// <summary>
    /// The slaveinfo parameter hides the field of the same name, so only this slave's nick, level
    /// and expire are used here.
    /// </summary>
    void updateUpTimer(GameObject textbox, SlaveMySlave slaveinfo)
    {
        textbox.SetActive(true);
        mygui_ext.SetText(mygui_ext.FindChild(textbox, stringAssets.stringbase.Gt1j8E7vY213PBnebE, false, true), slaveinfo.nick + stringAssets.stringbase.fhWtm7hG5E3HwUyfsj9 + slaveinfo.level);
        // Seconds left = expire in seconds minus server time in ms divided by 1000. For example,
        // expire 1000 at server time 940500 ms gives 1000 - 940 = 60.
        long lasttime = slaveinfo.expire - TimeUtils.GetServerTimeMs() / 1000;
        LabelTimer m_moretime = GameObjectUtils.GetOrCreateComponent<LabelTimer>(mygui_ext.FindChild(textbox, stringAssets.stringbase.pbqazTpcc4DAduEgE8, false, true));
        Log.LogInfo(stringAssets.stringbase.THdcaxb3nUKJXVCrWSS + lasttime);
        m_moretime.countDownTime = lasttime;

    }

    void updateSlaveView()
    {
        // Remaining accepts out of 5; for example, accept_time 2 leaves 3. The label is only
        // filled while this is not 0.
        int freetimes = 5 - couter.accept_time;
        if (freetimes != 0)
        {
            mygui_ext.SetTextByArgs(mygui_ext.FindChild(m_slavebox, stringAssets.stringbase.kb0iOa69hUuWzHswbR, false, true), freetimes.ToString());
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(m_slavebox, stringAssets.stringbase.nFV54uVcw0VLLfrFESF, false, true), "");
        }

        // The accept effect is stopped once no free accepts remain or a slave is already held. It
        // is only created when neither holds and no effect exists yet.
        if (freetimes <= 0 || slavelist.Count != 0)
        {
            if (getSlaveEffect != null)
                getSlaveEffect.StopNow();
        }
        else if (getSlaveEffect == null)
        {
            getSlaveEffect = PlayEffect(stringAssets.stringbase.zhuzhanxiangguan_yaoqianshu, mygui_ext.FindChild(m_slavebox, stringAssets.stringbase.kb0iOa69hUuWzHswbR, false, true)
            , Vector2.zero, 0, -5
            );
        }

        // Remaining uses of the button that sends SendBeatSlave, out of 3. At 0 its label is
        // hidden instead of filled.
        int nTimes = 3 - couter.bianchi_time;
        if (nTimes != 0)
        {
            mygui_ext.SetTextByArgs(mygui_ext.FindChild(m_slavebox, stringAssets.stringbase.hCutFdpF13VqQ0EahJo, false, true), nTimes.ToString());
        }
        else
        {
            mygui_ext.FindChild(m_slavebox, stringAssets.stringbase.hCutFdpF13VqQ0EahJo, false, true).SetActive(false);
        }

        // Only the first slave in the list is shown in the head text.
        if (slavelist.Count > 0)
        {
            updateUpTimer(m_headtextGo, slavelist[0]);
        }

        mygui_ext.SetTextByArgs(mygui_ext.FindChild(m_slavebox, "text_slave_exp_value", false, true), slaveinfo.slave_exp);

        // Protection countdown in seconds; the timer object is shown only while the value is
        // positive.
        long lasttime = slaveinfo.safe_expire - TimeUtils.GetServerTimeMs() / 1000;
        m_protectTimer.countDownTime = lasttime;
        Log.LogInfo(stringAssets.stringbase.AahmnLK8rYIDA2yJCy, lasttime, slaveinfo.safe_expire);
        m_protectTimer.gameObject.SetActive(lasttime > 0);

        // Three states: no uses left disables the button and hides the timer, a running
        // bianchi_expire cooldown disables it and shows the timer, and an expired cooldown enables
        // it. The red dot is added only in the last state and only when slave_type is 1.
        if (nTimes <= 0)
        {
            mygui2.UILogic.RemoveFlag(stringAssets.stringbase.oGYmd9WtTnQxyHh3n);
            m_beatTimer.gameObject.SetActive(false);
            mygui_ext.FindChild(m_slavebox, stringAssets.stringbase.SbgEPIsyN0qcZPBmI0l, false, true).GetComponent<Button>().interactable = false;
        }
        else
        {
            lasttime = slaveinfo.bianchi_expire - TimeUtils.GetServerTimeMs() / 1000;
            m_beatTimer.countDownTime = lasttime;
            if (lasttime > 0)
            {
                mygui_ext.FindChild(m_slavebox, stringAssets.stringbase.SbgEPIsyN0qcZPBmI0l, false, true).GetComponent<Button>().interactable = false;
                mygui2.UILogic.RemoveFlag(stringAssets.stringbase.oGYmd9WtTnQxyHh3n);
                m_beatTimer.gameObject.SetActive(true);
            }
            else
            {
                mygui_ext.FindChild(m_slavebox, stringAssets.stringbase.SbgEPIsyN0qcZPBmI0l, false, true).GetComponent<Button>().interactable = true;
                if (slaveinfo.slave_type == 1)
                {
                    mygui2.UILogic.AddFlag(stringAssets.stringbase.oGYmd9WtTnQxyHh3n, FlagType.RedDot, null, false, -17f, -26f);
                }
                else
                {
                    mygui2.UILogic.RemoveFlag(stringAssets.stringbase.oGYmd9WtTnQxyHh3n);
                }
                m_beatTimer.gameObject.SetActive(false);
            }
        }

        // The accept red dot appears only while fewer than 5 accepts were used and the list is
        // empty.
        if (couter.accept_time >= 5 || slavelist.Count >= 1)
        {
            mygui2.UILogic.RemoveFlag(stringAssets.stringbase.slaveAcceptFlag);
        }
        else
        {
            mygui2.UILogic.AddFlag(stringAssets.stringbase.slaveAcceptFlag, FlagType.RedDot, null, false, -17f, -26f);
        }

        updateExp();


    }

    /// <summary>
    /// Also called from OnUpdate after local accrual. The experience button is interactable only
    /// while slave_exp is above 0.
    /// </summary>
    void updateExp()
    {
        mygui_ext.SetTextByArgs(mygui_ext.FindChild(m_slavebox, "text_slave_exp_value", false, true), slaveinfo.slave_exp.ToString());

        if (slaveinfo.slave_exp <= 0)
        {
            m_getexpBtn.GetComponent<Button>().interactable = false;
        }
        else
        {
            m_getexpBtn.GetComponent<Button>().interactable = true;
        }
    }


    /// <summary>
    /// Both counts are remaining uses out of 3, computed from couter in the same way as the slave
    /// layout.
    /// </summary>
    void updateMasterView()
    {
        int nTimes = 3 - couter.taohao_time;
        int helptimes = 3 - couter.cry_help_time;

        mygui_ext.SetTextByArgs(mygui_ext.FindChild(m_masterbox, stringAssets.stringbase.kKm0dAixS0flvnOMh9, false, true), helptimes.ToString());
        mygui_ext.SetTextByArgs(mygui_ext.FindChild(m_masterbox, stringAssets.stringbase.ilKfDrXJUyh16lCUnN, false, true), nTimes.ToString());
        mygui_ext.SetText(mygui_ext.FindChild(m_masterbox, stringAssets.stringbase.Gt1j8E7vY213PBnebE, false, true), slaveinfo.master_nick);
        mygui_ext.FindChild(m_masterbox, stringAssets.stringbase.jhhEmuDQShYZV69EArz, false, true).GetComponent<ArtText>().text = slaveinfo.master_fight_capacity.ToString();

        // The free-cd countdown is set whatever the taohao counts are. When it ends,
        // OnCountDownEnd requests fresh info.
        long lasttime = slaveinfo.slave_type_expire - TimeUtils.GetServerTimeMs() / 1000;
        m_freecdTimer.countDownTime = lasttime;

        // With no uses left, the button is disabled and the method returns before the
        // taohao_expire cooldown is evaluated.
        if (nTimes <= 0)
        {
            m_makeupTimer.gameObject.SetActive(false);
            mygui2.UILogic.RemoveFlag(stringAssets.stringbase.YAEZtRyauwpnNE4rH);
            mygui_ext.FindChild(m_masterbox, stringAssets.stringbase.ilKfDrXJUyh16lCUnN, false, true).GetComponent<Button>().interactable = false;
            return;
        }

        lasttime = slaveinfo.taohao_expire - TimeUtils.GetServerTimeMs() / 1000;
        m_makeupTimer.countDownTime = lasttime;
        if (lasttime > 0)
        {
            mygui_ext.FindChild(m_masterbox, stringAssets.stringbase.ilKfDrXJUyh16lCUnN, false, true).GetComponent<Button>().interactable = false;
            mygui2.UILogic.RemoveFlag(stringAssets.stringbase.YAEZtRyauwpnNE4rH);
            m_makeupTimer.gameObject.SetActive(true);
        }
        else
        {
            mygui_ext.FindChild(m_masterbox, stringAssets.stringbase.ilKfDrXJUyh16lCUnN, false, true).GetComponent<Button>().interactable = true;
            // This red dot uses a vertical offset of -17, while the slave-layout flags use -26.
            mygui2.UILogic.AddFlag(stringAssets.stringbase.YAEZtRyauwpnNE4rH, FlagType.RedDot, null, false, -17f, -17f);
            m_makeupTimer.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Dispatches on the clicked object's id; ids that match no branch are ignored.
    /// </summary>
    protected override void OnClick(string id)
    {

        if (id == stringAssets.stringbase.aLsJo8aKZ0SezA93cTr)
        {
            PluginMM.slave.ShowRecordView();
        }
        else if (id == stringAssets.stringbase.XgYw3uIdEU19q6L5uGe)
        {
            PluginMM.scene.CurrentBehavior.OnClickLeave();
        }
        else if (id == stringAssets.stringbase.kKm0dAixS0flvnOMh9)
        {
            Log.LogInfo(stringAssets.stringbase.vB2I8q2HFQF1eRMUma + PluginMM.role.model.role.gang_id);
            // A gang_id of 0 or below shows a tip instead of opening the help view.
            if (PluginMM.role.model.role.gang_id <= 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString(stringAssets.stringbase.Ce8nQdVk23Ah3UJqGri));
            }
            else
            {
                PluginMM.slave.ShowGetHelpView();
            }
        }
        else if (id == stringAssets.stringbase.nVg5s27RbkVHBHEw8SR)
        {
            PluginMM.slave.ShowAgainstView(true);
        }
        else if (id == stringAssets.stringbase.ilKfDrXJUyh16lCUnN)
        {
            // Repeats the cooldown check made in updateMasterView, so a click during the cooldown
            // shows a tip instead of sending SendMakeup.
            long lasttime = slaveinfo.taohao_expire - TimeUtils.GetServerTimeMs() / 1000;
            if (lasttime <= 0)
            {
                PluginMM.slave.model.SendMakeup();
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString(stringAssets.stringbase.XXmsUxMo6kG1SR4L8O));
            }
        }
        else if (id == stringAssets.stringbase.kb0iOa69hUuWzHswbR)
        {
            // Under 5 accepts, the view opens directly. Afterwards a yes/no dialog shows the price
            // from GetEquipPrice, and the view opens only on confirm.
            if (couter.accept_time < 5)
            {
                PluginMM.slave.ShowGetSlavePanel();
            }
            else
            {
                int equipprice = PluginMM.equipControl.model.GetEquipPrice(stringAssets.stringbase.SzDWP9Y58kO7DXP1esu, 99999);
                string content = Lang.GetString(stringAssets.stringbase.S5NHsiwENkHNUcbwDg6, equipprice);
                CommonMessagePanel.ShowYesNo(string.Empty, content, () => { PluginMM.slave.ShowGetSlavePanel(); });
            }
        }
        else if (id == stringAssets.stringbase.btnDelSlave)
        {
            // m_slaveHelper exists only after a slave-layout scene load found the role parent, so
            // this tip also appears before that load completes.
            if (m_slaveHelper == null || slavelist.Count == 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString(stringAssets.stringbase.oJxZb3zO05CsbIiFpC));
            }
            else
            {
                // The target is captured before the dialog, so the confirm callback deletes this
                // slave even if slavelist is replaced meanwhile.
                SlaveMySlave target = slavelist[0];
                string content = Lang.GetString(stringAssets.stringbase.rxsKBkEQQENAnoVOd1r, target.nick);
                CommonMessagePanel.ShowYesNo(string.Empty, content, () => { PluginMM.slave.model.SendDelSlave(target.character_id); });
            }
        }
        else if (id == stringAssets.stringbase.SbgEPIsyN0qcZPBmI0l)
        {
            if (slavelist.Count == 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString(stringAssets.stringbase.dRYJ4lUuqxGxkspWgyE));
            }
            else
            {
                // Same cooldown formula as updateSlaveView. Only the first slave in the list is
                // ever sent as the target.
                long lasttime = slaveinfo.bianchi_expire - TimeUtils.GetServerTimeMs() / 1000;
                if (lasttime <= 0)
                {
                    PluginMM.slave.model.SendBeatSlave(slavelist[0].character_id, slavelist[0].nick);
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString(stringAssets.stringbase.AkRCFXdvEEG239Tnigw));
                }
            }
        }
        else if (id == stringAssets.stringbase.NQ2cOCHUJk676X4VpKz)
        {
            PluginMM.slave.model.SendGetExpAward();
        }
    }

    /// <summary>
    /// The first id is the child name m_makeupTimer was found by, so its end re-enables the button
    /// without a request. The per-slave timer from updateUpTimer and m_freecdTimer both trigger a
    /// fresh SendGetSlaveInfo instead.
    /// </summary>
    protected override void OnCountDownEnd(string id)
    {
        if (id == stringAssets.stringbase.fKdMI1Z0mngexLFP4gv)
        {
            mygui_ext.FindChild(m_masterbox, stringAssets.stringbase.ilKfDrXJUyh16lCUnN, false, true).GetComponent<Button>().interactable = true;
            m_makeupTimer.gameObject.SetActive(false);
        }
        else if (id == stringAssets.stringbase.aCND6yroCU0nH3TP603e)
        {
            mygui_ext.FindChild(m_slavebox, stringAssets.stringbase.SbgEPIsyN0qcZPBmI0l, false, true).GetComponent<Button>().interactable = true;
            m_beatTimer.gameObject.SetActive(false);
        }
        else if (id == stringAssets.stringbase.pbqazTpcc4DAduEgE8)
        {
            PluginMM.slave.model.SendGetSlaveInfo();
        }
        else if (id == stringAssets.stringbase.T6qh2DYeRE2FMGshKHU)
        {
            PluginMM.slave.model.SendGetSlaveInfo();
        }
    }


    /// <summary>
    /// Runs either from a room load event or directly from updateview, so it may run many times for
    /// the same room. Each branch returns early if its role object is not in the scene.
    /// </summary>
    void OnSecneLoadComplete()
    {

        Log.LogInfo(stringAssets.stringbase.w2PaWUt7BUCxjmIhDa1);
        RoleAppearData roledata;
        if (m_roletype != 2)
        {
            GameObject oldrolego = mygui_ext.FindChild(m_slaveRoom.gameObject, stringAssets.stringbase.tagRoleFather, false, false);
            if (oldrolego == null)
                return;

            // The helper is attached once to the slave room object and re-pointed at the current
            // role parent, camera and room on every pass.
            m_slaveHelper = GameObjectUtils.GetOrCreateComponent<SlaveSwitch>(m_slaveRoom.gameObject);
            m_slaveHelper.RootGo = oldrolego;
            m_slaveHelper.camerago = mygui_ext.FindChild(m_slaveRoom.gameObject, stringAssets.stringbase.slaveCameraGo, false, true);
            m_slaveHelper.roleRoom = m_slaveRoom;
            // The local list hides the field and is read straight from the model, so it matches
            // what updateview stored just before.
            List<SlaveMySlave> slavelist = PluginMM.slave.model.SlaveList;
            m_roleGo = mygui_ext.FindChild(oldrolego, stringAssets.stringbase.rolebasego, false, true);
            if (slavelist.Count <= 0)
            {
                Log.LogInfo(stringAssets.stringbase.Y9EyC0lkle8S1Lsx8v);
                m_slaveHelper.cleardata();
            }
            else
            {
                // Runs for index 0 only, matching the single slave shown elsewhere on the screen.
                for (int roleindex = 0; roleindex < 1; ++roleindex)
                {
                    roledata = new RoleAppearData();
                    roledata.gender = (byte)slavelist[roleindex].gender;
                    roledata.prof = (byte)slavelist[roleindex].prof;
                    roledata.weaponid = slavelist[roleindex].wuqi_eid;
                    roledata.avatar_id = slavelist[roleindex].yifu_avatar_eid;
                    roledata.partical_expire = slavelist[roleindex].qihun_yifu;
                    roledata.weapon_expire = slavelist[roleindex].qihun_wuqi;
                    roledata.model_quality = ObjModelQuality.High;
                    m_slaveHelper.SetRoleGo(m_roleGo, roledata, m_headtextGo);
                }
                // Touch input for the slave role is taken from the same raw image both rooms
                // render into.
                m_slaveHelper.setTouchArea(FindChild(stringAssets.stringbase.wxHgqw3eBNA0B32o9sr, false, true));
            }
            m_roleGo.SetActive(true);
            // Both branches start their effect loading under the same task name.
            StartTask(stringAssets.stringbase.CJzCGAJbrEUcyyuo7TP, LoadSlaveEffectRes());
        }
        else
        {
            m_roleGo = mygui_ext.FindChild(m_masterRoom.gameObject, stringAssets.stringbase.masterRoleGo, false, false);
            if (m_roleGo == null)
                return;

            roledata = new RoleAppearData();
            roledata.gender = (byte)slaveinfo.master_gender;
            roledata.prof = (byte)slaveinfo.master_prof;
            roledata.weaponid = slaveinfo.master_wuqi_eid;
            roledata.avatar_id = slaveinfo.master_yifu_avatar_eid;
            roledata.partical_expire = slaveinfo.master_qihun_yifu;
            roledata.weapon_expire = slaveinfo.master_qihun_wuqi;
            roledata.model_quality = ObjModelQuality.High;
            // The appearance is created and initialised only once. Later loads reuse it and pass
            // the new master data through SetData.
            if (m_masterapper == null)
            {
                Log.LogInfo(stringAssets.stringbase.CTWsJbp9p0NvH06dT0p);
                m_masterapper = ObjUtils.CreateAppear(roledata);
                m_masterapper.Init(m_roleGo, true);
                m_masterapper.Notice(ObjNotice.OnSitEnter);
            }
            m_masterapper.SetData(roledata, null);

            GameObject fatherGo = mygui_ext.FindChild(m_masterRoom.gameObject, stringAssets.stringbase.masterEffectFather, false, true);
            m_roleGo.SetActive(true);
            StartTask(stringAssets.stringbase.CJzCGAJbrEUcyyuo7TP, LoadMasterEffectRes(fatherGo));
        }
    }

    /// <summary>
    /// Instantiates two prefabs under the role parent and finds each by its resource name once the
    /// call completes. Until this finishes, the effect fields stay null, which PlayBeatEffect and
    /// PlayChangeTypeEffect check for.
    /// </summary>
    IEnumerator LoadSlaveEffectRes()
    {
        Log.LogInfo(stringAssets.stringbase.kKB3KwGWZ0whgp2yacJ);
        GameObject fatherGo = mygui_ext.FindChild(m_slaveRoom.gameObject, stringAssets.stringbase.tagRoleFather, false, true);
        yield return Task.Call(SlaveUtils.initGameObject(fatherGo, stringAssets.stringbase.restore_puthuEffect, false));
        string name = resource.PrefabBundle.GetResName(stringAssets.stringbase.restore_puthuEffect);
        m_beatEffectGo = mygui_ext.FindChild(fatherGo, name, false, true);
        m_beatEffectGo.SetActive(false);
        yield return Task.Call(SlaveUtils.initGameObject(fatherGo, stringAssets.stringbase.heixian, false));
        name = resource.PrefabBundle.GetResName(stringAssets.stringbase.heixian);
        m_slaveLostEffectGo = mygui_ext.FindChild(fatherGo, name, false, true);
        m_slaveLostEffectGo.SetActive(false);
    }

    IEnumerator LoadMasterEffectRes(GameObject fatherGo)
    {
        Log.LogInfo(stringAssets.stringbase.loadMasterEffectLog);
        yield return Task.Call(SlaveUtils.initGameObject(fatherGo, stringAssets.stringbase.heixian, false));
        string name = resource.PrefabBundle.GetResName(stringAssets.stringbase.heixian);
        m_masterLostEffectGo = mygui_ext.FindChild(fatherGo, name, false, true);
        m_masterLostEffectGo.SetActive(false);
        // Moves the effect to the end of its parent's child list.
        m_masterLostEffectGo.transform.SetAsLastSibling();
    }


    public IEnumerator PlayBeatEffect(PackSlave.M2C_SLAVE_BIANCHI data, string targetname)
    {
        // If the slave effects have not loaded, the coroutine ends at once and the view is not
        // refreshed.
        if (m_beatEffectGo != null)
        {
            m_beatEffectGo.SetActive(true);
            yield return m_aniconfig.beatToView;
            SlaveBeatPanel.ShowSlaveBeatView(data, targetname);
            yield return m_aniconfig.viewtobeatclose;
            m_beatEffectGo.SetActive(false);
            updateview();
        }
    }

    void OnBeatSlaveResp(PackSlave.M2C_SLAVE_BIANCHI data, string targetname)
    {
        // Responses arriving while the panel is hidden start no animation; the next OnShow
        // refetches the info instead.
        if (Visible)
            StartTask(stringAssets.stringbase.DO9FbkxeNUc64ZBri0e, PlayBeatEffect(data, targetname));
    }

    /// <summary>
    /// Plays a full-panel effect, waits, stops it, then shows an OK dialog with the shouhun value.
    /// Unlike the other effects, it does not call updateview.
    /// </summary>
    public IEnumerator PlayTaoHaoEffect(int shouhun)
    {
        Log.LogInfo(stringAssets.stringbase.taohaoEffectLog);
        SimpleEffect tmpEffect = PlayEffect(stringAssets.stringbase.zdJUEO5bT0FiVx3T6FH, this.gameObject, new Vector2(0, 0), 5, -5);
        yield return 2000;
        tmpEffect.StopPlay();
        CommonMessagePanel.ShowOk(string.Empty, Lang.GetString(stringAssets.stringbase.UGKrOHmno0GRaPcu, shouhun), null);
    }

    void OnTaohaoMasterResp(int shouhun)
    {
        Log.LogInfo("aaaaaaaaa");

        if (Visible)
            StartTask(stringAssets.stringbase.swv23SwAk6VfI7XBH0d, PlayTaoHaoEffect(shouhun));
    }

    public IEnumerator PlayChangeTypeEffect(string tipinfo)
    {
        Log.LogInfo(stringAssets.stringbase.changeTypeRoleLog, m_roletype);
        GameObject effectGo = null;
        // The effect is chosen from m_roletype before the refresh, so it matches the layout being
        // left. If that effect is missing, the coroutine ends before the flag is set.
        if (m_roletype != 2)
        {
            if (m_slaveLostEffectGo == null)
            {
                Log.LogInfo(stringAssets.stringbase.slaveLostEffectMissLog);
                yield break;
            }
            effectGo = m_slaveLostEffectGo;
        }
        else
        {
            if (m_masterLostEffectGo == null)
            {
                Log.LogInfo(stringAssets.stringbase.masterLostEffectMissLog);
                yield break;
            }
            effectGo = m_masterLostEffectGo;
        }

        Log.LogInfo(stringAssets.stringbase.changeTypeStartLog);
        // From here until the end, OnGetSlaveInfoResp skips redraws. The flag is cleared only
        // after updateview has applied the new model info.
        m_isChangeTypeFlag = true;
        effectGo.SetActive(true);
        yield return m_aniconfig.fogToRolemiss;
        // The role is hidden between the fog stages, so the new layout appears after the fog
        // closes.
        m_roleGo.SetActive(false);
        yield return m_aniconfig.rolemisstoFogClose;
        effectGo.SetActive(false);
        yield return m_aniconfig.fogCloseToView;
        Log.LogInfo(stringAssets.stringbase.changeTypeTipLog, tipinfo);
        BaseMM.notice.ShowTip(tipinfo);
        updateview();
        m_isChangeTypeFlag = false;
    }

    void OnChangeTypeResp(string tipinfo)
    {
        Log.LogInfo(stringAssets.stringbase.changeTypeRespLog);
        if (Visible)
            StartTask(stringAssets.stringbase.K2SAKPcpZk2FJnrsBIe, PlayChangeTypeEffect(tipinfo));
    }

    /// <summary>
    /// Same effect and timing as PlayHelpEffect and PlayGetSlaveEffect; only the result panel shown
    /// between the two waits differs.
    /// </summary>
    public IEnumerator PlayAggainstEffect(PackSlave.M2C_SLAVE_RESIST data)
    {
        SimpleEffect tmpEffect = PlayEffect(stringAssets.stringbase.NafLOwC5k4MwJQ0Techa, this.gameObject, new Vector2(0, 0), 5, -5);
        yield return m_aniconfig.zhandouTOView;
        SlaveFightPanel.ShowAgainstResult(data);
        yield return m_aniconfig.ViewToZhandouClose;
        tmpEffect.StopPlay();
        updateview();
    }

    void OnAgainstMasterResp(PackSlave.M2C_SLAVE_RESIST data)
    {
        if (Visible)
            StartTask(stringAssets.stringbase.U7yGIjPY8kdVspDV11O, PlayAggainstEffect(data));
    }

    /// <summary>
    /// Shows the help result between the effect's two timed stages, then refreshes the view.
    /// </summary>
    public IEnumerator PlayHelpEffect(PackSlave.M2C_SLAVE_CRY_HELP data)
    {
        SimpleEffect tmpEffect = PlayEffect(stringAssets.stringbase.NafLOwC5k4MwJQ0Techa, this.gameObject, new Vector2(0, 0), 5, -5);
        yield return m_aniconfig.zhandouTOView;
        SlaveFightPanel.ShowQiuZhuResult(data);
        yield return m_aniconfig.ViewToZhandouClose;
        tmpEffect.StopPlay();
        updateview();
    }

    void OnHelpResp(PackSlave.M2C_SLAVE_CRY_HELP data)
    {
        if (Visible)
            StartTask(stringAssets.stringbase.xpsX2G3V0UdBLWfdAYo0, PlayHelpEffect(data));
    }

    /// <summary>
    /// Shows the fight result with the target name, then calls updateview so the counters and slave
    /// list reflect the accept.
    /// </summary>
    public IEnumerator PlayGetSlaveEffect(PackSlave.M2C_SLAVE_ACCEPT_SLAVE data, string targetname)
    {
        SimpleEffect tmpEffect = PlayEffect(stringAssets.stringbase.NafLOwC5k4MwJQ0Techa, this.gameObject, new Vector2(0, 0), 5, -5);
        yield return m_aniconfig.zhandouTOView;
        SlaveFightPanel.ShowFightResult(data, targetname);
        yield return m_aniconfig.ViewToZhandouClose;
        tmpEffect.StopPlay();
        updateview();
    }

    void OnGetSlaveResp(PackSlave.M2C_SLAVE_ACCEPT_SLAVE data, string targetname)
    {

        if (Visible)
            StartTask(stringAssets.stringbase.IO5rJ9htqEpbdMV75lu, PlayGetSlaveEffect(data, targetname));
    }
}
