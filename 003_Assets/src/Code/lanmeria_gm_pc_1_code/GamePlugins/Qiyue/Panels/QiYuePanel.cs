/*
 * Builds a contract shop panel from DB.ShouhunShopQiyueList. At init it sorts every entry into one
 * of three maps (pet, nvshen, yalong), keyed by sub-tab. OnShow subscribes to the model's
 * EventInfoUpdate and redraws; OnHide unsubscribes. OnClick sends tab buttons to the Set*Select
 * methods, which change the current tabs and call UpdateUI, and UpdateUI fills the matching List
 * through a per-type item callback. Each callback and each red-dot method applies the same three
 * tests (bought via buyed_list, unlocked by the entry's cond, affordable with shouhun), and
 * SighQiyue runs the pet order check, balance check and confirmation before calling _model.Sign.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using mygui2;
using System;
using entity;

/// <summary>
/// 契约面板
/// </summary>
public class QiYuePanel : MyPanel2
{
    /// <summary>
    /// OnInit sets this bar's money mask to silver and shouhun by dereferencing it, so it has to be
    /// non-null before OnInit runs.
    /// </summary>
    MoneyBarLogic _moneybar;

    /// <summary>
    /// Top-level tabs. _current_main_tab is never initialised, so it starts at pet (0).
    /// </summary>
    private enum MainTab
    {
        pet = 0,
        nvshen,
        yalong
    }

    /// <summary>
    /// These values are produced by casting pet_sort_id in InitCSVData, so they must equal the
    /// table's sort ids: xuezu 3, fashi 4, zhanshi 5, shenming 6.
    /// </summary>
    private enum PetTab
    {
        xuezu = 3,
        fashi,
        zhanshi,
        shenming,
    }

    /// <summary>
    /// These values come from casting GoddessBase.quality: zise 3, jinse 4, hongse 5. The
    /// declaration order does not match the numeric order.
    /// </summary>
    private enum NvShenTab
    {
        jinse = 4,
        zise = 3,
        hongse = 5,
    }

    /// <summary>
    /// These values come from casting YalongBase.quality, with greenlevel 1 up to goldlevel 4.
    /// </summary>
    private enum YalongTab
    {
        greenlevel = 1,
        bluelevel,
        purplelevel,
        goldlevel,
    }

    /// <summary>
    /// Holds one entry of a goddess contract's cond table: the goddess id it names and the level
    /// that goddess must reach. OnInitNvShenItem builds these for the nested conditions list.
    /// </summary>
    private class NvshenCondition
    {
        public int id;
        public int level;
    }

    private MainTab _current_main_tab;
    /// <summary>
    /// Records the last main tab that UpdateUI actually drew. UpdateUI puts _current_main_tab back
    /// to this value when the goddess or yalong function is not open.
    /// </summary>
    private MainTab _last_valid_tab;
    private PetTab _current_pet_tab = PetTab.xuezu;
    private NvShenTab _current_nvshen_tab = NvShenTab.jinse;
    private YalongTab _current_yalong_tab = YalongTab.greenlevel;

    /// <summary>
    /// UpdateUI looks these List widgets up on first use, and OnTerm clears them so the lookup runs
    /// again next time.
    /// </summary>
    private List _pet_list;
    private List _nvshen_list;
    private List _yalong_list;

    private QiYueModel _model;

    /// <summary>
    /// InitCSVData fills these maps. A sub-tab with no entries in the table gets no key at all.
    /// </summary>
    private Dictionary<PetTab, List<ShouhunShopQiyue>> _pet_data_map = new Dictionary<PetTab, List<ShouhunShopQiyue>>();
    private Dictionary<NvShenTab, List<ShouhunShopQiyue>> _nvshen_data_map = new Dictionary<NvShenTab, List<ShouhunShopQiyue>>();
    private Dictionary<YalongTab, List<ShouhunShopQiyue>> _yalong_data_map = new Dictionary<YalongTab, List<ShouhunShopQiyue>>();

    protected override void OnInit()
    {
        base.OnInit();
        // Cached for the item callbacks and for signing. Event subscription in OnShow and OnHide
        // goes through PluginMM.qiyue.model directly.
        _model = PluginMM.qiyue.model;
        _moneybar.MoneyMask = MoneyMask.Silver | MoneyMask.ShouHun;
        _depth = 3000;
        _show_mode = ShowMode.HideOther;
        // The maps are built only here, so they reflect the table as it was at init.
        InitCSVData();
    }

    protected override void OnTerm()
    {
        _pet_list = null;
        _nvshen_list = null;
        _yalong_list = null;
    }

    /// <summary>
    /// 初始化csv数据
    /// </summary>
    private void InitCSVData()
    {
        // The maps are cleared first so that running this again does not add the same entries
        // twice.
        _pet_data_map.Clear();
        _nvshen_data_map.Clear();
        _yalong_data_map.Clear();
        foreach (var item in DB.ShouhunShopQiyueList)
        {
            // type_id 1 is a pet contract, 2 is a goddess contract and 3 is a yalong contract. Any
            // other type is dropped.
            switch (item.type_id) {
            case 1:
            {
                // The sort id is cast straight to a sub-tab; for example, pet_sort_id 4 files the
                // entry under fashi.
                PetTab tab = (PetTab)item.pet_sort_id;
                if (!_pet_data_map.ContainsKey(tab))
                {
                    _pet_data_map[tab] = new List<ShouhunShopQiyue>();
                }
                _pet_data_map[tab].Add(item);
                break;
            }
            case 2:
            {
                // A goddess entry with result_goddess 0 names no goddess and is skipped.
                if (item.result_goddess == 0)
                {
                    break;
                }
                GoddessBase data = DB.GoddessBaseMap[item.result_goddess];
                // The sub-tab is the goddess's quality; for example, quality 3 goes to zise.
                NvShenTab tab = (NvShenTab)data.quality;
                if (!_nvshen_data_map.ContainsKey(tab))
                {
                    _nvshen_data_map[tab] = new List<ShouhunShopQiyue>();
                }
                _nvshen_data_map[tab].Add(item);
                break;
            }
            case 3:
            {
                // A yalong entry with yalong_id 0 is skipped.
                if (item.yalong_id == 0)
                {
                    break;
                }
                YalongBase data = DB.YalongBaseMap[item.yalong_id];
                // The sub-tab is the yalong's quality; for example, quality 2 goes to bluelevel.
                YalongTab tab = (YalongTab)data.quality;
                if (!_yalong_data_map.ContainsKey(tab))
                {
                    _yalong_data_map[tab] = new List<ShouhunShopQiyue>();
                }
                _yalong_data_map[tab].Add(item);
                break;
            }
            default:
                break;
            }
        }
    }

    protected override void OnShow()
    {
        // The handler is added on every show and removed in OnHide, so the two calls must stay
        // paired or updates would run more than once.
        PluginMM.qiyue.model.EventInfoUpdate += HandleEventSelfInfoUpdate;
        UpdateRedDot();
        UpdateUI();
        // pic_point is hidden only when the yalong function is Disabled. In every other state the
        // method returns and leaves pic_point as it is.
        FuncOpenState state = PluginMM.func_open.GetFuncOpenState(FuncOpen.YALONG);
        bool is_disabled = state == FuncOpenState.Disabled;
        if (!is_disabled)
        {
            return;
        }
        FindChild("pic_point").SetActive(false);
    }

    /// <summary>
    /// Only change id "1" is checked. Clicking btn_tab_god or btn_tab_yalong while that function is
    /// unavailable cancels the change through _cur_event_data and shows the required level.
    /// </summary>
    protected override void OnPreChange(string id)
    {
        if (id != "1")
        {
            base.OnPreChange(id);
            return;
        }
        UIBehaviour item = _cur_event_data.item;
        if (item != null && item.gameObject.name == "btn_tab_god")
        {
            bool hasOpenNvshen = PluginMM.func_open.IsFuncOpen(FuncOpen.NVSHEN);
            if (!hasOpenNvshen)
            {
                // When the change is cancelled on the goddess path, the method returns before
                // calling base.OnPreChange.
                _cur_event_data.canceled = true;
                BaseMM.notice.ShowTip(Lang.GetString("function_open_condition_level", PluginMM.func_open.GetLevelLimit(FuncOpen.NVSHEN)), false, false);
                return;
            }
        }
        if (item != null && item.gameObject.name == "btn_tab_yalong")
        {
            FuncOpenState state = PluginMM.func_open.GetFuncOpenState(FuncOpen.YALONG);
            // For yalong only the Lock state cancels the change. After the tip, the code still
            // falls through to base.OnPreChange with canceled set.
            if (state == FuncOpenState.Lock)
            {
                _cur_event_data.canceled = true;
                BaseMM.notice.ShowTip(Lang.GetString("function_open_condition_level", PluginMM.func_open.GetLevelLimit(FuncOpen.YALONG)), false, false);
            }
        }
        base.OnPreChange(id);
    }

    protected override void OnHide()
    {
        PluginMM.qiyue.model.EventInfoUpdate -= HandleEventSelfInfoUpdate;
    }

    private void HandleEventSelfInfoUpdate()
    {
        // Updates are ignored while the panel is hidden. OnShow redraws on its own anyway.
        if (Visible)
        {
            UpdateRedDot();
            UpdateUI();
        }
    }

    /// <summary>
    /// Draws the list for the current main tab, looking up the List widget on first use.
    /// _last_valid_tab is recorded only after a successful draw.
    /// </summary>
    private void UpdateUI()
    {
        MainTab tab = _current_main_tab;
        switch (tab)
        {
            case MainTab.pet:
                SetActive("list_pet", true);
                if (_pet_list == null)
                {
                    _pet_list = FindChild<List>("list_pet");
                }
                UpdatePet();
                _last_valid_tab = MainTab.pet;
                break;
            case MainTab.nvshen:
                // The goddess list is made active before the open check. If the check fails, the
                // method only reverts _current_main_tab and does not redraw.
                SetActive("list_god", true);
                if (!PluginMM.func_open.IsFuncOpen(FuncOpen.NVSHEN))
                {
                    _current_main_tab = _last_valid_tab;
                    return;
                }
                if (_nvshen_list == null)
                {
                    _nvshen_list = FindChild<List>("list_god");
                }
                UpdateNvShen();
                _last_valid_tab = MainTab.nvshen;
                break;
            case MainTab.yalong:
                // For yalong the open check comes before the list is activated, so a closed
                // function leaves list_yalong untouched.
                if (!PluginMM.func_open.IsFuncOpen(FuncOpen.YALONG))
                {
                    _current_main_tab = _last_valid_tab;
                    return;
                }
                SetActive("list_yalong", true);
                if (_yalong_list == null)
                {
                    _yalong_list = FindChild<List>("list_yalong");
                }
                UpdateYalong();
                _last_valid_tab = MainTab.yalong;
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Reads the selected quality's entries with the map indexer, so the selected sub-tab has to
    /// have been filled by InitCSVData. UpdateItems then calls OnInitYalongItem once per entry.
    /// </summary>
    private void UpdateYalong() {
        List<ShouhunShopQiyue> l = _yalong_data_map[_current_yalong_tab];
        _yalong_list.UpdateItems<ShouhunShopQiyue>(l, OnInitYalongItem);
    }

    private void OnInitYalongItem(GameObject item, ShouhunShopQiyue info)
    {
        // Looks up the yalong's base data, which gives the icon, border quality, base_id and
        // picture resource id.
        YalongBase detail = DB.YalongBaseMap[info.yalong_id];

        item.FindChild("pic_icon").SetData(detail);
        item.FindChild("btn_click_help").SetData(info);
        item.FindChild("head_template").SetSprite(YaLongFushenPanel.GetBorder(detail.quality));
        item.FindChild("pic_point").SetActive(false);
        // An entry whose base_id is 99 shows lock_mask. This method never sets it back to hidden.
        if (detail.base_id == 99)
        {
            item.FindChild("lock_mask").SetActive(true);
        }

        // An entry counts as bought only if its id is in buyed_list. A null CurrentInfo or a null
        // list counts as not bought.
        bool is_looked = _model.CurrentInfo != null && _model.CurrentInfo.buyed_list != null && _model.CurrentInfo.buyed_list.Contains(info.id);
        bool is_unlocked;
        item.SetActive("btn_click_help", true, true);
        // Every yalong entry is expected to have a "times" key in cond, which is converted to int
        // through its string form.
        int times = ConvertUtils.ToInt(info.cond["times"].ToString());
        item.FindChild("pic_show").SetSprite(string.Format("yalong_qiyue_{0}", detail.qiyue_res_id));
        // A non-zero times value is a level requirement measured against GetFushenMaxLevel. For
        // example, times 5 with max 3 shows "3/5" and locks the entry, while max 6 shows "5次" and
        // unlocks it.
        if (times != 0)
        {
            item.SetActive("map_desc", false, true);
            item.SetActive("pic_limit", true, true);
            item.SetActive("pic_level", true, true);
            item.SetActive("lock", true, true);
            int max_level = PluginMM.yalong.GetFushenMaxLevel();
            if (times > max_level)
            {
                item.SetText("lock", string.Format("{0}/{1}", max_level, times));
                is_unlocked = false;
            }
            else
            {
                item.SetText("lock", string.Format("{0}次", times));
                is_unlocked = true;
            }
            item.FindChild("pic_limit").SetSprite("qiyue_limit");
            item.FindChild("pic_level").SetSprite(YaLongFushenPanel.GetBorder(detail.quality));
        }
        else
        {
            item.SetActive("map_desc", true, true);
            item.SetActive("pic_level", false, true);
            item.SetActive("lock", false, true);
            item.SetActive("pic_limit", false, true);
            is_unlocked = true;
        }

        // Bought entries show not_sign, and unbought ones show the sign button with its price.
        item.SetActive("not_sign", is_looked, true);
        item.SetActive("sign_quick", !is_looked, true);
        if (!is_looked)
        {
            item.SetText("sign_price", info.price.ToString());
            Button btn = item.FindChild<Button>("sign_quick", false, true);
            btn.interactable = is_unlocked;
            btn.gameObject.SetGrayAll(!is_unlocked, true, false);
            // The entry is stored on the button so that SighQiyue can read it back from the
            // clicked sender.
            btn.gameObject.SetData(info);
            item.FindChild("btn_click_help").SetGrayAll(!is_unlocked, true, false);
        }
        else
        {
            item.FindChild("btn_click_help").SetGrayAll(false, true, false);
        }

        // null_lock is shown only for an entry that is unbought, unlocked and affordable. For
        // example, price 200 with shouhun 150 hides it.
        bool hide_mark = is_looked || !is_unlocked || PluginMM.role.model.role.shouhun < info.price;
        if (hide_mark)
        {
            item.SetActive("null_lock", false, true);
        }
        else
        {
            item.SetActive("null_lock", true, true);
        }
    }

    /// <summary>
    /// Same pattern as UpdateYalong: the selected sort must have entries in _pet_data_map.
    /// </summary>
    private void UpdatePet() {
        List<ShouhunShopQiyue> l = _pet_data_map[_current_pet_tab];
        _pet_list.UpdateItems<ShouhunShopQiyue>(l, OnInitPetItem);
    }

    private void OnInitPetItem(GameObject item, ShouhunShopQiyue info)
    {
        // The pet shown is looked up from the entry's sort and resulting aptitude.
        PetBase detail = PetUtils.GetPetBySortAndAptitude(info.pet_sort_id, info.result_pet_aptitude);

        item.FindChild("pic_icon").SetData(detail);
        item.SetRawImage("pic_show", detail.pic_id.ToString());
        item.SetText("txt_aptitude", info.result_pet_aptitude.ToString());

        bool is_looked = _model.CurrentInfo != null && _model.CurrentInfo.buyed_list != null && _model.CurrentInfo.buyed_list.Contains(info.id);
        bool is_unlocked = true;
        // An "aptitude" key in cond gates the entry on IsPetConditionOK for the same sort. Entries
        // without that key are always unlocked and show the plain description.
        if (info.cond != null && info.cond.ContainsKey("aptitude"))
        {
            item.SetActive("btn_click_help", true, true);
            item.SetActive("txt_desc", true, true);
            item.SetActive("map_desc", false, true);
            int conds = ConvertUtils.ToInt(info.cond["aptitude"].ToString());
            is_unlocked = _model.IsPetConditionOK(info.pet_sort_id, conds);
            item.SetActive("pic_limit", false, true);
            item.SetActive("lock", true, true);
            item.SetText("lock", string.Format("{0}", conds));
            // The help button's data is cleared here, unlike yalong items, which store their entry
            // on it.
            item.FindChild("btn_click_help").SetData(null);
            string sort_name = PetUtils.GetPetSortString(info.pet_sort_id);
            // The description text is the qiyue_lv_arise string formatted with the required
            // aptitude, followed by the sort's name.
            item.SetText("txt_desc", string.Format("{0}{1}", Lang.GetString("qiyue_lv_arise", conds), sort_name));
        }
        else
        {
            item.SetActive("btn_click_help", false, true);
            item.SetActive("txt_desc", false, true);
            item.SetActive("map_desc", true, true);
        }

        item.SetActive("not_sign", is_looked, true);
        item.SetActive("sign_quick", !is_looked, true);
        if (!is_looked)
        {
            item.SetText("sign_price", info.price.ToString());
            Button btn = item.FindChild<Button>("sign_quick", false, true);
            btn.interactable = is_unlocked;
            btn.gameObject.SetGrayAll(!is_unlocked, true, false);
            btn.gameObject.SetData(info);
        }

        // Same rule as for yalong items: null_lock is shown only when the entry is unbought,
        // unlocked and shouhun covers the price.
        bool hide_mark = is_looked || !is_unlocked || PluginMM.role.model.role.shouhun < info.price;
        if (hide_mark)
        {
            item.SetActive("null_lock", false, true);
        }
        else
        {
            item.SetActive("null_lock", true, true);
        }
    }

    /// <summary>
    /// Same pattern as the other two tabs: the selected quality must have entries in
    /// _nvshen_data_map.
    /// </summary>
    private void UpdateNvShen() {
        List<ShouhunShopQiyue> l = _nvshen_data_map[_current_nvshen_tab];
        _nvshen_list.UpdateItems<ShouhunShopQiyue>(l, OnInitNvShenItem);
    }

    /// <summary>
    /// Quality 3 gives the blue border and 4 the purple one. Anything else, including 5, gives the
    /// red one.
    /// </summary>
    private string GetNvShenBorderPic(int quality)
    {
        string res;
        if (quality == 3)
        {
            res = "goddess_heagipayout-blue-a";
        }
        else if (quality == 4) {
            res = "goddess_heagipayout-purple-a";
        }
        else
        {
            res = "goddess_heagipayout-red-a";
        }
        return res;
    }

    /// <summary>
    /// Each cond entry maps a goddess id to a required level. The contract is unlocked only when
    /// every listed goddess meets its level; for example, {101:10, 102:5} with levels 12 and 3
    /// stays locked.
    /// </summary>
    private void OnInitNvShenItem(GameObject item, ShouhunShopQiyue info) {
        GoddessBase detail = DB.GoddessBaseMap[info.result_goddess];

        item.FindChild("pic_icon").SetData(detail);
        item.SetRawImage("pic_show", string.Format("goddess_{0}", detail.id));
        item.SetSprite("head_template", "ui_res/icon/icon_head/" + GetNvShenBorderPic(detail.quality));

        bool is_looked = _model.CurrentInfo != null && _model.CurrentInfo.buyed_list != null && _model.CurrentInfo.buyed_list.Contains(info.id);
        bool is_unlocked = true;

        if (info.cond != null && info.cond.Count != 0) {
            item.SetActive("conditions", true, true);
            item.SetActive("map_desc", false, true);
            List<NvshenCondition> conditions = new List<NvshenCondition>();
            // The loop keeps going after a failed condition so that every condition still gets a
            // row in the nested list.
            foreach (DictionaryEntry cond in info.cond)
            {
                int id = ConvertUtils.ToInt(cond.Key.ToString());
                int level = ConvertUtils.ToInt(cond.Value.ToString());
                NvshenCondition c = new NvshenCondition();
                c.id = id;
                c.level = level;
                conditions.Add(c);
                if (_model.GetNvShenLevel(id) < level)
                {
                    is_unlocked = false;
                }
            }
            // This is a nested List inside the item, and it gets one row per condition through
            // OnInitNvshenCondition.
            List l = item.FindChild<List>("conditions", false, true);
            l.UpdateItems<NvshenCondition>(conditions, OnInitNvshenCondition);
        }
        else
        {
            item.SetActive("conditions", false, true);
            item.SetActive("map_desc", true, true);
        }

        item.SetActive("not_sign", is_looked, true);
        item.SetActive("sign_quick", !is_looked, true);
        if (!is_looked)
        {
            item.SetText("sign_price", info.price.ToString());
            Button btn = item.FindChild<Button>("sign_quick", false, true);
            btn.interactable = is_unlocked;
            btn.gameObject.SetGrayAll(!is_unlocked, true, false);
            btn.gameObject.SetData(info);
        }

        // Same null_lock rule as the other item callbacks.
        bool hide_mark = is_looked || !is_unlocked || PluginMM.role.model.role.shouhun < info.price;
        if (hide_mark)
        {
            item.SetActive("null_lock", false, true);
        }
        else
        {
            item.SetActive("null_lock", true, true);
        }
    }

    /// <summary>
    /// Draws one condition row. A goddess below the required level shows "Lv.current/required" with
    /// a grayed head, for example "Lv.3/5"; otherwise the row shows just "Lv.required".
    /// </summary>
    private void OnInitNvshenCondition(GameObject item, NvshenCondition info) {
        GoddessBase detail = DB.GoddessBaseMap[info.id];
        GameObject head = item.FindChild("head_template");
        head.SetRawImage(string.Format("goddess_{0}", detail.id));
        item.SetSprite("back_img", "ui_res/icon/icon_head/" + GetNvShenBorderPic(detail.quality));
        // The GoddessBase is stored as the row's data, and CheckShowTips reads that type from a
        // clicked sender to open the goddess tip.
        item.SetData(detail);
        int nvshen_level = _model.GetNvShenLevel(info.id);
        string lang;
        if (nvshen_level < info.level) {
            lang = string.Format("Lv.{0}/{1}", nvshen_level, info.level);
            head.SetGrayAll(true, true, false);
        }
        else {
            lang = string.Format("Lv.{0}", info.level);
            head.SetGrayAll(false, true, false);
        }
        item.SetText("desc", lang);
    }


    /// <summary>
    /// Reselecting the current tab returns at once and skips the red-dot refresh as well. A real
    /// change redraws first, then refreshes the dots.
    /// </summary>
    private void SetMainSelect(MainTab tab)
    {
        if (_current_main_tab == tab)
        {
            return;
        }
        else
        {
            _current_main_tab = tab;
            UpdateUI();
        }
        UpdateRedDot();
    }

    /// <summary>
    /// The main tab is forced to pet even when the sub-tab is unchanged. In that case there is no
    /// redraw.
    /// </summary>
    private void SetPetSelect(PetTab tab)
    {
        _current_main_tab = MainTab.pet;
        if (_current_pet_tab == tab)
        {
            return;
        }
        _current_pet_tab = tab;
        UpdateUI();
    }

    /// <summary>
    /// Same as SetPetSelect, but for the goddess tab and qualities.
    /// </summary>
    private void SetNvshenSelect(NvShenTab tab)
    {
        _current_main_tab = MainTab.nvshen;
        if (_current_nvshen_tab == tab)
        {
            return;
        }
        _current_nvshen_tab = tab;
        UpdateUI();
    }

    /// <summary>
    /// Same as SetPetSelect, but for the yalong tab and qualities.
    /// </summary>
    private void SetYalongSelect(YalongTab tab)
    {
        _current_main_tab = MainTab.yalong;
        if (_current_yalong_tab == tab)
        {
            return;
        }
        _current_yalong_tab = tab;
        UpdateUI();
    }

    /// <summary>
    /// 签订契约
    /// </summary>
    /// <param name="id">Identifier.</param>
    private void SighQiyue(string id)
    {
        // The contract comes from the clicked button's data, which the item callbacks set on
        // sign_quick. If the data is missing, nothing happens.
        ShouhunShopQiyue vbase = _cur_sender.GetData() as ShouhunShopQiyue;
        if (vbase == null)
        {
            return;
        }
        // A pet contract can be signed only after every entry in the same sort with a lower
        // aptitude has been bought. For example, signing aptitude 5 while an aptitude 3 entry is
        // unbought shows the qiyue_improve tip with 4.
        if (_current_main_tab == MainTab.pet)
        {
            List<ShouhunShopQiyue> l;
            l = _pet_data_map[_current_pet_tab];
            foreach (ShouhunShopQiyue item in l)
            {
                // Entries with an equal or higher aptitude do not block signing.
                if (item.result_pet_aptitude >= vbase.result_pet_aptitude)
                {
                    continue;
                }

                bool flag;
                if (_model.CurrentInfo != null && _model.CurrentInfo.buyed_list != null)
                    flag = _model.CurrentInfo.buyed_list.Contains(item.id);
                else
                    flag = false;

                if (!flag)
                {
                    NoticeControl noticeControl = BaseMM.notice;
                    string text = Lang.GetString("qiyue_improve", (vbase.result_pet_aptitude-1), PetUtils.GetPetSortName(vbase.pet_sort_id));
                    noticeControl.ShowTip(text, false, false);
                    return;
                }
            }
        }

        // A positive price requires enough shouhun and a yes/no confirmation. A price of 0 or less
        // signs at once with no dialog.
        if (vbase.price > 0)
        {
            bool is_enough = PluginMM.role.model.role.shouhun >= vbase.price;
            if (!is_enough) {
                BaseMM.notice.ShowTip(Lang.GetString("qiyue_pet_ok"), false, false);
                return;
            }
            // Sign runs only inside the yes callback, so declining the dialog changes nothing.
            CommonMessagePanel.ShowYesNo("",Lang.GetString("qiyue_use_shouhun", vbase.price), delegate{
                _model.Sign(vbase.id);
            }, null, "");
            return;
        }
        _model.Sign(vbase.id);
    }

    /// <summary>
    /// Unmatched ids fall through to CheckShowTips, which handles clicks on icons that carry
    /// PetBase or GoddessBase data.
    /// </summary>
    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_tab_pet":
                SetMainSelect(MainTab.pet);
                break;
            case "btn_tab_god":
                SetMainSelect(MainTab.nvshen);
                break;
            case "btn_tab_yalong":
                SetMainSelect(MainTab.yalong);
                break;
            case "btn_xuezu":
                SetPetSelect(PetTab.xuezu);
                break;
            case "btn_fashi":
                SetPetSelect(PetTab.fashi);
                break;
            case "btn_zhanshi":
                SetPetSelect(PetTab.zhanshi);
                break;
            case "btn_shenming":
                SetPetSelect(PetTab.shenming);
                break;
            case "btn_jinse":
                SetNvshenSelect(NvShenTab.jinse);
                break;
            case "btn_zise":
                SetNvshenSelect(NvShenTab.zise);
                break;
            case "btn_hongse":
                SetNvshenSelect(NvShenTab.hongse);
                break;
            case "btn_green":
                SetYalongSelect(YalongTab.greenlevel);
                break;
            case "btn_blue":
                SetYalongSelect(YalongTab.bluelevel);
                break;
            case "btn_purple":
                SetYalongSelect(YalongTab.purplelevel);
                break;
            case "btn_gold":
                SetYalongSelect(YalongTab.goldlevel);
                break;
            case "btn_click_help":
                ShowConsumeInfo();
                break;
            case "sign_quick":
                SighQiyue(id);
                break;
            case "btn_help":
                ShowHelp();
                break;
            default:
                CheckShowTips(id);
                break;
        }
    }

    /// <summary>
    /// Shows the "times" requirement of the entry stored on the help button. Yalong items store
    /// their entry there, and they always read the same key.
    /// </summary>
    private void ShowConsumeInfo()
    {
        ShouhunShopQiyue info = _cur_sender.GetData() as ShouhunShopQiyue;
        if (info == null)
        {
            return;
        }
        int conds = ConvertUtils.ToInt(info.cond["times"].ToString());
        BaseMM.notice.ShowTip(Lang.GetString("cumoney_guild_limit_number", conds), false, false);
    }

    /// <summary>
    /// 检测是否显示tips
    /// </summary>
    /// <param name="id">Identifier.</param>
    private void CheckShowTips(string id)
    {
        // PetBase data is checked before GoddessBase. Data of any other type, such as the
        // YalongBase on yalong icons, opens nothing.
        PetBase pbase = _cur_sender.GetData() as PetBase;
        if (pbase != null)
        {
            SingePetInfoPanel.ShowPetInfo(pbase.id, 0);
            return;
        }
        GoddessBase gbase = _cur_sender.GetData() as GoddessBase;
        if (gbase != null) {
            PluginMM.goddess.ShowGoddessTip(gbase.id);
        }
    }

    /// <summary>
    /// All three tabs are recomputed whichever tab is showing, so the tab buttons' dots stay
    /// current.
    /// </summary>
    private void UpdateRedDot() {
        UpdatePetRedDot();
        UpdateNvShenRedDot();
        UpdateYalongRedDot();
    }

    /// <summary>
    /// A quality gets a dot when at least one of its unbought entries is both enabled and
    /// affordable. The yalong tab gets a dot if any quality has one. An exception is logged by
    /// message only, so flags set before it stay as they are.
    /// </summary>
    private void UpdateYalongRedDot() {
        int self_souhun = PluginMM.role.model.role.shouhun;
        try {
            bool flag = false;
            //亚龙契约红点提示
            int max_level = PluginMM.yalong.GetFushenMaxLevel();
            var vbase = _yalong_data_map.GetEnumerator();
            while (vbase.MoveNext()) {
                KeyValuePair<YalongTab, List<ShouhunShopQiyue>> item = vbase.Current;
                bool left_flag = false;
                var items = item.Value.GetEnumerator();
                while (items.MoveNext()) //each list item
                {
                    ShouhunShopQiyue csv = items.Current;
                    if (_model.CurrentInfo != null && _model.CurrentInfo.buyed_list != null && _model.CurrentInfo.buyed_list.Contains(csv.id)) {
                        continue;
                    }
                    bool flag_is_enable = false;
                    // An entry with no conditions counts as enabled. Otherwise it is enabled as
                    // soon as any condition value is at most the max level; for example, times 0
                    // always passes.
                    if (csv.cond == null || csv.cond.Count == 0){
                        flag_is_enable = true;
                    } else {
                        var cond = csv.cond.GetEnumerator();
                        while (cond.MoveNext()) //each condition
                        {
                            DictionaryEntry kv = (DictionaryEntry)cond.Current;
                            int conds = ConvertUtils.ToInt(kv.Value.ToString());
                            if (conds <= max_level)
                            {
                                flag_is_enable = true;
                                break;
                            }
                        }
                    }

                    if (flag_is_enable && self_souhun >= csv.price) {
                        left_flag = true;
                        break;
                    }
                }
                // The flag name is "unit" plus the button name; for example, bluelevel gives
                // "unitbtn_blue".
                string red_flag = "unit";
                switch (item.Key)
                {
                case YalongTab.greenlevel:
                    red_flag += "btn_green";
                    break;
                case YalongTab.bluelevel:
                    red_flag += "btn_blue";
                    break;
                case YalongTab.purplelevel:
                    red_flag += "btn_purple";
                    break;
                case YalongTab.goldlevel:
                    red_flag += "btn_gold";
                    break;
                }
                if (left_flag) {
                    flag = true;
                    // The same AddFlag call and offsets are used for every red dot in this class.
                    UILogic.AddFlag(red_flag, FlagType.RedDot, null, false, -15, -15);
                } else {
                    UILogic.RemoveFlag(red_flag);
                }
            }
            string tab_flag = "qiyuepanel_yalongtab";
            if (flag) {
                UILogic.AddFlag(tab_flag, FlagType.RedDot, null, false, -15, -15);
            } else {
                UILogic.RemoveFlag(tab_flag);
            }
        }
        catch (Exception e)
        {
            Log.LogError(e.Message);
        }
    }

    /// <summary>
    /// Same scheme as the yalong dots, but gated on the pet aptitude condition. An entry is skipped
    /// when it is bought, when its aptitude condition fails, or when it costs more than the current
    /// shouhun.
    /// </summary>
    private void UpdatePetRedDot() {
        int self_souhun = PluginMM.role.model.role.shouhun;
        try {
            bool flag = false;
            //宠物契约红点提示
            var vbase = _pet_data_map.GetEnumerator();
            while (vbase.MoveNext()) {
                KeyValuePair<PetTab, List<ShouhunShopQiyue>> item = vbase.Current;
                bool left_flag = false;
                var items = item.Value.GetEnumerator();
                while (items.MoveNext()) //each list item
                {
                    ShouhunShopQiyue csv = items.Current;
                    bool flag_is_id_enough;
                    if (_model.CurrentInfo != null && _model.CurrentInfo.buyed_list != null) {
                        flag_is_id_enough = _model.CurrentInfo.buyed_list.Contains(csv.id);
                    } else {
                        flag_is_id_enough = false;
                    }

                    if (flag_is_id_enough)
                        continue;
                    bool flag_is_enable = false;
                    bool flag_is_id_exits = false;
                    int aptitude = 0;
                    if (csv.cond != null)
                        flag_is_id_exits = csv.cond.ContainsKey("aptitude");
                    if (flag_is_id_exits)
                    {
                        aptitude = ConvertUtils.ToInt(csv.cond["aptitude"].ToString());
                        // flag_is_enable is true when the condition is not met, and that makes the
                        // check below skip the entry.
                        flag_is_enable = !_model.IsPetConditionOK(csv.pet_sort_id, aptitude);
                    }

                    if (flag_is_enable) continue; //不可用
                    bool flag_is_enough;
                    flag_is_enough = self_souhun >= csv.price;
                    if (!flag_is_enough) continue;
                    left_flag = true;
                    break;

                }
                // For example, fashi gives the flag name "unitbtn_fashi".
                string red_flag = "unit";
                switch (item.Key)
                {
                    case PetTab.xuezu:
                        red_flag += "btn_xuezu";
                        break;
                    case PetTab.fashi:
                        red_flag += "btn_fashi";
                        break;
                    case PetTab.zhanshi:
                        red_flag += "btn_zhanshi";
                        break;
                    case PetTab.shenming:
                        red_flag += "btn_shenming";
                        break;
                    default:
                        break;
                }
                if (left_flag) {
                    flag = true;
                    UILogic.AddFlag(red_flag, FlagType.RedDot, null, false, -15, -15);
                } else {
                    UILogic.RemoveFlag(red_flag);
                }
            }
            string tab_flag = "qiyuepanel_pettab";
            if (flag) {
                UILogic.AddFlag(tab_flag, FlagType.RedDot, null, false, -15, -15);
            } else {
                UILogic.RemoveFlag(tab_flag);
            }
        }
        catch (Exception e)
        {
            Log.LogError(e.Message);
        }
    }

    /// <summary>
    /// While the goddess function is closed this returns before touching any flag, so flags from an
    /// earlier run are left in place.
    /// </summary>
    private void UpdateNvShenRedDot() {
        if (!PluginMM.func_open.IsFuncOpen(FuncOpen.NVSHEN))
        {
            return;
        }
        int self_souhun = PluginMM.role.model.role.shouhun;
        try {
            bool flag = false;
            //女神契约红点提示
            var vbase = _nvshen_data_map.GetEnumerator();
            while (vbase.MoveNext()) {
                KeyValuePair<NvShenTab, List<ShouhunShopQiyue>> item = vbase.Current;
                bool left_flag = false;
                var items = item.Value.GetEnumerator();
                while (items.MoveNext()) //each list item
                {
                    ShouhunShopQiyue csv = items.Current;
                    bool flag_is_id_enough;
                    if (_model.CurrentInfo != null && _model.CurrentInfo.buyed_list != null) {
                        flag_is_id_enough = _model.CurrentInfo.buyed_list.Contains(csv.id);
                    } else {
                        flag_is_id_enough = false;
                    }

                    if (flag_is_id_enough)
                        continue;
                    bool flag_is_enable = true;
                    // Every goddess named in cond must reach its level. The loop stops at the
                    // first goddess that falls short, so flag_is_enable is true only when all are
                    // met.
                    bool flag_is_id_exits = csv.cond != null && (csv.cond.Count != 0);
                    if (flag_is_id_exits)
                    {
                        int level = 0;
                        int conds = 0;
                        var cond = csv.cond.GetEnumerator(); //each condition
                        while (cond.MoveNext())
                        {
                            DictionaryEntry kv = (DictionaryEntry)cond.Current;
                            conds = ConvertUtils.ToInt(kv.Key.ToString());
                            level = ConvertUtils.ToInt(kv.Value.ToString());
                            int nvshen_lv = _model.GetNvShenLevel(conds);
                            flag_is_enable = nvshen_lv >= level;
                            if (!flag_is_enable)
                            {
                                break;
                            }
                        }
                    }

                    if (!flag_is_enable) continue; //不可用
                    bool flag_is_enough;
                    flag_is_enough = self_souhun >= csv.price;
                    if (!flag_is_enough) continue;
                    left_flag = true;
                    break;

                }
                // For example, zise gives the flag name "unitbtn_zise".
                string red_flag = "unit";
                switch (item.Key)
                {
                    case NvShenTab.jinse:
                        red_flag += "btn_jinse";
                        break;
                    case NvShenTab.zise:
                        red_flag += "btn_zise";
                        break;
                    case NvShenTab.hongse:
                        red_flag += "btn_hongse";
                        break;
                    default:
                        break;
                }
                if (left_flag) {
                    flag = true;
                    UILogic.AddFlag(red_flag, FlagType.RedDot, null, false, -15, -15);
                } else {
                    UILogic.RemoveFlag(red_flag);
                }
            }
            string tab_flag = "qiyuepanel_godtab";
            if (flag) {
                UILogic.AddFlag(tab_flag, FlagType.RedDot, null, false, -15, -15);
            } else {
                UILogic.RemoveFlag(tab_flag);
            }
        }
        catch (Exception e)
        {
            Log.LogError(e.Message);
        }
    }

    /// <summary>
    /// Opens the shared help panel with the qiyue_desc text aligned to the upper left.
    /// </summary>
    private void ShowHelp() {
        CommonHelpPanel.ShowHelp(Lang.GetString("qiyue_desc"), TextAnchor.UpperLeft);
    }

}
