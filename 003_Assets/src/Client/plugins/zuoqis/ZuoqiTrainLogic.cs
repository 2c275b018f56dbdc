/*
 * Drives a mount training panel with three training tracks. Each track has a level that feeds
 * red-dot flags, the highlighted toggle and a right-hand detail area. OnInit builds a 3D model
 * room and a background scene room, then subscribes updateview to two model events; OnTerm undoes
 * both. updateview reads the model's xunhua_info, refreshes the name, 3D model and per-button
 * flags, picks the selected track, then hands off to updateRightview. That method shows one of
 * four states: fully capped, upgrade to the next evolve stage, train the selected track, or
 * selected track capped. OnClick sends train or upgrade requests, and the model events bring the
 * refresh back through updateview.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;
public partial class ZuoqiTrainLogic : UILogic
{
    GameObject m_trainboxGo;
    ToggleGroup m_selectGroup;
    GuiAppearRoom m_horseRoom;
    GuiSceneRoom m_uiRoom;
    GameObject m_contentGO;
    HorseBase m_horsebaseinfo;
    ChHorse m_horseData;
    /// <summary>
    /// One-based track index (1 to 3) matching the "train_btn" suffixes; 0 means nothing chosen
    /// yet, so updateview picks one.
    /// </summary>
    int m_selectsortid;
    /// <summary>
    /// Set by updateview: true only when every track has reached xunhua_max_lev, which switches the
    /// right side to the upgrade view.
    /// </summary>
    bool m_canUpdateFlag = false;
    /// <summary>
    /// True when getNextLevelId finds no next evolve stage for the current mount.
    /// </summary>
    bool m_fulllevelFlag = false;
    PackHorse.ChHorseXunhua m_xunhua_info;
    HorseBase m_horsebase;
    protected override void OnInit ()
    {
        // Builds the training tables before any view code reads horseXunhuaDic or the train effect
        // hashes.
        PluginMM.zuoqi.model.initTrainTable ();
        m_contentGO = FindChild ("@Container", false, true);
        m_trainboxGo = mygui_ext.FindChild (m_contentGO, "@Container.trainBox", false, true);
        m_selectGroup = mygui_ext.FindChild (m_contentGO, "@Container.BtnGroup2", false, true).GetComponent<ToggleGroup> ();
        //------------------- 3D ROOM --------------------------//
        m_horseRoom = CustomRoom.CreateRoom<GuiAppearRoom> (ResPath.HorseRoom);
        m_horseRoom.SetImage (FindChild<RawImage> ("@Container/RawImage3D", false, true));
        m_horseRoom.SetTouchArea (FindChild ("@Window", false, true));
        m_horseRoom.ViewType = AppearViewType.All;
        m_horseRoom.RotateY = 90;
        m_horseRoom.SetCameraAdjust (1.97f, 2.97f, 6.23f);
        //------------------- 3D UI  --------------------------//
        m_uiRoom = CustomRoom.CreateRoom<GuiSceneRoom> (ResPath.BgUIRoom);
        m_uiRoom.SetImage (mygui_ext.FindChild (gameObject, "RawImage/@RawImage", false, true).GetComponent<RawImage> ());
        string szScene = resource.PrefabBundle.GetResName ("ShengChengBG3.unity3d");
        m_uiRoom.LoadScene (szScene);
        // Both events re-run the full refresh; OnTerm must remove these same handlers, and
        // updateview ignores them while hidden.
        PluginMM.zuoqi.model.OnTrainResp += updateview;
        PluginMM.zuoqi.model.HorseDataUpdataEvent += updateview;
    }

    protected override void OnTerm ()
    {
        PluginMM.zuoqi.model.OnTrainResp -= updateview;
        PluginMM.zuoqi.model.HorseDataUpdataEvent -= updateview;
        if (m_uiRoom != null) {
            m_uiRoom.Destroy ();
            m_uiRoom = null;
        }
        if (m_horseRoom != null) {
            m_horseRoom.Destroy ();
            m_horseRoom = null;
        }
        // Clearing the selection lets the next show pick the first uncapped track again.
        m_selectsortid = 0;
    }



    public override void OnCollectDepends (ResPack pack)
    {
        // Same scene name that OnInit loads, so the bundle is collected before the panel opens.
        string sceneName = resource.PrefabBundle.GetResName ("ShengChengBG3.unity3d");
        pack.AddItems (sceneName);
    }

    protected override void OnShow ()
    {
        updateview ();

    }
    private void updateview ()
    {
        if (!Visible)
            return;
        ZuoqiModel model = PluginMM.zuoqi.model;
        m_xunhua_info = model.xunhua_info;
        // With no mount id the panel shows only the placeholder property area and hides the
        // container.
        if (m_xunhua_info == null || m_xunhua_info.id == 0)
        {
            Log.LogError ("updateview showHorse id==null");
            FindChild ("@Container.scrollView/LeftProperty", false, true).SetActive (true);
            FindChild ("@Container", false, true).SetActive (false);
            return;
        }
        FindChild ("@Container.scrollView/LeftProperty", false, true).SetActive (false);
        FindChild ("@Container", false, true).SetActive (true);
        //--------------------------------------------------------------------------------
        m_horsebase = DB.HorseBaseMap [m_xunhua_info.id];

        mygui_ext.SetText (mygui_ext.FindChild (m_contentGO, "@Container.HorseNameText", false, true), m_horsebase.nick);
        //------------3D角色
        HorseAppearData data = new HorseAppearData ();
        data.SetBaseId (m_horsebase.id);
        m_horseRoom.SetAppearData (data);
        m_horseRoom.RotateY = 90;

        int needSilver = model.train_needsilver;
        bool silverEnough = PluginMM.role.model.role.silver >= needSilver;
        bool horseHave = model.isHorsehave (m_xunhua_info.id);
        // A button gets a red dot only if its track is below the cap, at least one of its training
        // items is in the bag, silver covers train_needsilver and the mount is owned.
        for (int i = 0; i < 3; i++)
        {
            string btnName = "train_btn" + (i + 1);
            GameObject btnGo = mygui_ext.FindChild (m_selectGroup.gameObject, btnName, false, true);
            int level = m_xunhua_info.levels [i];
            mygui_ext.SetTextByArgs (mygui_ext.FindChild (btnGo, "LevelText", false, true), new object[] { m_xunhua_info.levels [i] });
            int equipId = GetEquipTrainid (i + 1);
            bool noFlag = level >= m_horsebase.xunhua_max_lev
                || PluginMM.packageControl.model.GetEquipNumberByID (equipId, false) <= 0
                || !silverEnough
                || !horseHave;
            if (noFlag)
                UILogic.RemoveFlag ("train_flag_" + btnName);
            else
                UILogic.AddFlag ("train_flag_" + btnName, FlagType.RedDot, null, false, -8, -19);
        }

        m_canUpdateFlag = true;
        // Finds the first uncapped track. Example: levels [5,3,2] with cap 5 and no selection
        // gives m_selectsortid 2 and m_canUpdateFlag false. An existing selection is kept even if
        // that track is capped. If all tracks are capped, the flag stays true.
        for (int i = 0; i < 3; i++)
        {
            if (m_xunhua_info.levels [i] >= m_horsebase.xunhua_max_lev)
                continue;
            if (m_selectsortid == 0)
                m_selectsortid = i + 1;
            m_canUpdateFlag = false;
            break;
        }
        // With every track capped and no selection, track 1 is shown by default.
        if (m_selectsortid == 0)
            m_selectsortid = 1;

        m_selectGroup.SelectItemById ("train_btn" + m_selectsortid);

        updateRightview ();
    }

    private void updateRightview ()
    {
        if (!Visible)
            return;
        // Converts the one-based selection into an index into levels.
        int nLevel = m_xunhua_info.levels [m_selectsortid - 1];
        ZuoqiModel model = PluginMM.zuoqi.model;
        GameObject propertyGo = mygui_ext.FindChild (m_contentGO, "@Container.PropertyGroup", false, true);
        // The label key is "LID_3" plus the track number, e.g. "LID_31" for track 1.
        mygui_ext.SetText (mygui_ext.FindChild (m_contentGO, "@Container.HorseXHText1", false, true), Lang.GetString ("LID_3" + m_selectsortid));
        Log.LogInfo ("updateRightview sort:{0} id:{1} level:{2}", m_selectsortid - 1, m_xunhua_info.id, nLevel);
        HorseBase nextHorserBase = PluginMM.zuoqi.model.getNextLevelId (m_horsebase.evolve_lay_id);
        m_fulllevelFlag = nextHorserBase == null;
        GameObject updateGo = mygui_ext.FindChild (m_contentGO, "@Container.updateBox", false, true);
        GameObject boxGo = mygui_ext.FindChild (m_contentGO, "@Container.trainBox", false, true);
        GameObject scrollGo;
        // Nothing left to do: all tracks are capped and there is no next stage, so every box is
        // hidden and only the text remains.
        if (m_fulllevelFlag && m_canUpdateFlag)
        {
            mygui_ext.SetText (mygui_ext.FindChild (m_contentGO, "trainText", false, true), Lang.GetString ("已达到最高驯化等级"));
            boxGo.SetActive (false);
            updateGo.SetActive (false);
            mygui_ext.FindChild (m_contentGO, "@Container.scrollView", false, true).SetActive (false);
            propertyGo.SetActive (false);
            return;
        }
        // Three zero levels. The upgrade branch uses them to price the next stage's effects
        // untrained; the training branch overwrites them.
        List<byte> xunhua_list = new List<byte> ();
        xunhua_list.Add (0);
        xunhua_list.Add (0);
        xunhua_list.Add (0);
        string curTitle = "当前属性:";
        string nextTitle = "下级属性：";
        Hashtable curEffectHash = PluginMM.zuoqi.model.getCurTrainHash ();
        string strCurEffect = "";
        if (curEffectHash != null)
        {
            strCurEffect = EquipUtils.FormatEffectStr_Color (curEffectHash, null, curTitle, nextTitle, true, true);
            strCurEffect = strCurEffect.TrimEnd ('\n');
        }
        mygui_ext.SetText (FindChild ("trainText", false, true), "");
        propertyGo.SetActive (true);
        // An empty or missing current effect string falls back to a localized placeholder.
        mygui_ext.SetText (mygui_ext.FindChild (propertyGo, "lastpro", false, true), string.IsNullOrEmpty (strCurEffect) ? Lang.GetString ("无") : strCurEffect);

        Hashtable nextEffect;
        string strNextEffect;
        // Upgrade branch: every track is capped, and the earlier return guarantees nextHorserBase
        // is not null here.
        if (m_canUpdateFlag)
        {
            mygui_ext.SetText (mygui_ext.FindChild (m_contentGO, "@Container.HorseXHText1", false, true), m_horsebase.nick);
            boxGo.SetActive (false);
            updateGo.SetActive (true);
            mygui_ext.FindChild (m_contentGO, "@Container.scrollView", false, true).SetActive (false);
            // Effects of the next stage at zero training are formatted against the current effects
            // for comparison.
            nextEffect = PluginMM.zuoqi.model.getTrainEffectHash (nextHorserBase.id, xunhua_list);
            strNextEffect = EquipUtils.FormatEffectStr_Color (nextEffect, curEffectHash, curTitle, nextTitle, true, true);
            mygui_ext.SetText (mygui_ext.FindChild (propertyGo, "NewprotextBg/NewProperty", false, true), strNextEffect);
            mygui_ext.FindChild (propertyGo, "NewproBgGroup", false, true).SetActive (true);
            int updatePrice = PluginMM.equipControl.model.GetEquipPrice ("603" + m_xunhua_info.id, 99999);
            // The upgrade red dot needs gold strictly above the price; equal gold clears it.
            if (PluginMM.role.model.role.gold <= updatePrice)
            {
                UILogic.RemoveFlag (TipData.FLAG_ID);
            }
            else
            {
                UILogic.AddFlag (TipData.FLAG_ID, FlagType.RedDot, null, false, -8, -19);
            }
            mygui_ext.SetText (mygui_ext.FindChild (updateGo, "costText", false, true), Lang.GetString ("消耗：{0}", new object[] { TipsUtils.GetConsumeTipsicon (updatePrice, true) }));
        }
        else if (nLevel < m_horsebase.xunhua_max_lev)
        {
            // Training branch: the selected track can still rise by one level.
            boxGo.SetActive (true);
            scrollGo = mygui_ext.FindChild (m_contentGO, "@Container.scrollView", false, true);
            scrollGo.SetActive (false);
            updateGo.SetActive (false);
            for (int r = 0; r < 3; r++)
            {
                // Copies the live levels, then raises only the selected track. Example: levels
                // [2,4,1] with track 2 selected becomes [2,5,1], giving the preview of the next
                // effects.
                xunhua_list [r] = model.xunhua_info.levels [r];
            }
            xunhua_list [m_selectsortid - 1] = (byte)(nLevel + 1);
            nextEffect = PluginMM.zuoqi.model.getTrainEffectHash (m_xunhua_info.id, xunhua_list);
            strNextEffect = EquipUtils.FormatEffectStr_Color (nextEffect, curEffectHash, curTitle, nextTitle, true, true);
            mygui_ext.SetText (mygui_ext.FindChild (propertyGo, "NewprotextBg/NewProperty", false, true), strNextEffect);
            mygui_ext.FindChild (propertyGo, "NewproBgGroup", false, true).SetActive (true);

            int equipId = GetEquipTrainid (m_selectsortid);
            int haveNum = PluginMM.packageControl.model.GetEquipNumberByID (equipId, false);
            equip_ext.SetEquipBoxUI (mygui_ext.FindChild (boxGo, "GetGood", false, true), equipId, 0, 0, 2, true, false, true, -1);
            GameObject numGo = mygui_ext.FindChild (boxGo, "GetGroodNumText1", false, true);
            mygui_ext.SetText (numGo, Lang.GetString ("拥有：{0}", new object[] { haveNum }));
            // A red count signals none of the track's training item is owned.
            numGo.GetComponent<Text> ().color = haveNum > 0 ? Color.white : Color.red;
            mygui_ext.SetText (mygui_ext.FindChild (boxGo, "needText/needText1", false, true), Lang.GetString ("金币：{0}", new object[] { "x" + model.train_needsilver }));

            int curExp = m_xunhua_info.exps [m_selectsortid - 1];
            // Lookup order is track index, then mount id, then target level, so the exp needed is
            // that of level nLevel+1.
            HorseXunhuaBase xunhuaBase = model.horseXunhuaDic [m_selectsortid - 1] [m_xunhua_info.id] [nLevel + 1];
            int needExp = xunhuaBase.need_exp;
            // Progress is a fraction; 30 of 120 exp gives 0.25.
            mygui_ext.FindChild (boxGo, "ExpSlider", false, true).GetComponent<ClipSlider> ().Value = (float)curExp / (float)needExp;
            mygui_ext.SetText (mygui_ext.FindChild (boxGo, "ExpText", false, true), curExp + "/" + needExp);
        }
        else
        {
            // The selected track is capped while another is not: the scroll view shows and the
            // next-attribute preview is cleared.
            boxGo.SetActive (false);
            updateGo.SetActive (false);
            mygui_ext.FindChild (m_contentGO, "@Container.scrollView", false, true).SetActive (true);
            mygui_ext.SetText (mygui_ext.FindChild (propertyGo, "NewprotextBg/NewProperty", false, true), "");
            mygui_ext.FindChild (propertyGo, "NewproBgGroup", false, true).SetActive (false);
        }
    }

    //根据训话组id找到对应的装备id
    public static int GetEquipTrainid (int train_sortid)
    {
        // Tracks 1 to 3 map to fixed item ids; any other value returns 0.
        int ret = 0;
        if (train_sortid == 1)
        {
            ret = 21010518;
        }
        if (train_sortid == 2)
        {
            ret = 21010519;
        }
        if (train_sortid == 3)
        {
            ret = 21010520;
        }
        return ret;
    }

    protected override void OnChange (string id)
    {
        if (id == "@Container.BtnGroup2")
        {
            // Takes the number after "train_btn" in the toggle id as the new one-based selection,
            // then refreshes only the right side.
            m_selectsortid = StringUtils2.SplitInt (m_selectGroup.GetSelectedItemId (), "train_btn");

            updateRightview ();
        }
    }

    bool checkNeedEquip (int neednum)
    {
        bool ret;
        int equipid;
        equipid = GetEquipTrainid (m_selectsortid);
        // Looks up the selected track's item and asks the package model whether neednum of it are
        // present.
        ret = PluginMM.packageControl.model.CheckEquipNum (equipid, neednum, true);
        return ret;
    }

    protected override void OnClick (string id)
    {
        // A single train needs one item; the request carries count 1.
        if (id == "Button")
        {
            if (checkNeedEquip (1))
            {
                PluginMM.zuoqi.model.SendTrain (m_xunhua_info.id, m_selectsortid, 1);
            }
            else
            {
                return;
            }
        }
        else if (id == "Button3")//一键驯化
        {
            // Batch training needs ten items and sends count 10.
            if (checkNeedEquip (10))
            {
                PluginMM.zuoqi.model.SendTrain (m_xunhua_info.id, m_selectsortid, 10);
            }
            else
            {
                return;
            }
        }
        else if (id == "Button2")
        {
            // The upgrade request is sent without a local cost check; the response event triggers
            // the refresh.
            PluginMM.zuoqi.model.SendTrainUpdata (m_xunhua_info.id);
        }
    }
}
