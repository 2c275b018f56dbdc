/*
 * Runs a coin-pusher mini game in one of two modes, chosen by the static showtype. In NOMRAL_TYPE
 * gold (GOLD_ID) is dropped and luck_arr markers sit along a progress bar; in OPE_TYPE an activity
 * coin is dropped and a monster's health bar and card are shown. OnInit subscribes to
 * CoinDozerModel events and starts loading a 3D scene room. When it loads, OnSecneLoadComplete
 * caches the desk objects, sets physics materials, starts the pusher loop, and starts desk setup,
 * which ends in initAllObject rebuilding coins from saved positions or server item lists. Taps,
 * held presses and the autocoin task each send a drop request and spawn a physical coin locally,
 * while server replies arrive through GetItemResp and OnGetCoinInfo. Many steps are guarded by
 * Visible, m_sceneLoadFlag and m_initDeskFlag because the scene loads after the panel opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using entity;
using easing;
using UnityEngine.UI;
using mygui2;
public class CoindozerPanel : MyPanel2
{
    /// <summary>
    /// The two values showtype can take; every mode branch in this class compares against these.
    /// </summary>
    public const int NOMRAL_TYPE = 1;
	public const int OPE_TYPE = 2;
	/// <summary>
	/// Values of CoinDozerBase.type. Box types drop at the desk's centre x and get the box physics
	/// material; NomalCoin gets the coin material. MinBoxCoin is also the reward type listed when a
	/// "box_" marker is clicked, and BoxCoin is listed by the all-box button.
	/// </summary>
	public const int NomalCoin = 1;
	public const int BoxCoin = 2;
	public const int MinBoxCoin = 3;

    /// <summary>
    /// Equip id of the coin dropped in NOMRAL_TYPE. It is also the count shown at the top and the
    /// item checked for the auto button, and won gold is kept out of the reward lists.
    /// </summary>
    const int GOLD_ID = 21010119;

    /// <summary>
    /// Static, so it has to be set before the panel initializes. OnInit, OnCollectDepends and
    /// OnShow all read it to pick the scene prefab, the server requests and the visible widgets.
    /// </summary>
    public static int showtype = NOMRAL_TYPE;
    GuiSceneRoom m_backsceen;
    GameObject m_touchareaGo;
    GameObject m_pushDestGo;
    GameObject m_itemsGo;
    GameObject m_coinFatherGo;


    GameObject m_pushGo;
    GameObject m_deskGo;

    UnityEngine.UI.List m_rewardBoxlist;
    GameObject m_autoGo;
    CoinTest m_coinparma;

    /// <summary>
    /// Desk bounds filled in OnSecneLoadComplete from desk_left, desk_right and desk_front. The
    /// local x range is used for random drops, the local z range only when seeding coins from
    /// server lists, and the world x range for drops placed in world space.
    /// </summary>
    float m_deskminx;
    float m_deskmaxx;
    float m_deskminz;
    float m_deskmaxz;
    float m_deskminwordx;
    float m_deskmaxwordx;
    


	ClipSlider m_expGo;
	Text m_expTextGo;
	GameObject m_coinNum;

    UnityEngine.UI.List m_coinGetList;
    UnityEngine.UI.List m_awardList;

	GameObject m_expBtn;
	
	GameObject m_expboxGO;
	GameObject m_bloodboxGO;
	GameObject m_lianjiboxGO;
	CoinLianji m_lianjicomp;
	ClipSlider m_bloodexp;
	Text m_bloodnum;

	GameObject m_tongguanGO;

    /// <summary>
    /// m_sceneLoadFlag becomes true once the scene callback has run, and m_initDeskFlag at the end
    /// of initAllObject. checkClickArea accepts taps only when both are set.
    /// </summary>
    bool m_sceneLoadFlag = false;
    bool m_initDeskFlag = false;
    /// <summary>
    /// One entry per coin config won while the panel is shown, pairing a row in m_awardList with
    /// its win count. It is cleared in OnInit.
    /// </summary>
    List<coindozerDropInfo> dropitemlist = new List<coindozerDropInfo>();
    DynTexture m_monserTexutre;
    entity.MonsterBase m_monsterbase;
    CoinDozerModel m_model;

    List<Task> m_tasklist = new List<Task>();
    /// <summary>
    /// m_tongguanflag is set from the server's is_finish in OPE_TYPE, and while it is set
    /// checkClickArea refuses drops. m_monster_overflag is true when monster_hp is 0, and it hides
    /// the blood box and m_lianjiboxGO.
    /// </summary>
    bool m_tongguanflag = false;
    bool m_monster_overflag = false;
    
    /// <summary>
    /// Last monster level seen, used by GetItemResp to detect a level increase. A value of 0 means
    /// no level is known yet, and in that case no death effect plays.
    /// </summary>
    int m_curMonsterLevel = 0;

    /// <summary>
    /// repeatflag marks an autocoin run that was started by holding the press, so OnUp stops it; a
    /// run started with the automatic button keeps going. downValidFlag records that the current
    /// press landed on the touch area.
    /// </summary>
    bool repeatflag = false;
    bool downValidFlag = false;

    protected override void OnInit()
    {
        // These subscriptions are removed in OnTerm, so OnInit and OnTerm must stay paired or the
        // handlers fire more than once.
        m_model = PluginMM.coindozer.model;
        m_model.OnGetItem += GetItemResp;
        m_model.OnDozerUpdate += OnGetCoinInfo;
        m_sceneLoadFlag = false;
        m_initDeskFlag = false;

        // The room loads asynchronously. The UI widgets found below can be used at once, but scene
        // objects can only be used after OnSecneLoadComplete sets m_sceneLoadFlag.
        m_backsceen = CustomRoom.CreateRoom<GuiSceneRoom>("coindozer");
        m_backsceen.IsSceneCamera = true;
        m_backsceen.OnRoomLoadEvent += OnSecneLoadComplete;

        // The prefab paths match the ones OnCollectDepends adds, so the scene is already in the
        // resource pack when it loads.
        if (showtype == NOMRAL_TYPE)
        {
            m_backsceen.LoadScene("prefabs/ui/coindozerP");
        }
        else
        {
            m_backsceen.LoadScene("prefabs/ui/coindozerP2");
        }

        m_expboxGO = FindChild("guazi", false, true);
        m_bloodboxGO = FindChild("bg_tileSK2", false, true);
        m_expGo = mygui_ext.FindChild(m_expboxGO, "jieshu/bar", false, true).GetComponent<ClipSlider>();
        m_expTextGo = mygui_ext.FindChild(m_expboxGO, "jieshu/Image_search/Text_bg", false, true).GetComponent<Text>();
        m_bloodexp = mygui_ext.FindChild(m_bloodboxGO, "jieshu/bar", false, true).GetComponent<ClipSlider>();
        m_bloodnum = mygui_ext.FindChild(m_bloodboxGO, "jieshu/Image_search/Text_bg", false, true).GetComponent<Text>();

        m_lianjiboxGO = FindChild("title_SK", false, true);
        m_lianjicomp = GameObjectUtils.GetOrCreateComponent<CoinLianji>(m_lianjiboxGO);

        m_coinNum = FindChild("cengshu/num", false, true);

        m_coinGetList = FindChild("get_coin_item_id", false, true).GetComponent<UnityEngine.UI.List>();
        m_coinGetList.RemoveAllItems(false);
        m_awardList = FindChild("box_level_info", false, true).GetComponent<UnityEngine.UI.List>();

        m_expBtn = FindChild("btn_quanbu_baoxiang", false, true);
        m_autoGo = FindChild("automatic", false, true);
        m_rewardBoxlist = FindChild("box_title", false, true).GetComponent<UnityEngine.UI.List>();

        m_tongguanGO = FindChild("cengshu", false, true);
        m_tongguanGO.SetActive(false);

        // When BuilderConfig.is_shenhe equals 1, these four widgets are hidden.
        if (BuilderConfig.is_shenhe == 1)
        {
            FindChild("ui_task_gift_id", false, true).SetActive(false);
            FindChild("box_title", false, true).SetActive(false);
            FindChild("jieshu/Image_search/Text_bg", false, true).SetActive(false);
            FindChild("btn_quanbu_baoxiang", false, true).SetActive(false);
        }

        // Mode-specific widgets: the luck bar and auto button belong to NOMRAL_TYPE, and the blood
        // bar and m_lianjiboxGO belong to OPE_TYPE.
        m_expboxGO.SetActive(showtype == NOMRAL_TYPE);
        m_bloodboxGO.SetActive(showtype == OPE_TYPE);
        m_autoGo.SetActive(showtype == NOMRAL_TYPE);
        m_lianjiboxGO.SetActive(showtype == OPE_TYPE);

        dropitemlist.Clear();

        // The DynTexture and its listener are created only once. A repeated OnInit keeps the
        // existing one, so updateCardPic is not registered twice.
        if (m_monserTexutre != null)
        {
            return;
        }
        m_monserTexutre = new DynTexture();
        m_monserTexutre.AddListener(updateCardPic);
    }

	/// <summary>
	/// Declares the resources loaded before the panel opens. These are the mode's scene prefab, the
	/// effect prefab that initDeskObject instantiates in OPE_TYPE, and coindozerP3, which
	/// initDeskObject instantiates in both modes.
	/// </summary>
	public override void OnCollectDepends (ResPack pack)
	{
        if (showtype == NOMRAL_TYPE)
        {
            pack.AddItems("prefabs/ui/coindozerP");
        }
        else
        {
            pack.AddItems("prefabs/ui/coindozerP2");
            pack.AddItems("prefabs/effects/p_ui_duizhanjiesuanjiangli");
        }

        pack.AddItems("prefabs/ui/coindozerP3");
	}

    protected override void OnHide()
    {
        // Saving only makes sense once the scene has loaded and the coins parent exists; before
        // that there are no positions to store.
        bool flag = m_coinFatherGo != null && m_backsceen != null && m_sceneLoadFlag;
        if (!flag)
        {
            return;
        }

        PluginMM.coindozer.model.SavePosConfig(m_coinFatherGo, showtype);

        if (showtype == NOMRAL_TYPE)
        {
            PluginMM.coindozer.model.SendCoinsDetails();
        }

        // Clearing haveitems makes onInitDeskLeave skip initAllObject on the next open until the
        // model receives items again.
        PluginMM.coindozer.model.haveitems = null;
    }

    protected override void OnTerm()
    {
        if (m_backsceen)
        {
            m_backsceen.Destroy();
        }
        m_backsceen = null;

        m_tasklist.Clear();
        m_model.OnGetItem -= GetItemResp;
        m_model.OnDozerUpdate -= OnGetCoinInfo;

        // Physics.minPenetrationForPenalty is a global physics setting, so it is set back to 0.01
        // when the panel is torn down.
        Physics.minPenetrationForPenalty = 0.01f;

        if (m_monserTexutre == null)
        {
            return;
        }
        m_monserTexutre.RemoveListener(updateCardPic);
        m_monserTexutre = null;
    }

	protected override void OnShow()
	{
        // The reply comes back through the model's OnDozerUpdate event into OnGetCoinInfo.
        if (showtype != NOMRAL_TYPE)
        {
            PluginMM.coindozer.model.SendGetActivityInfo();
        }
        else
        {
            PluginMM.coindozer.model.SendGetInfo();
        }
       
        m_awardList.RemoveAllItems(false);

        updateMoney();

        if (showtype != NOMRAL_TYPE)
        {
            return;
        }

        // The auto button shows only when the player holds at least 20 gold. OPE_TYPE returns
        // earlier and keeps the visibility set in OnInit.
        int itemnumber = PluginMM.packageControl.model.GetEquipNumberByID(GOLD_ID, false);
        m_autoGo.SetActive(itemnumber >= 20);

        updateAutoText(false);
    }

	/// <summary>
	/// Finds or creates the award-list row for a coin config, matching on coininfo.id, so repeated
	/// wins of the same config share one row. A new row starts at count 0, is named
	/// number_info_&lt;id&gt; and is appended to the passed list; the caller increments getnum. It
	/// is static, so the list and UI list are passed in.
	/// </summary>
	public static coindozerDropInfo AddOneLeftItem(CoinDozerBase coininfo, List<coindozerDropInfo> dropitemlist_temp, UnityEngine.UI.List awardListGo)
    {
        for (int i = 0; i < dropitemlist_temp.Count; i++)
        {
            if (dropitemlist_temp[i].coininfo.id == coininfo.id)
            {
                return dropitemlist_temp[i];
            }
        }

        GameObject newgo = awardListGo.AddItem();

        coindozerDropInfo item = new coindozerDropInfo();
        item.coininfo = coininfo;
        item.getnum = 0;

        item.coinitem = newgo;
		mygui_ext.SetSprite(mygui_ext.FindChild(newgo, "equipicon", false, true),"AtlasUI_00/equip/"+item.coininfo.pic);
		mygui_ext.SetText(mygui_ext.FindChild(newgo, "NumText", false, true),0.ToString());
		newgo.name="number_info_"+item.coininfo.id;
        dropitemlist_temp.Add(item);
        return item;
    }

    /// <summary>
    /// Handles the server's reply to a drop. Only the last entry of getItems or opeGetItems is
    /// taken as the newest win, and updateRes runs even when the list is empty so that new desk
    /// items are still dropped.
    /// </summary>
    void GetItemResp()
	{
        bool flag = Visible;
        if (!flag)
        {
            return;
        }

        List<PackCoinDozer.Equips> items = null;
        if (showtype == NOMRAL_TYPE)
        {
            items = m_model.getItems;
        }
        else
        {
            items = m_model.opeGetItems;
        }

        flag = items == null || items.Count <= 0;
        if (!flag)
        {
            int count = items.Count;
            PackCoinDozer.Equips einfo = items[count - 1];

            bool addReward = true;
            if (showtype != NOMRAL_TYPE)
            {
                // In OPE_TYPE, winning the activity coin itself counts as a hit. While the monster
                // is alive it triggers m_lianjicomp.dropitem and attackEffect, and this coin is
                // never added to the reward list.
                flag = einfo.equip_id == m_model.opedata.coin_equip_id;
                if (flag)
                {
                    if (m_model.opeChdata.monster_hp > 0)
                    {
                        m_lianjicomp.dropitem();
                        attackEffect();
                    }
                    addReward = false;

                    // Example: m_curMonsterLevel 2 and server level 3 play the death effect and
                    // store 3. Server level 2, or m_curMonsterLevel 0, plays nothing.
                    flag = m_curMonsterLevel <= 0 || m_model.opeChdata.level <= m_curMonsterLevel;
                    if (!flag)
                    {
                        PlayEffect("p_ui_duizhansiwang", this.gameObject, Vector2.zero, 5f, -5);
                        m_curMonsterLevel = m_model.opeChdata.level;
                    }
                }

                // The finish effect plays once while m_tongguanflag is false. updateview
                // recomputes the flag from server data, so the effect can play again only after
                // the flag is cleared there.
                if (!m_tongguanflag)
                {
                    bool? finish = m_model.opeChdata.is_finish;
                    if (finish.HasValue && finish.Value)
                    {
                        m_tongguanflag = true;
                        PlayEffect("p_ui_duizhanjiesuanjiangli", this.gameObject, Vector2.zero, 5f, -5);
                    }
                }
            }
            else
            {
                // In NOMRAL_TYPE every win except gold goes to the reward lists.
                addReward = einfo.equip_id != GOLD_ID;
            }

            if (addReward)
            {
                AddReward(einfo);
            }
        }

        updateRes();
    }

    /// <summary>
    /// srcitem is the new row in m_coinGetList and the destination is the matching award row. After
    /// yielding 100, the icon flies between them and updateAllItem refreshes the counts on arrival.
    /// If the panel was hidden during the wait, nothing flies.
    /// </summary>
    IEnumerator _flymoney(GameObject srcitem, coindozerDropInfo dropinfo)
    {
        Transform desttransform = dropinfo.coinitem.transform;

        yield return 100;

        if (!Visible)
        {
            yield break;
        }

        Action fly_effect_finish = () => updateAllItem();

        PluginMM.mainui.prop_change_panel.PlayFlyEffect(srcitem.transform, desttransform, fly_effect_finish);
    }

    
    /// <summary>
    /// Adds a row to m_coinGetList with the config's icon and "x&lt;number&gt;", and gives its
    /// CoinGetEffect the list it belongs to. It then bumps the win count of the award row and
    /// starts the fly animation into it.
    /// </summary>
    void AddReward(PackCoinDozer.Equips equipinfo)
    {
        GameObject rewardGo = this.m_coinGetList.AddItem();
        CoinDozerBase item = DB.CoinDozerBaseMap[equipinfo.equip_id];

        mygui_ext.SetSprite(mygui_ext.FindChild(rewardGo, "equipicon", false, true), "AtlasUI_00/equip/" + item.pic);
        GameObject lab=mygui_ext.FindChild(rewardGo, "NumText", false, true);
        lab.SetActive(true);
        lab.GetComponent<ArtText>().text="x"+item.number;
        CoinGetEffect evt = GameObjectUtils.GetOrCreateComponent<CoinGetEffect>(rewardGo);
        evt.fatherList=m_coinGetList;

        coindozerDropInfo coinitem = AddOneLeftItem(item, dropitemlist, m_awardList);
        coinitem.getnum++;

        StartTask("FlyMoney",_flymoney(rewardGo, coinitem));
    }


    /// <summary>
    /// Runs only in OPE_TYPE after the desk is set up, and only when the model reports lostblood
    /// above 0.
    /// </summary>
    void attackEffect()
    {
        bool flag = showtype != OPE_TYPE || !m_initDeskFlag;
        if (flag)
        {
            return;
        }

        flag = m_model.lostblood <= 0;
        if (flag)
        {
            return;
        }

        GameObject cardGO = m_backsceen.FindObject("card");

		mainui.PropChangeConfig propchangecfg = new mainui.PropChangeConfig();
		propchangecfg.effectid = "p_ui_daojishu";
		propchangecfg.waittime = 0f;
        propchangecfg.fly_smooth_time = 0.2f;

        GameObject destGO = FindChild("effect_dest_id", false, true);
		GameObject parentgo = FindChild("effect_parent_id", false, true);

        RectTransform parentrect = parentgo.transform as RectTransform;
		// Unity's integer Random.Range excludes the maximum, so the effect starts at a random
		// horizontal offset from -400 to 399.
		int offsetx = UnityEngine.Random.Range(-400,400);
        parentrect.anchoredPosition = new Vector2((float)offsetx, parentrect.anchoredPosition.y);

        // Runs when the flying effect reaches its target. While the monster has hp it plays
        // pvp_anger unless pvp_atk is already playing; once hp is 0 it plays pvp_atk. The health
        // bar only updates here, after the effect lands.
        Action bui = delegate
        {
            PlayEffect("p_ui_duizhanbaoji", destGO, Vector2.zero, 5f, -5);

            if (m_model.opeChdata.monster_hp > 0)
            {
                bool playing = cardGO.animation.IsPlaying("pvp_atk");
                if (!playing)
                {
                    cardGO.animation.Play("pvp_anger");
                }
            }
            else
            {
                cardGO.animation.Play("pvp_atk");
            }

            updateBlood();
        };

        PluginMM.mainui.prop_change_panel.PlayFlyEffect(propchangecfg, Vector3.zero, Vector3.zero, parentgo.transform, destGO.transform, bui);
    }

	/// <summary>
	/// Refreshes the UI without rebuilding coins or blood, then drops the model's newItems for the
	/// current mode onto the desk. Nothing is spawned before the scene has loaded.
	/// </summary>
	void updateRes()
    {
		updateview(false,false);

        bool ll = m_sceneLoadFlag;
        if (!ll)
        {
            Log.LogInfo("updateRes scene not loaded");
            return;
        }

		List<PackCoinDozer.Equips> newItems;
		if (showtype == NOMRAL_TYPE) {
			newItems = m_model.newItems;
		} else {
			newItems = m_model.opeNewItems;
		}

        // Every drop in this call uses push_dest's current height plus dropCoinHight, and
        // push_dest's z plus dropCoinOffset.
        float posy = m_pushDestGo.transform.localPosition.y;

        ll = newItems == null || newItems.Count == 0;
        if (ll)
        {
            return;
        }

		Log.LogInfo("AddNewStuff: {0}", getItemStr(newItems));

		for (int i=0;i < newItems.Count; i++)
		{
			PackCoinDozer.Equips item = newItems [i];
            CoinDozerBase coininfo = DB.CoinDozerBaseMap[item.equip_id];
            GameObject itemgo = Get3dItem(coininfo);
            // Spawns equip_num copies of each entry. Plain coins get a random local x, while box
            // types are centred and dropped later through _dropboxEffect.
            for (int k = 0; k < item.equip_num; k++)
            {
                float x = UnityEngine.Random.Range(m_deskminx, m_deskmaxx);
                Vector3 pos = new Vector3(x, posy + m_coinparma.dropCoinHight, m_pushDestGo.transform.localPosition.z + m_coinparma.dropCoinOffset);
                if (coininfo.type != BoxCoin && coininfo.type != MinBoxCoin)
                {
                    DropItem(coininfo, itemgo, pos, false);
                }
                else
                {
                    pos.x = (m_deskminx + m_deskmaxx) / 2f;
                    StartTask("dropboxEffect", _dropboxEffect(coininfo, itemgo, pos, false));
                }
            }
        }

        // Boxes still waiting in _dropboxEffect are not on the desk yet, so they are left out of
        // this save and picked up by a later one, such as the one at the end of each push cycle.
        PluginMM.coindozer.model.SavePosConfig(m_coinFatherGo, showtype);
    }

    /// <summary>
    /// Returns a spawn point above push_dest, dropCoinHight higher and dropCoinOffset further along
    /// z, with a random x across the desk. With worldpos true the point is in world space, to be
    /// passed to DropItem with worldpos true; otherwise it is in local space.
    /// </summary>
    Vector3 getDropPos(bool worldpos = true)
    {
        float x;
        Vector3 pos;
        if (!worldpos)
        {
            x = UnityEngine.Random.Range(m_deskminx, m_deskmaxx);
            pos = new Vector3(x, m_pushDestGo.transform.localPosition.y + m_coinparma.dropCoinHight, m_pushDestGo.transform.localPosition.z + m_coinparma.dropCoinOffset);
        }
        else
        {
            x = UnityEngine.Random.Range(m_deskminwordx, m_deskmaxwordx);
            pos = new Vector3(x, m_pushDestGo.transform.position.y + m_coinparma.dropCoinHight, m_pushDestGo.transform.position.z + m_coinparma.dropCoinOffset);
        }
        return pos;
    }

    /// <summary>
    /// DropItem is registered with Task.SetLeave, so the box appears when the task leaves, after
    /// the box effect and the 1500 yield that follows it.
    /// </summary>
    IEnumerator _dropboxEffect(CoinDozerBase coininfo, GameObject itemgo, Vector3 droppos, bool worldpos)
    {
        Log.LogInfo("dropbox start");
        Task.SetLeave(() =>
        {
            Log.LogInfo("dropbox drop");
            DropItem(coininfo, itemgo, droppos, worldpos);
        });
        PluginMM.mainui.PlayEffect("p_commoncontent_xinshou_putong_baoxiang", 0f);
        yield return 1500;
    }

    /// <summary>
    /// Each award row shows getnum × the config's number; for example, 3 wins of a config with
    /// number 50 show "150".
    /// </summary>
    void updateAllItem()
    {
        if (!Visible)
        {
            return;
        }
        for (int i = 0; i < dropitemlist.Count; i++)
        {
            coindozerDropInfo coininfo = dropitemlist[i];
            GameObject NumText = mygui_ext.FindChild(coininfo.coinitem, "NumText", false, true);
            int num = coininfo.getnum * coininfo.coininfo.number;
            mygui_ext.SetText(NumText, num.ToString());
        }
    }
    
	/// <summary>
	/// A full state update from the server, so it rebuilds both the coins on the desk and the blood
	/// bar.
	/// </summary>
	void OnGetCoinInfo()
	{
		bool ll = Visible;
		if (!ll) {
			return;
		}
		
		updateview(true,true);
    }

	/// <summary>
	/// Fills the top counter. In NOMRAL_TYPE it shows the gold count. In OPE_TYPE it shows the
	/// activity coin's count and icon, but only once opedata has arrived; a missing config only
	/// logs, and the count is still shown.
	/// </summary>
	void updateMoney()
	{
		bool ll = Visible;
        if (!ll)
        {
            return;
        }

		int totalnum = 0;

		ll = (showtype == NOMRAL_TYPE);
		if (ll) {
			totalnum = PluginMM.packageControl.model.GetEquipNumberByID(GOLD_ID, false);
            mygui_ext.SetText(m_coinNum, totalnum.ToString());
            return;
		}

		if (m_model.opedata == null) {
			return;
		}

		totalnum = PluginMM.packageControl.model.GetEquipNumberByID (m_model.opedata.coin_equip_id, false);

        CoinDozerBase coininfo = DB.CoinDozerBaseList.Find(delegate (CoinDozerBase x) { return x.equip_id == m_model.opedata.coin_equip_id; });
        if (coininfo == null)
        {
            Log.LogError("coin config not found {0}", m_model.opedata.coin_equip_id);
        }
        else
        {
            mygui_ext.SetSprite(FindChild("top_coin", false, true), "AtlasUI_00/equip/" + coininfo.pic);
        }

		mygui_ext.SetText(m_coinNum, totalnum.ToString ());
	}

    /// <summary>
    /// In OPE_TYPE it returns 0 while opedata is missing, so the following coin check and buy panel
    /// use id 0.
    /// </summary>
    int getDropItemid()
    {
        int goodsid = 0;
        if (showtype == NOMRAL_TYPE)
        {
            goodsid = GOLD_ID;
        }
        else
        {
            if (m_model.opedata == null)
            {
                Log.LogError("m_model.opedata is null");
                goodsid = 0;
            }
            else
            {
                goodsid = m_model.opedata.coin_equip_id;
            }
        }

        return goodsid;
    }


	/// <summary>
	/// OPE_TYPE opens the generic shop for that coin; NOMRAL_TYPE opens the dedicated shop.
	/// </summary>
	void showBuyPanel(int coinid)
    {
        if (showtype != NOMRAL_TYPE)
        {
            ShopUtils.ShowByMoney(coinid);
        }
        else
        {
            PluginMM.shop.ShowBuyDrgonCoin();
        }
    }

	/// <summary>
	/// updatecoins makes it call initAllObject, which destroys and respawns every coin, but only
	/// once the scene has loaded. updateBloodflag refreshes the health bar in OPE_TYPE.
	/// </summary>
	void updateview(bool updatecoins,bool updateBloodflag)
	{
		bool ll = Visible;
		if (!ll) {
			return;
		}

        if (showtype == NOMRAL_TYPE)
        {
            if (m_model.luck_num != 0)
            {
                // Example: accum_num 45 and luck_num 60 give a bar of 0.75 and the text "75%".
                // With luck_num 0 the bar keeps its old value.
                m_expGo.Value = (float)m_model.accum_num / (float)m_model.luck_num;
                m_expTextGo.text = ((int)(m_expGo.Value * (double)100)) + "%";
            }

            if (m_expGo.Value >= 0.9f)
            {
                Task exptask = StartTask("shaketask", TweenUtils.Shake(m_expBtn.transform, 10f, 0.3f, null, true, null));
                m_tasklist.Add(exptask);
            }

            // Markers are rebuilt and placed up the list's height in proportion to
            // luck_arr[i]/luck_num. For example, height 300, luck_arr[i] 30 and luck_num 60 put a
            // marker at 150.
            float boxheight = (m_rewardBoxlist.gameObject.transform as RectTransform).rect.height;

            m_rewardBoxlist.RemoveAllItems(false);

            if (m_model.luck_arr != null)
            {
                for (int i = 0; i < m_model.luck_arr.Count; i++)
                {
                    GameObject go = m_rewardBoxlist.AddItem();
                    go.name = "box_" + i;

                    float thisoffsetdot = (float)m_model.luck_arr[i] / (float)m_model.luck_num;
                    float dest = boxheight * thisoffsetdot;

                    Log.LogInfo("value {0} {1} {2} {3} {4} {5}", boxheight, thisoffsetdot, dest, m_model.luck_num, m_model.luck_arr[i], m_expGo.Value);

                    (go.transform as RectTransform).anchoredPosition = new Vector2(0f, dest);

                    // A marker whose threshold the bar has reached gets treasure_box5. The others
                    // get treasure_box6 and, if the bar is within 90% of their threshold, a shake
                    // task.
                    if (m_expGo.Value >= thisoffsetdot)
                    {
                        mygui_ext.SetSprite(mygui_ext.FindChild(go, "icon_reward_open", false, true), "AtlasUI_00/Worldtwo/treasure_box5");
                    }
                    else
                    {
                        mygui_ext.SetSprite(mygui_ext.FindChild(go, "icon_reward_open", false, true), "AtlasUI_00/Worldtwo/treasure_box6");

                        if (m_expGo.Value >= thisoffsetdot * 0.9f)
                        {
                            Task task = StartTask("shaketask" + i, TweenUtils.Shake(go.transform, 10f, 0.3f, null, true, null));
                            m_tasklist.Add(task);
                        }
                    }
                }
            }
        }
        else
        {
            // Both flags are recomputed from the latest server data on every call rather than kept
            // from earlier calls.
            m_tongguanflag = false;
            m_monster_overflag = false;

            ll = m_model.opedata == null || m_model.opeChdata == null;
            if (!ll)
            {
                m_curMonsterLevel = m_model.opeChdata.level;

                // opeChdata.level is 1-based, so level 1 reads monsters[0].
                PackCoinDozer.ope_coni_dozer_level levelinfo = m_model.opedata.monsters[m_curMonsterLevel - 1];

                int m_monsterHP = m_model.opeChdata.monster_hp;
                if (m_monsterHP == 0)
                {
                    m_monster_overflag = true;
                }

                bool? finish = m_model.opeChdata.is_finish;
                if (finish.HasValue && finish.Value)
                {
                    m_tongguanflag = true;
                }

                if (updateBloodflag)
                {
                    updateBlood();
                }

                // Sets the monster portrait and starts loading its card texture. When the load
                // finishes, the DynTexture listener calls updateCardPic.
                m_monsterbase = DB.MonsterBaseMap[levelinfo.monster_id];
                mygui_ext.SetRawImage(FindChild("cheat_skul/cheat_skul.png", false, true), "Assets/Atlas/" + m_monsterbase.pic_id);
                m_monserTexutre.Load(m_monsterbase.card_id.ToString(), true);
            }

            // The blood box and m_lianjiboxGO hide once the monster's hp reaches 0, and the
            // m_tongguanGO widget shows once the run is finished.
            m_tongguanGO.SetActive(m_tongguanflag);
            m_lianjiboxGO.SetActive(!m_monster_overflag);
            m_bloodboxGO.SetActive(!m_monster_overflag);
        }

        for (int i = 0; i < m_tasklist.Count; i++)
        {
            if (m_tasklist[i] != null)
            {
                m_tasklist[i].Stop();
            }
        }
        m_tasklist.Clear();

        updateMoney();

        // Coins are rebuilt only when the caller asked for it and the scene objects exist.
        ll = !m_sceneLoadFlag || !updatecoins;
        if (ll)
        {
            return;
        }

        initAllObject();
	}
	
	/// <summary>
	/// The bar shows current hp over the level's full hp; for example, 250 of 1000 gives 0.25 and
	/// "25%".
	/// </summary>
	void updateBlood()
	{
		bool fake = m_model.opedata == null || m_model.opeChdata == null;
		if (fake) {
			return;
		}

		int level = m_model.opeChdata.level;
		PackCoinDozer.ope_coni_dozer_level levelinfo = m_model.opedata.monsters [level - 1];
		int bloodselfvalue = levelinfo.monster_hp;
		int m_monsterHP = m_model.opeChdata.monster_hp;

		m_bloodexp.Value=(float)(m_monsterHP  )/ (float)bloodselfvalue;
		
		m_bloodnum.text=((int)(m_bloodexp.Value * 100f)) + "%";
	}
	
	/// <summary>
	/// Lists every config of the given type whose ope_type is 0. Each becomes an entry with equip
	/// id get_equipid and stack size number, and the list is shown in the common reward panel.
	/// </summary>
	void showRewardList(int boxtype)
	{
		List<entity.EquipItem> equiplist;
		equiplist = new List<EquipItem>();
		for (int i = 0; i < DB.CoinDozerBaseList.Count; i++) {
			CoinDozerBase cdcinfo=DB.CoinDozerBaseList[i];
			if(cdcinfo.type !=boxtype){
				continue;
			}

			if (cdcinfo.ope_type != 0) {
				continue;
			}

			EquipItem ei;
			ei = new EquipItem ();
			ei.equip_id = cdcinfo.get_equipid;
			ei.stack_num = cdcinfo.number;
			equiplist.Add (ei);
		}

        CommonRewardPanel.ShowRewardPanel(Lang.GetString("box_txt1"), equiplist, Lang.GetString("box_txt2"), Lang.GetString("sure"), true, null, true);
    }

    /// <summary>
    /// Dispatches on the clicked widget's path; each handled id returns.
    /// </summary>
    protected override void OnClick(string id)
    {
        if (id == "fy_panel/btn_back")
        {
            Hide();
            return;
        }
        if (id == "btn_hint")
        {
            CommonHelpPanel.ShowHelp(Lang.GetString("more_coin_title"), Lang.GetString("more_coin_txt"), TextAnchor.UpperLeft);
            return;
        }
        if (id == "btn_shuaxin")
        {
            showBuyPanel(getDropItemid());
            return;
        }
        // Matches the markers that updateview names box_<i>.
        if (id.StartsWith("box_"))
        {
            showRewardList(MinBoxCoin);
            return;
        }
        if (id == "btn_quanbu_baoxiang")
        {
            showRewardList(BoxCoin);
            return;
        }
        // Toggles autocoin; with no coin in the bag it opens the buy panel instead.
        if (id == "automatic")
        {
            int goodid = getDropItemid();
            bool flag = PluginMM.packageControl.model.CheckEquipNum(goodid, 1, false);
            if (!flag)
            {
                Log.LogInfo("123");
                showBuyPanel(goodid);
                return;
            }

            flag = IsTaskRuning("autocoin");
            if (flag)
            {
                StopTask("autocoin");
                updateAutoText(false);
            }
            else
            {
                StartTask("autocoin", autocoin());
                updateAutoText(true);
            }
            return;
        }
        // The remaining handled id shows the reward pool of the current monster level, built from
        // levelinfo.rewards with equip ids as keys and counts as values.
        if (id != "btn_quanbu_jianglichi")
        {
            return;
        }

        List<entity.EquipItem> dumpequiplist = new List<EquipItem>();
        int level = m_model.opeChdata.level;
        PackCoinDozer.ope_coni_dozer_level levelinfo = m_model.opedata.monsters[level - 1];

        foreach (System.Collections.DictionaryEntry litem in levelinfo.rewards)
        {
            entity.EquipItem ei = new entity.EquipItem();
            ei.equip_id = (int)litem.Key;
            ei.stack_num = (int)litem.Value;
            dumpequiplist.Add(ei);
        }

        CommonRewardPanel.ShowSimplePanel(Lang.GetString("caldr_add_item"), dumpequiplist, null, true, "", PanelDepth.Layer4);
    }

	/// <summary>
	/// The label shows the action the button will take: auto_close while autocoin runs and
	/// auto_continue while it is stopped.
	/// </summary>
	void updateAutoText(bool autoflag)
    {
        Log.LogInfo("autoflag{0}", autoflag);

        bool flag = !autoflag;
        if (flag)
        {
            mygui_ext.SetText(mygui_ext.FindChild(m_autoGo, ("auto_coin_bg/Text"), false, true), Lang.GetString("auto_continue"));
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(m_autoGo, ("auto_coin_bg/Text"), false, true), Lang.GetString("auto_close"));
        }
	}
	
	/// <summary>
	/// Each round checks for a coin, sends the drop, spawns a coin at a random world x, saves
	/// positions and yields 2500. It ends itself when coins run out, after opening the buy panel,
	/// or when the coin config is missing; otherwise it runs until stopped.
	/// </summary>
	IEnumerator autocoin()
	{
        while (true)
        {
            int coinid = getDropItemid();

            bool flag = PluginMM.packageControl.model.CheckEquipNum(coinid, 1, false);
            if (!flag)
            {
                Log.LogInfo("123");
                showBuyPanel(coinid);
                updateAutoText(false);
                yield break;
            }

            Log.LogInfo("autocoin drop");
            sendDropItem();

            CoinDozerBase coininfo = DB.CoinDozerBaseList.Find(delegate (CoinDozerBase x) { return x.equip_id == coinid; });
            if (coininfo == null)
            {
                Log.LogError("autocoin none coin {0}", coinid);
                yield break;
            }

            GameObject itemgo = Get3dItem(coininfo);
            Vector3 pos = getDropPos(true);
            // The name set by DropItem, coinitem_<id>, is replaced with coin_<id> for
            // player-dropped coins.
            GameObject newitmem = DropItem(coininfo, itemgo, pos, true);
            newitmem.name = "coin_" + coininfo.equip_id;

            PluginMM.coindozer.model.SavePosConfig(m_coinFatherGo, showtype);

            yield return 2500;
        }
	}

    /// <summary>
    /// Fires while a press is held. It only acts after OnDown has accepted the press and when
    /// autocoin is not already running, and it sets repeatflag so that releasing stops the run.
    /// </summary>
    protected override void OnRepeat(string id)
    {
        bool flag = !downValidFlag;
        if (flag)
        {
            return;
        }

        flag = IsTaskRuning("autocoin");
        if (flag)
        {
            return;
        }

        Log.LogInfo("autocoin start");
        StartTask("autocoin", autocoin());
        updateAutoText(true);
        this.repeatflag = true;
    }
    
    /// <summary>
    /// Accepts a press only if the room exists and the panel is visible; the scene is loaded and
    /// the desk set up (otherwise it shows a tip); in OPE_TYPE the run is not finished (otherwise
    /// it shows a tip); the UI target is p_autofuoji/Collider; and a 3D hit test on the GuiEffect
    /// layer hits the object named toucharea.
    /// </summary>
    bool checkClickArea(string id){
        bool flag = m_backsceen && Visible;
        if (!flag)
        {
            return false;
        }

        flag = m_sceneLoadFlag && m_initDeskFlag;
        if (!flag)
        {
            BaseMM.notice.ShowTip(Lang.GetString("cpd_load"), false, false);
            return false;
        }

        flag = !m_tongguanflag || showtype != OPE_TYPE;
        if (!flag)
        {
            Log.LogInfo("cengshu");
            BaseMM.notice.ShowTip(Lang.GetString("cpd_limit"), false, false);
            return false;
        }

        flag = id == "p_autofuoji/Collider";
        if (!flag)
        {
            return false;
        }

        GameObject gameObject = m_backsceen.HitTest(_cur_event_data.pointerEventData, 1 << UnityEngine.LayerMask.NameToLayer("GuiEffect"));
        flag = gameObject;
        if (!flag)
        {
            return false;
        }

        return gameObject.name == "toucharea";
	}
    
    protected override void OnUp(string id, bool is_same_go)
    {
        bool flag = this.repeatflag && IsTaskRuning("autocoin");
        if (flag)
        {
            Log.LogInfo("autocoin stop");
            StopTask("autocoin");
            updateAutoText(false);
        }
        this.repeatflag = false;
        downValidFlag = false;
    }

    protected override void OnDown(string id)
    {
        // The flag is cleared first so that a stale flag from an earlier press cannot let OnRepeat
        // start autocoin.
        downValidFlag = false;
        bool flag = !this.checkClickArea(id);
        if (flag)
        {
            return;
        }
        downValidFlag = true;

        // CheckFreq rate-limits drops under the key "is_more_Coin" with 1000. A press that is too
        // quick shows a tip, but downValidFlag stays true, so holding can still start autocoin.
        flag = TimeUtils.CheckFreq("is_more_Coin", 1000);
        if (!flag)
        {
            BaseMM.notice.ShowTip(Lang.GetString("cpd_drop"), false, false);
            return;
        }

        int coinid = getDropItemid();

        flag = PluginMM.packageControl.model.CheckEquipNum(coinid, 1, false);
        if (!flag)
        {
            showBuyPanel(coinid);
            return;
        }

        CoinDozerBase coininfo = DB.CoinDozerBaseList.Find(delegate (CoinDozerBase x) { return x.equip_id == coinid; });
        if (coininfo == null)
        {
            Log.LogError("none coin");
            return;
        }

        // The request is sent before the local coin spawns. The physical coin is spawned locally,
        // and the server's result arrives later through the model events.
        this.sendDropItem();

        GameObject itemgo = Get3dItem(coininfo);

        // x comes from the last raycast hit on the room, so the coin falls above the tapped spot;
        // y and z come from getDropPos.
        RaycastHit ray = m_backsceen.GetLastHit();
        Vector3 pos = getDropPos(true);
        pos.x = ray.point.x;

        GameObject newitmem = DropItem(coininfo, itemgo, pos, true);
        newitmem.name = "coin_" + coininfo.equip_id;

        PluginMM.coindozer.model.SavePosConfig(m_coinFatherGo, showtype);
    }

    /// <summary>
    /// Sends one drop request: SendActivityDrop in OPE_TYPE and SendPush in NOMRAL_TYPE, each with
    /// a count of 1.
    /// </summary>
    void sendDropItem()
    {
        bool flag;

        flag = !(showtype == NOMRAL_TYPE);
        if (flag)
        {
            m_model.SendActivityDrop(1, null, 0);
            return;
        }
        m_model.SendPush(1, null);
    }

    /// <summary>
    /// Shows the scene's card only while the monster has hp, then puts the loaded texture on the
    /// first material of its pic child. It is called both from the DynTexture listener and after
    /// scene load, so it works whichever of the two finishes first.
    /// </summary>
    void updateCardPic()
    {
        bool flag = !m_sceneLoadFlag || m_model.opeChdata == null || m_monserTexutre == null;
        if (flag)
        {
            return;
        }

        GameObject godeskitem = m_backsceen.FindObject("card");
        GameObject pp = mygui_ext.FindChild(godeskitem, "pic", false, true);

        godeskitem.SetActive(m_model.opeChdata.monster_hp > 0);

        flag = m_model.opeChdata.monster_hp <= 0;
        if (flag)
        {
            return;
        }

        flag = m_monsterbase == null;
        if (flag)
        {
            return;
        }

        Material mat = pp.GetComponent<MeshRenderer>().materials[0];
        mat.mainTexture = m_monserTexutre.Texture;
	}

    void OnSecneLoadComplete()
    {
        // If OnTerm destroyed the room before the load finished, the callback does nothing.
        bool flag = m_backsceen;
        if (!flag)
        {
            return;
        }

        Log.LogInfo("OnSecneLoadComplete");

        m_sceneLoadFlag = true;

        m_touchareaGo = m_backsceen.FindObject("toucharea");
        m_coinFatherGo = m_backsceen.FindObject("coins");
        m_itemsGo = m_backsceen.FindObject("items");
        m_pushDestGo = m_backsceen.FindObject("push_dest");
        m_pushGo = m_backsceen.FindObject("push");
        m_deskGo = m_backsceen.FindObject("desk");

        // The CoinTest component on the coins parent supplies the physics materials, drop offsets,
        // coin drag and push timing used throughout this class. push and desk are assigned before
        // init is called.
        m_coinparma = GameObjectUtils.GetOrCreateComponent<CoinTest>(m_coinFatherGo);
        m_coinparma.pushGo = m_pushGo;
        m_coinparma.deskGo = m_deskGo;
        m_coinparma.init();

        m_deskGo.GetComponent<Collider>().material = m_coinparma.deskpysic;
        m_pushGo.GetComponent<Collider>().material = m_coinparma.pushpysic;

        Rigidbody rigbody = m_pushGo.GetComponent<Rigidbody>();
        // Continuous dynamic detection on the moving pusher keeps it from passing through coins
        // between physics steps.
        rigbody.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;

        GameObject goleft = m_backsceen.FindObject("desk_left");
		GameObject goright = m_backsceen.FindObject("desk_right");
        GameObject gofront = m_backsceen.FindObject("desk_front");

        m_backsceen.FindObject("wall_1").GetComponent<Collider>().material = m_coinparma.defaultpysic;
        m_backsceen.FindObject("wall_2").GetComponent<Collider>().material = m_coinparma.defaultpysic;
        m_backsceen.FindObject("wall_3").GetComponent<Collider>().material = m_coinparma.defaultpysic;
        m_backsceen.FindObject("wall_4").GetComponent<Collider>().material = m_coinparma.defaultpysic;
        m_backsceen.FindObject("wall_5").GetComponent<Collider>().material = m_coinparma.defaultpysic;
        m_backsceen.FindObject("wall_6").GetComponent<Collider>().material = m_coinparma.defaultpysic;

        // x bounds come from the left and right markers, and z runs from desk_front's z as the
        // minimum to desk_left's z as the maximum.
        m_deskminx = goleft.transform.localPosition.x;
        m_deskmaxx = goright.transform.localPosition.x;

        m_deskminwordx = goleft.transform.position.x;
        m_deskmaxwordx = goright.transform.position.x;

        m_deskmaxz = goleft.transform.localPosition.z;
        m_deskminz = gofront.transform.localPosition.z;

        GameObject dropboxGo = m_backsceen.FindObject("dropbox");
        CoinDropBox dropbox = GameObjectUtils.GetOrCreateComponent<CoinDropBox>(dropboxGo);
        dropbox.type = showtype;

        GameObjectUtils.GetOrCreateComponent<CoinDropDesk>(m_pushGo);
        GameObjectUtils.GetOrCreateComponent<CoinDropDesk>(m_deskGo);

        // Desk setup ends in onInitDeskLeave. The push loop never ends by itself and runs until
        // the panel's tasks stop.
        StartTask("initDesk", initDeskObject(m_backsceen.FindObject("items")));
        StartTask("PushTask", _PushTask());

        flag = !(showtype == OPE_TYPE);
        if (flag)
        {
            return;
        }
		updateCardPic();
    }

    /// <summary>
    /// Moves the pusher along z from push_start to push_dest and back, waits push_wait_time, then
    /// saves coin positions. The easing and timing values are read from m_coinparma at the start of
    /// each cycle.
    /// </summary>
    IEnumerator _PushTask()
    {
        GameObject startGo = m_backsceen.FindObject("push_start");
        m_pushDestGo = m_backsceen.FindObject("push_dest");

        Transform t1 = startGo.transform;
        Transform t2 = m_pushDestGo.transform;
        Transform t3 = m_pushGo.transform;

        float zstart = t1.localPosition.z;
        float zstop = t2.localPosition.z;

        while (true)
        {
            CoinTest myparma = m_coinparma;

            yield return Task.Call(EffectMovePos(t3, zstart, zstop, myparma.pushout_time, false
                    , EaseUtils.GetEaseFunc(myparma.pushout_eastype, myparma.pushout_intype)));

            yield return Task.Call(EffectMovePos(t3, zstop, zstart, myparma.pushin_time, false
                    , EaseUtils.GetEaseFunc(myparma.pushin_eastype, myparma.pushin_intype)));

            yield return myparma.push_wait_time;

            PluginMM.coindozer.model.SavePosConfig(m_coinFatherGo, showtype);
        }
    }
    /// <summary>
    /// Lerps only the z of localPosition from zstart to zstop, using the eased rate from
    /// TweenUtils; x and y are kept. The loop ends after the frame in which the rate reaches 1.
    /// </summary>
    public static System.Collections.IEnumerator EffectMovePos(Transform transform, float zstart,float zstop, float duration, bool use_real_time = false, easing.EaseFunc func = null)
    {
        float start_time = TweenUtils.GetTimeNow(use_real_time);
        while (true)
        {

            float rate = TweenUtils.GetRate(start_time, use_real_time, duration, func);

            float newz=Mathf.Lerp(zstart, zstop, rate);
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, newz);
            if (rate >= 1)
            {
                break;
            }
            yield return null;
        }
        
    }
    /// <summary>
    /// Builds a log string such as "[101] x2,[102] x1," with one entry per item; a null list gives
    /// an empty string.
    /// </summary>
    public static string getItemStr(List<PackCoinDozer.Equips> items)
    {
    			System.Text.StringBuilder sb = new System.Text.StringBuilder();
    
    			bool flag = items != null;
    			if (flag)
    			{
    				for (int i = 0; i < items.Count; i++)
    				{
    					sb.Append(string.Format("[{0}] x{1},", items[i].equip_id, items[i].equip_num));
					}
    			}
    
    			return sb.ToString();
    }

    /// <summary>
    /// Clones the template under the coins parent, activates it, names it coinitem_&lt;equip_id&gt;
    /// and places it in local or world space. The rigidbody takes its mass from the config and its
    /// drag from CoinTest, with continuous detection and physics enabled. Coin and box types get
    /// their physics material; other types keep the template's material.
    /// </summary>
    public GameObject DropItem(CoinDozerBase coininfo, GameObject itemgo, Vector3 pos, bool worldpos=false)
    {
        GameObject go;

        go = (GameObject.Instantiate(itemgo) as GameObject);
        
        go.transform.SetParent(m_coinFatherGo.transform, false);

        go.SetActive(true);

		go.name = "coinitem_" + coininfo.equip_id.ToString();
        
		bool flag = !worldpos;
        if (flag)
        {
            go.transform.localPosition = pos;
        }
        else
        {
            go.transform.position = pos;
        }

        Rigidbody ccc = go.GetComponent<Rigidbody>();
        ccc.mass = (float)coininfo.mass;
        ccc.drag = m_coinparma.coin_drag;
        ccc.angularDrag = m_coinparma.coin_angularDrag;
        ccc.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
        ccc.isKinematic = false;

        Collider goCollider = go.GetComponent<Collider>();
        if (coininfo.type == NomalCoin)
        {
            goCollider.material = m_coinparma.coinpysic;
        }
        else if (coininfo.type == BoxCoin || coininfo.type == MinBoxCoin)
        {
            goCollider.material = m_coinparma.boxpysic;
        }

		return go;
	}


    /// <summary>
    /// Returns the config's resGo when it is set; otherwise it looks up the child named res_3d
    /// under the items object. It returns null before the scene has loaded, and logs when the child
    /// is not found.
    /// </summary>
    public GameObject Get3dItem(CoinDozerBase coininfo)
    {
        if (!m_sceneLoadFlag)
        {
            return null;
        }

        if (coininfo.resGo != null)
        {
            return coininfo.resGo;
        }

        GameObject itemgo = mygui_ext.FindChild(m_itemsGo, coininfo.res_3d, false, true);

		if (itemgo == null)
		{
			Log.LogError("nofind {0}", coininfo.res_3d);
		}

		return itemgo;
    }
	
	/// <summary>
	/// The leave action is registered first, so onInitDeskLeave runs when the task ends.
	/// coindozerP3 is instantiated under the items object, and in OPE_TYPE the effect prefab is
	/// added after it.
	/// </summary>
	IEnumerator initDeskObject(GameObject fatherGo)
	{
		Task.SetLeave (() => {
			onInitDeskLeave();
		});
		yield return Task.Call(EggStateManager.initGameObject(fatherGo, "prefabs/ui/coindozerP3", true));
		
		bool ll=showtype!=CoindozerPanel.OPE_TYPE;
		if (ll) {
			yield break;
		}
		
		yield return Task.Call(EggStateManager.initGameObject(fatherGo, "prefabs/effects/p_ui_duizhanjiesuanjiangli", true));
    }

    /// <summary>
    /// Rebuilds the desk only if the model already holds haveitems. Otherwise the rebuild waits for
    /// the server update, which calls updateview with updatecoins set.
    /// </summary>
    void onInitDeskLeave()
    {
        CoinDozerModel model = PluginMM.coindozer.model;
        bool flag = model.haveitems == null;
        if (flag)
        {
            return;
        }
        initAllObject();
    }
	
	void initAllObject()
	{
		// Unity's Destroy takes effect at the end of the frame, so childCount stays the same
		// during this loop and every existing coin is removed.
		for(int i=0;i<m_coinFatherGo.transform.childCount;i++)
		{
			Transform tranobj = m_coinFatherGo.transform.GetChild(i);
			UnityEngine.Object.Destroy(tranobj.gameObject);
		}

        bool uselocal;
        List<CoinddozerPos> posdatalist;
		List<PackCoinDozer.Equips> localItems;

		if (showtype == NOMRAL_TYPE) {
            uselocal = m_model.useLocalFlag;
            posdatalist = m_model.LocalCoinPosList;
			localItems = m_model.haveitems;
		} else {
            uselocal = m_model.opeUseLocalFlag;
            posdatalist = m_model.OpeLocalCoinPosList;
			localItems = m_model.opehaveItems;
		}

        // With the local flag set, coins are restored at their saved positions and rotations.
        // Otherwise the server's item list is scattered randomly over the desk.
        if (uselocal)
        {
            for (int i = 0; i < posdatalist.Count; i++)
            {
                CoinddozerPos posinfo = posdatalist[i];

                CoinDozerBase coininfo = DB.CoinDozerBaseMap[posinfo.equipid];

                GameObject itemnewgo = Get3dItem(coininfo);
                GameObject pushItem = DropItem(coininfo, itemnewgo, new Vector3(posinfo.posx, posinfo.posy, posinfo.posz), false);

                pushItem.transform.localRotation = Quaternion.Euler(posinfo.anglex, posinfo.angley, posinfo.anglez);
            }
        }
        else
        {
            float posy = m_pushDestGo.transform.localPosition.y;
			for(int i=0;i<localItems.Count;i++){
				PackCoinDozer.Equips einfo=localItems[i];
                CoinDozerBase coinsinfo = DB.CoinDozerBaseMap[einfo.equip_id];
                GameObject suthingsGo = Get3dItem(coinsinfo);

                for (int j=0;j<einfo.equip_num;j++){
                    float x = UnityEngine.Random.Range(m_deskminx, m_deskmaxx);
                    float z = UnityEngine.Random.Range(m_deskminz, m_deskmaxz);

                    // Plain coins land at a random x and z, 0.3 above push_dest's height. Boxes
                    // are centred in x at push_dest's z plus dropCoinOffset, at a random height
                    // from 0.5 to 2.5 above it.
                    if (coinsinfo.type != BoxCoin && coinsinfo.type != MinBoxCoin)
                    {
                        DropItem(coinsinfo, suthingsGo, new Vector3(x, posy + 0.3f, z), false);
                    }
                    else
                    {
                        x = (m_deskminx + m_deskmaxx) / 2f;
                        float height = UnityEngine.Random.Range(0.5f, 2.5f);
                        Vector3 pos = new Vector3(x, posy + height, m_pushDestGo.transform.localPosition.z + m_coinparma.dropCoinOffset);
                        DropItem(coinsinfo, suthingsGo, pos, false);
                    }
				}
			}
		}

        // Set after every rebuild; together with m_sceneLoadFlag it lets checkClickArea accept
        // taps and attackEffect run.
        m_initDeskFlag = true;
	}
}
