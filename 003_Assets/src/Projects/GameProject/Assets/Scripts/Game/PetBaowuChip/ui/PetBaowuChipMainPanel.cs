/*
 * Drives a panel where the player picks a category from a side menu, sees the three items worn for
 * that category, assembles an item from collected chips and watches it fly into a bag. OnInit
 * builds the menu from PetBaowuChipControl.BAOWU_CHIP_SORT_IDS. OnShow subscribes to the model's
 * chip-update and mixture events and selects a category, and OnHide removes the same handlers.
 * Menu clicks (OnChange) and the CurrentSortID setter both end in SelectChipSort, which refreshes
 * the item list and the worn slots. A mixture event runs the fly animation coroutine, which asks
 * the model to refresh chips at its end, while chip updates recompute the menu flags through
 * UpdateSortNew.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using entity;

public partial class PetBaowuChipMainPanel : mygui2.MyPanel2 {

    /// <summary>
    /// Created in OnInit and the source of CurrentBaowuID, which the click, mixture and rob paths
    /// all act on.
    /// </summary>
    private BaowuListUILogic _baowuList;
    private MoneyBarLogic _moneybar;

    private PetBaowuChipModel _model;

    private List _menu_list;
	private ToggleGroup _menu_toggle;

    private GameObject _mian_zhan_obj;
    private RawImage _baowu_bg;

    /// <summary>
    /// Handed to _baowuList in OnInit and queried by FindCanQiangDuoItem for a chip slot that can
    /// be robbed.
    /// </summary>
    private BaowuChipUILogic _baowu_chip;

	/// <summary>
	/// Start point of the assembly animation; _bag lives under it and is the end point.
	/// </summary>
	private GameObject _ball_effect;
	private GameObject _bag;
    /// <summary>
    /// Zero means no category chosen yet, so OnShow falls back to 1031; Reset sets it back to zero.
    /// </summary>
    private int _currentSortID;
	private GameObject _new_equip;

    /// <summary>
    /// Keyed by "item" plus the sort id, filled by OnInitMenuList and read by UpdateSortNew, so
    /// both must build the key the same way.
    /// </summary>
    private Dictionary<string, GameObject> _menu_list_objects = new Dictionary<string, GameObject>();
	/// <summary>
	/// True from the start of _PowerBallEffect until OnPowerBallEffectLeave clears it.
	/// </summary>
	public bool IsPlayingEffect;
    /// <summary>
    /// Time.time of the last countdown refresh, used to throttle OnUpdate.
    /// </summary>
    private float _lastUpdateTime;

    protected override void OnInit(){
        _baowuList = new BaowuListUILogic(this);
		_moneybar = new MoneyBarLogic(this.FindChild("money_bar"),false,MoneyMask.Gold | MoneyMask.Silver | MoneyMask.Naili);
		SetText ("e_title", Lang.GetString(FuncDesc.GetDescId(43)));

        _menu_list = FindChild<ScrollRect>("yuanfen/left").FindChild<List>("menu_list");

        // Emptied before UpdateItems, because OnInitMenuList refills it for each menu item.
        _menu_list_objects.Clear();

		List<int> sortIDs = new List<int>();
        foreach (int id in PetBaowuChipControl.BAOWU_CHIP_SORT_IDS)
        {
            sortIDs.Add(id);
        }
		// OnInitMenuList is passed as the per-item callback, so every sort id gets its name, data
		// and sprites there.
		_menu_list.UpdateItems<int> (sortIDs, OnInitMenuList);

        _menu_toggle = _menu_list.GetComponent<ToggleGroup>();
		_menu_toggle.SelectItemByIndex (0);

        _mian_zhan_obj = FindChild("mian_zhan");
        _baowu_bg = FindChild<RawImage>("baowu_bg");

        _baowu_chip = new BaowuChipUILogic(FindChild("chips_list"), this);
        // Lets the list logic work with the chips list logic built one line above, so the two must
        // be created in this order.
        _baowuList.InitChipCanvas(this, _baowu_chip);

		_ball_effect = FindChild("Panel_Lower/attributes/center/effect");
		_bag = _ball_effect.FindChild("bag_gold");
		// The bag stays hidden until the assembly animation shows it.
		_bag.SetActive (false);

		_new_equip = FindChild("Panel_Lower/attributes/center/new_equip");

        SetText("btn_zibao", Lang.GetString("msg_petbaowu_getBaowu"));
        FindChild("e_increase", false).SetActive(false);
    }

    protected override void OnTerm(){ 
        // Drops the references to menu items so UpdateSortNew finds nothing to flag after the
        // panel is torn down.
        _menu_list_objects.Clear(); 
    }

	public void Reset(){
		_currentSortID = 0;
	}

	protected override void OnShow(){
		// The model is fetched on first show and kept; OnHide relies on it being set here.
		if (_model == null){
			_model = PluginMM.petBaowuChipControl.model;
        }
        // Each subscription here is matched by a removal in OnHide, so handlers are not added
        // twice on the next show.
        _model.OnMyChipDataUpdate += HandleOnMyChipDataUpdate;
        _model.OnMixtureEvent += OnMixture;

		if (_new_equip != null) 
        {
			_new_equip.SetActive (false);
		}

        // A category kept from an earlier visit or set through CurrentSortID while hidden is shown
        // again; otherwise 1031 is used.
        if (_currentSortID != 0)
        {
            SelectChipSort(_currentSortID);
        }
        else
        {
			SelectChipSort (1031);
        }

		if (_bag != null) {
			_bag.SetActive (false);
		}

        // Menu flags are computed on every show because chip data may have changed while the panel
        // was hidden.
        CheckRedDot();
		UpdateSortNew ();
    }

    protected override void OnHide()
    {
        _model.OnMyChipDataUpdate -= HandleOnMyChipDataUpdate;
        _model.OnMixtureEvent -= OnMixture;
    }

    private void HandleOnMyChipDataUpdate()
    {
        UpdateSortNew();
    }

    /// <summary>
    /// Setting the same value does nothing; while the panel is hidden the value is only stored and
    /// OnShow applies it.
    /// </summary>
    public int CurrentSortID {
        get { return _currentSortID; }
        set {
            if (_currentSortID == value) return;
            _currentSortID = value;

            if (!Visible) return;
            SelectChipSort(_currentSortID);
        }
    }

	/// <summary>
	/// The qiyun block is hidden for sort 1030; the field is set before the list refresh so
	/// CurrentSortID reads the new value during it.
	/// </summary>
	private void SelectChipSort(int sort_id){
		SetActive("Panel_Lower/attributes/left/qiyun", sort_id != 1030);

		_currentSortID = sort_id;
		_menu_list.SelectItemByData(sort_id, true, true);
		_baowuList.ShowBaowuList (_currentSortID);
		UpdateYiZhuangbeiBaowu(sort_id);
	}

    /// <summary>
    /// Fills the three worn-item slots of a category: position 0 goes to the left item, 1 to the
    /// right and 2 to the center, and a missing map or position shows an empty icon with id 0.
    /// </summary>
    private void UpdateYiZhuangbeiBaowu(int sort_id)
    {
        GameObject yuanfen = FindChild("Panel_Lower/attributes/left/qiyun", false);
        yuanfen.SetText(Lang.GetString("msg_pet_equip_find_not"));
        GameObject gongming = yuanfen.FindChild("list/left/item", false);
        GameObject youqing = yuanfen.FindChild("list/right/item", false);
        GameObject muzhi = yuanfen.FindChild("list/center/item", false);

        // Labels are hidden first so a label shown for an earlier category does not stay.
        gongming.SetActive("quality/effect/lbl_effect", false);
        youqing.SetActive("quality/effect/lbl_effect", false);
        muzhi.SetActive("quality/effect/lbl_effect", false);

        Dictionary<int, PetBaowuItem> petEquip = PluginMM.petEquipControl.GetPetBaowuItemsBySort(sort_id);

        int gongming_id = 0;
        int youqing_id = 0;
        int muzhi_id = 0;
        
        if (petEquip == null || !petEquip.ContainsKey(0))
        {
            gongming.FindChild("quality/equip_m", false).SetEquipIconAndActive(0);
            gongming.SetEquipQulityBg(0);
        }
        else
        {
            gongming_id = petEquip[0].equip_id;
            gongming.FindChild("quality/equip_m", false).SetEquipIconAndActive(gongming_id);
            gongming.SetEquipQulityBg(gongming_id);
        }
        if (petEquip == null || !petEquip.ContainsKey(1))
        {
            youqing.FindChild("quality/equip_m", false).SetEquipIconAndActive(0);
            youqing.SetEquipQulityBg(0);
        }
        else
        {
            youqing_id = petEquip[1].equip_id;
            youqing.FindChild("quality/equip_m", false).SetEquipIconAndActive(youqing_id);
            youqing.SetEquipQulityBg(youqing_id);
        }
        if (petEquip == null || !petEquip.ContainsKey(2))
        {
            muzhi.FindChild("quality/equip_m", false).SetEquipIconAndActive(0);
            muzhi.SetEquipQulityBg(0);
        }
        else
        {
            muzhi_id = petEquip[2].equip_id;
            muzhi.FindChild("quality/equip_m", false).SetEquipIconAndActive(muzhi_id);
            muzhi.SetEquipQulityBg(muzhi_id);
        }

        // The right and center slots show their label when max_hp2 and max_hp3 of the role are
        // zero or below.
        if (PluginMM.role.model.role.max_hp2 <= 0)
        {
            youqing.SetActive("quality/effect/lbl_effect", true);
        }
        if (PluginMM.role.model.role.max_hp3 <= 0)
        {
            muzhi.SetActive("quality/effect/lbl_effect", true);
        }
   }

    /// <summary>
    /// For every category, sets two menu flags: flag_new when some item of it has every needed chip
    /// in enough stack, and flag when the highest item quality is at least 3 and above the lowest
    /// quality worn across positions 0 to 2.
    /// </summary>
    private void UpdateSortNew()
    {
        List<int> list = new List<int>();
        list.Add(0);
        list.Add(1);
        list.Add(2);

        foreach (int sort in PetBaowuChipControl.BAOWU_CHIP_SORT_IDS)
        {
            string panelName = string.Format("item{0}", sort);
            bool hasNew = false;//是否有新的可装备的残片宝物缘分
            List<EquipBase> chips_list = _model.GetBaowuChipsForBaowu(sort);
            if (chips_list != null && chips_list.Count > 0)
            {
                foreach (EquipBase chip in chips_list)
                {
                    int chip_id = chip.id;
                    bool isEnoughResource = true;
                    Dictionary<int, ChPetBaowuChip> bawu_chips = _model.GetBaowuChips(chip_id);
                    // An item whose need_baowu_chip_ids is empty keeps isEnoughResource true and
                    // so counts as ready; one missing or short chip stops the check for that item.
                    foreach (DictionaryEntry need_chip in chip.need_baowu_chip_ids)
                    {
                        int need_chip_id = 0;
                        int need_chip_count = 0;
                        if (bawu_chips != null)
                        {
                            need_chip_id = ConvertUtils.ToInt(need_chip.Key.ToString());
                            need_chip_count = ConvertUtils.ToInt(need_chip.Value.ToString());
                            if (bawu_chips.ContainsKey(need_chip_id) && bawu_chips[need_chip_id].stack_num >= need_chip_count)
                            {
                                isEnoughResource = true;
                            }
                            else
                            {
                                isEnoughResource = false;
                                break;
                            }
                        }
                        else
                        {
                            isEnoughResource = false;
                            break;
                        }
                    }
                    if (isEnoughResource)
                    {
                        hasNew = true;
                        break;
                    }
                }
            }

            bool showNew = false;//需要提示有未镶嵌残片的宝物

            // Category 1030 never raises the flag indicator.
            if (sort != 1030)
            {
                int qiang_dot_baowu = 0;
                List<EquipBase> baowulist = _model.GetBaowuChipsForBaowu(sort);
                if (baowulist != null)
                {
                    foreach (EquipBase baowu in baowulist)
                    {
                        if (baowu.quality > qiang_dot_baowu)
                        {
                            qiang_dot_baowu = baowu.quality;
                        }
                    }
                }
                // Seed for the minimum worn quality; an empty position drives it to 0. Example:
                // highest quality 5 with worn qualities 4, 6 and 3 gives a minimum of 3, and 5 > 3
                // sets showNew; with any position empty the minimum is 0 and any highest quality
                // of 3 or more sets it.
                int max_once_baowu = 99;

                Dictionary<int, PetBaowuItem> petEquip = PluginMM.petEquipControl.GetPetBaowuItemsBySort(sort);

                int equip_id = 0;
                foreach (int position in list)
                {
                    if (petEquip == null || !petEquip.ContainsKey(position))
                    {
                        max_once_baowu = 0;
                    }
                    else
                    {
                        equip_id = petEquip[position].equip_id;
                        if (equip_id > 0)
                        {
                            EquipBase equip_wear_once = DB.EquipBaseMap[equip_id];
                            if (equip_wear_once.quality < max_once_baowu)
                            {
                                max_once_baowu = equip_wear_once.quality;
                            }
                        }
                        else
                        {
                            max_once_baowu = 0;
                            break;
                        }
                    }
                }

                if (qiang_dot_baowu > max_once_baowu && qiang_dot_baowu >= 3)
                {
                    showNew = true;
                }
            }

            // A ready-to-assemble item takes priority, so at most one of the two flags is on.
            if (hasNew)
            {
                showNew = false;
            }

            // Only menu items created in OnInitMenuList are updated.
            if (_menu_list_objects.ContainsKey(panelName))
            {
                var item = _menu_list_objects[panelName];
                item.SetActive("flag", showNew, true);
                item.SetActive("flag_new", hasNew, true);
            }
        }
    }

	/// <summary>
	/// The name must match the "item{0}" key in UpdateSortNew, and the data set here is what
	/// OnChange reads back and SelectItemByData matches on.
	/// </summary>
	private void OnInitMenuList(GameObject item, int sort_id){
		item.name = "item" + sort_id;
		item.SetData(sort_id);
		item.FindChild ("left/tag_eft", false).SetSprite("pet_baowu_fate_" + sort_id.ToString());
		item.FindChild ("left/img", false).SetSprite("pet_baowu_fate_"+sort_id.ToString()+"_icon");
		_menu_list_objects[item.name] = item;
    }

    protected override void OnChange(string id)
    {
        if (!Visible) return;

        // Only changes of the menu list select a category; the toggle data is cast to int, so it
        // must be the int set in OnInitMenuList.
        if (id != "menu_list") return;

        int sort_id = (int)((_menu_toggle.GetFirstSelected() as Toggle).GetData());
        SelectChipSort(sort_id);
    }

    public int CurrentBaowuID {
        get { return _baowuList.CurrentBaowuID; }
    }

    /// <summary>
    /// Qualities come in pairs per background; any quality outside 1 to 10 leaves the current
    /// background as it is.
    /// </summary>
    public void SetBaowuBG(int baowu_id)
    {
        EquipBase baowu = DB.EquipBaseMap[baowu_id];
        switch (baowu.quality)
        {
            case 3:
            case 4:
                _baowu_bg.SetRawImage("jlzt_lanse");
                break;
            case 1:
            case 2:
                _baowu_bg.SetRawImage("jlzt_bailong");
                break;
            case 5:
            case 6:
                _baowu_bg.SetRawImage("jlzt_zise");
                break;
            case 7:
            case 8:
                _baowu_bg.SetRawImage("jlzt_jinlong");
                break;
            case 9:
            case 10:
                _baowu_bg.SetRawImage("jlzt_caihong");
                break;
        }
    }

	/// <summary>
	/// Runs on the model's mixture event: picks the effect by the quality of the current item (1 to
	/// 4 share one), plays a sound, puts the item picture on _new_equip and starts the fly
	/// animation toward the bag.
	/// </summary>
	private void OnMixture(){

		EquipBase baowu = DB.EquipBaseMap [CurrentBaowuID];

		int quality = baowu.quality;
		switch (quality) {
		case 1:
		case 2:
			PlayEffect ("fx_criticalhit", _ball_effect, Vector2.zero, 2, -5);
			break;
		case 3:
		case 4:
			PlayEffect ("fx_criticalhit", _ball_effect, Vector2.zero, 2, -5);
			break;
		case 5:
		case 6:
			PlayEffect ("fx_crushlv1", _ball_effect, Vector2.zero, 2, -5);
			break;
		case 7:
		case 8:
			PlayEffect ("fx_crushlv2", _ball_effect, Vector2.zero, 2, -5);
			break;
		case 9:
		case 10:
			PlayEffect ("fx_crushlv3", _ball_effect, Vector2.zero, 2, -5);
			break;
		}

		SoundManager.PlayUISound (50018);

		_new_equip.FindChild ("equip_pic", false).SetRawImage (baowu.pic_id.ToString ());

		StartTask("power_ball_effect", _PowerBallEffect(_ball_effect, 1, _bag.transform.position));
	}

	/// <summary>
	/// Waits 500, flies and shrinks _new_equip from go to the bag, hides it, then shrinks the bag
	/// to 0.1 and refreshes the model. With fly_time 1 the tweens get 1 - 0.3 = 0.7 and the wait
	/// after starting them is 1 * 1000 - 550 = 450, followed by 300.
	/// </summary>
	private IEnumerator _PowerBallEffect(GameObject go,float fly_time,Vector3 dst_pos_in){

		// Registers OnPowerBallEffectLeave as the task's leave handler, which clears
		// IsPlayingEffect and hides both objects.
		Task.SetLeave(OnPowerBallEffectLeave);
		IsPlayingEffect = true;
		yield return 500;

		_new_equip.SetActive (true);
		_new_equip.transform.localScale = Vector3.one;

		var parentTransform = _new_equip.transform as RectTransform;
		parentTransform.anchoredPosition = new Vector2(0, 40);
		_bag.SetActive (true);
		_bag.transform.localScale = Vector3.one;

		// The target is copied, set to _new_equip's depth so the move stays in its plane, and
		// raised by 0.08.
		Vector3 dst_pos = new Vector3(dst_pos_in.x, dst_pos_in.y, dst_pos_in.z);
		Vector3 src_pos = go.transform.position;
		dst_pos.z = _new_equip.transform.position.z;
		dst_pos.y += 0.08f;
		Task.RunSubTask(TweenUtils.EffectMovePos(_new_equip.transform, src_pos, dst_pos, fly_time - 0.3f, false, null));
		Task.RunSubTask(TweenUtils.Scale(_new_equip.transform as RectTransform, Vector2.one, new Vector2 (0.3f, 0.3f), fly_time - 0.3f, false, null));

		int time = (int)(fly_time * 1000 - 550);
		yield return time;

		time = 300;
		yield return time;
		_new_equip.SetActive (false);

		var scale = 1.0f;
		// Scale falls by 4 per second of frame time, so shrinking from 1 to 0.1 takes about 0.9 /
		// 4 = 0.225 seconds, then it is clamped at 0.1.
		while (scale > 0.1f) {
			scale -= Time.deltaTime * 4;
			if (scale < 0.1f) {
				scale = 0.1f;
			}
			_bag.transform.localScale = new Vector3(scale,scale,scale);
			yield return 0;
		}

		// Chip data is refreshed only after the animation, so the counts change once the item has
		// reached the bag.
		_model.RereshChipsItem ();
		time = 300;
		yield return time;
	}

    /// <summary>
    /// The qiyun line appears only when fate_title is set; for sort 1030 the intro text replaces
    /// the attribute list, and every attribute is followed by a line break.
    /// </summary>
    public void SetBaowuInfo(int baowu_id)
    {
        EquipBase baowu = DB.EquipBaseMap[baowu_id];
		SetText("title", EquipUtils.GetColorEquipTitle(baowu.id) );

        if (!string.IsNullOrEmpty(baowu.fate_title))
        {
            SetActive("left/qiyun", true);
            SetText("left/qiyun", PetEquipUtils.GetEquipYuanfenString(baowu_id));
        }
        else
        {
            SetActive("left/qiyun", false);
        }

        string info = "";
        if (baowu.equip_sort_id != 1030)
        {
            List<string> attrs = PluginMM.equipControl.GetEquipBasicAttribString(baowu_id);
            for (int i = 0; i < attrs.Count; i++)
            {
                info += attrs[i];
                if (i % 2 == 1) info += "\n";
                else info += "\n";
            }
        }
        else
        {
            info = baowu.intro;
        }

        SetText("intro", info);

    }

    protected override void OnUpdate()
    {
        // Nothing to count down before OnShow has set the model or when the timer object is
        // missing.
        if (_model == null || _mian_zhan_obj == null) return;

        // The countdown text is rebuilt at most once every 0.5 seconds.
        if (Time.time - _lastUpdateTime < 0.5f) return;
        _lastUpdateTime = Time.time;

        // Remaining seconds are the expiry minus server time in seconds; for example 3725 shows as
        // 1 hour, 2 minutes, 5 seconds, and zero or below hides the timer.
        int max_time = (int)(_model.Mianzhan_expire - TimeUtils.GetServerTimeMs() / 1000);
        if (max_time <= 0)
        {
            _mian_zhan_obj.SetActive(false);
            return;
        }
        int hour = max_time / 3600;
        int minute = max_time % 3600 / 60;
        int second = max_time % 3600 % 60;
        mygui_ext.SetTextAndActive(_mian_zhan_obj, Lang.GetString("msg_petbaowu_remain_time", hour, minute, second));
    }

    /// <summary>
    /// The assemble and choose buttons are shown one at a time, but while function 173 is not open
    /// the choose button stays hidden in either case.
    /// </summary>
    public void SetMixtureVisable(bool b)
    {
        SetActive("btn_zibao", b);
        if (!PluginMM.func_open.IsFuncOpen(173))
        {
            SetActive("btn_choose_opponent", false);
            return;
        }

        SetActive("btn_choose_opponent", !b);
        return;
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_zibao")
        {
            // Assembly is asked of the model only when the control allows it; otherwise a tip is
            // shown.
            if (!PluginMM.petBaowuChipControl.IsCanMixtureBaowu(CurrentBaowuID))
            {
                BaseMM.notice.ShowTip(Lang.GetString("msg_petbaowu_resetAll"));
                return;
            }
            _model.BwMixture(CurrentBaowuID);
            return;
        }

        if (id == "btn_choose_opponent")
        {
            // Auto rob needs an endurance of at least 2; with less the purchase panel opens
            // instead.
            if (PluginMM.role.model.role.endurance >= 2)
            {
                _model.AutoRob(CurrentBaowuID);
                return;
            }
            PluginMM.shop.ShowBuyNailiEnterPanel(1);
            return;
        }

        if (id == "btn_mianzhan")
        {
            UseMianzhanPanel.ShowMianzhanPanel();
            return;
        }

        if (id == "e_get")
        {
            ShowQianduoLog();
            return;
        }

        if (id == "btn_quit")
        {
            PluginMM.wanfa.ExitWanfa();
            return;
        }
    }

    /// <summary>
    /// Back leaves the mode and reports the press as handled.
    /// </summary>
    public override bool OnPressBack()
    {
        PluginMM.wanfa.ExitWanfa();
        return true;
    }

    private void CheckRedDot()
    {
        PackCounters.counter petBaoWuBeiqiangCounter = PluginMM.counter.GetCounter(105);
        string panelName = "btn_e_get";
        // Counter 105 missing or at zero removes the btn_e_get flag; any other count adds it.
        bool hasPetChip = petBaoWuBeiqiangCounter == null || petBaoWuBeiqiangCounter.count == 0;

        if (hasPetChip)
        {
            RemoveRedDot();
        }
        else
        {
			mygui2.UILogic.AddFlag (panelName);
        }
    }

    private void RemoveRedDot()
    {
        string panelName = "btn_e_get";
		mygui2.UILogic.RemoveFlag (panelName);
    }

    public GameObject FindCanQiangDuoItem()
    {
        return _baowu_chip.GetItemCanRot();
    }

    /// <summary>
    /// The rob panel opens only when the current item's chip is not owned, meaning absent or at a
    /// stack of zero or below; an owned chip shows a tip with its title.
    /// </summary>
    public void ShowRobPanel(int chip_equip_id)
    {
        Assert.AssertTrue(chip_equip_id != 0);
        Dictionary<int, ChPetBaowuChip> chipOwns = PluginMM.petBaowuChipControl.model.GetBaowuChips(CurrentBaowuID);
        bool isLocked = (chipOwns != null && chipOwns.ContainsKey(chip_equip_id)) ? chipOwns[chip_equip_id].stack_num <= 0 : true;

        if (isLocked)
        {
            PluginMM.petBaowuChipControl.ShowQiangduoPanel(chip_equip_id);
            return;
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("msg_petbaowu_needLock", DB.EquipBaseMap[chip_equip_id].title));
            return;
        }
    }

    /// <summary>
    /// Opening the log also clears the btn_e_get flag set by CheckRedDot.
    /// </summary>
    private void ShowQianduoLog()
    {
        PluginMM.petBaowuChipControl.ShowBeiqiangLogPanel();
        RemoveRedDot();
    }

    private void OnPowerBallEffectLeave(){
		IsPlayingEffect = false;
		_bag.SetActive (false);
		_new_equip.SetActive (false);
	}
}
