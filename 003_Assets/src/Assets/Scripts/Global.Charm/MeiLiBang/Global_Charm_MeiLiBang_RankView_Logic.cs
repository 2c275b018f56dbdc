/*
 * Shows a paged leaderboard. Each request asks the global charm model for 20 entries, and the
 * model's OnGetCharmRankEvent callback fills the list and then applies any pending scroll, either
 * to the player's own entry or back to the first entry. Scrolling past the top or bottom edge asks
 * for the window 10 places earlier or later. All requests share one 3-second cooldown.
 * FireSelectChange switches the my-rank, back and empty widgets from the current data and
 * selection, then raises OnSelectChangeEvent.
 */
#pragma warning disable 109
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using mygui2;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;
using RaycastResult = UnityEngine.EventSystems.RaycastResult;
using EventSystem = UnityEngine.EventSystems.EventSystem;
using PointerEventData = UnityEngine.EventSystems.PointerEventData;

internal class Global_Charm_MeiLiBang_RankView_Logic : UILogic
{
    /// <summary>
    /// Latest response, or null until one arrives while the view is visible. Its from value is the
    /// base for edge paging.
    /// </summary>
    private CharmRankInfo _rank_info;
    /// <summary>
    /// Time.time before which new requests are refused. A response sets it back to 0, so the next
    /// request can go out at once.
    /// </summary>
    private float _request_data_cd;
    /// <summary>
    /// Scroll to apply when the next response arrives. RequestDataList clears it, so callers must
    /// set it after a request succeeds.
    /// </summary>
    private NextScrollType _next_scroll_type;
    private ScrollRect _sr;
    private List _list;
    private GameObject _list_anim;
    private GameObject _btn_my_rank;
    private GameObject _btn_back;
    private GameObject _txt_empty;

    public event Action OnSelectChangeEvent;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        this._rank_info = null;
        this._request_data_cd = 0f;
        this._sr = base.FindChild<ScrollRect>("ScrollView", false, true);
        this._list = this._sr.FindChild<List>("Content", false, true);
        this._list_anim = this._sr.FindChild("#anim_list_skeleton", false, true);
        this._btn_my_rank = base.FindChild("btn_my_rank", false, true);
        this._btn_back = base.FindChild("btn_back", false, true);
        this._txt_empty = base.FindChild("txt_empty", false, true);
        this._list.selectDefault = false;
        // Removed again in OnTerm. Events that arrive while the view is hidden are dropped in
        // OnGetCharmRank.
        PluginMM.global_charm.model.OnGetCharmRankEvent += this.OnGetCharmRank;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnTerm()
    {
        PluginMM.global_charm.model.OnGetCharmRankEvent -= this.OnGetCharmRank;
        this._rank_info = null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        this.Refresh();
        // Set after Refresh because RequestDataList clears the pending scroll. With no data yet,
        // the first response selects and shows the first entry.
        if (this._rank_info == null || this._rank_info.rank_list.Count == 0)
        {
            this._next_scroll_type = NextScrollType.Reset;
        }
        this.FireSelectChange();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnScrollReachEdge(string id, UnityEngine.EventSystems.MoveDirection dir)
    {
        // Only the ranking scroll view pages. Other scroll views are ignored.
        if (id != "ScrollView")
        {
            return;
        }
        if (dir == UnityEngine.EventSystems.MoveDirection.Up)
        {
            this.RequestDataList(-1);
        }
        if (dir == UnityEngine.EventSystems.MoveDirection.Down)
        {
            this.RequestDataList(1);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnChange(string id)
    {
        if (id == "Content")
        {
            this.FireSelectChange();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void FireSelectChange()
    {
        // Index 1 shows the my-rank button. Any other index, including -1 when nothing is
        // selected, shows the back button. Without rows, only the empty text shows.
        bool active = this._rank_info != null && this._rank_info.rank_list.Count > 0;
        bool isFirst = this.GetCurrentIndex() == 1;
        this._btn_my_rank.SetActive(active && isFirst);
        this._btn_back.SetActive(active && !isFirst);
        this._txt_empty.SetActive(!active);
        if (this.OnSelectChangeEvent != null)
        {
            this.OnSelectChangeEvent();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_my_rank":
                this.GoMyRank();
                break;
            case "btn_back":
                this.GoBack();
                break;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnGetCharmRank(CharmRankInfo info)
    {
        // A response that arrives while hidden is not stored. The next OnShow requests the data
        // again.
        if (!base.Visible)
        {
            return;
        }
        this._rank_info = info;
        this._request_data_cd = 0f;
        // Undoes the edge padding and loading animation that RequestDataList added for edge
        // requests.
        this._sr.SetExtraRange(null);
        CharmUtils.ShowRequestAnim(this._list_anim, false, false);
        List<CharmRankItem> list = this._rank_info.rank_list;
        // The list is rebuilt from this response alone, so it holds one window of the ranking at a
        // time.
        this._list.UpdateItems(this._rank_info.rank_list, new Action<GameObject, CharmRankItem>(this.UpdateItem), 0);
        if (this._next_scroll_type != NextScrollType.None)
        {
            if (this._next_scroll_type == NextScrollType.EnsureVisible)
            {
                string my_unikey = PluginMM.role.model.role.unique_key;
                // Matches by unique_key. If the player is not in the returned window, nothing is
                // selected or scrolled.
                CharmRankItem data = list.Find((CharmRankItem x) => x.data.unique_key == my_unikey);
                if (data != null)
                {
                    this._list.SelectItemByData(data, true, true);
                    this._list.MoveToItem(data, true, true);
                    this.FireSelectChange();
                }
            }
            else if (this._next_scroll_type == NextScrollType.Reset && list.Count > 0)
            {
                CharmRankItem data = list[0];
                this._list.SelectItemByData(data, true, true);
                this._list.MoveToFirst(true);
                this.FireSelectChange();
            }
            // A pending scroll is used by only one response, even when its target was not found.
            this._next_scroll_type = NextScrollType.None;
        }
        // Also runs when no scroll was pending, so the buttons match the new data.
        this.FireSelectChange();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateItem(GameObject go, CharmRankItem data)
    {
        go.SetData(data);
        // Fills one row: rank badge, profession sprite chosen by the prof number, nickname and
        // charm value.
        PackPkCharm.CharmRank data3 = data.data;
        GameObject gameObject = go.FindChild("#icon_rank", false, true);
        CharmUtils.SetRank(gameObject, data3.rank, "Global.Charm.MeiLiBang");
        go.SetSprite("#icon_prof", "icon_prof" + data3.prof);
        go.SetText("txt_name", data3.nick);
        go.FindChild("txt_charm_num", false, true).SetTextByArgs(new object[]
        {
            data3.charm_value
        });
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool RequestDataList(int dir)
    {
        // Computes the start rank. Without data it uses 1. Up steps back 10 and stops at 1, for
        // example from 25 to 15, or from 5 to 1. Down steps forward 10, for example from 25 to 35.
        // Because 20 entries are requested, neighbouring windows overlap by 10.
        int num = 1;
        if (this._rank_info != null)
        {
            num = this._rank_info.from;
            if (dir < 0)
            {
                num -= 10;
                if (num < 1)
                {
                    num = 1;
                }
            }
            else if (dir > 0)
            {
                num += 10;
            }
        }
        return this.RequestDataList(num, dir);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool RequestDataList(int from, int dir)
    {
        // Returns false while the cooldown runs, and then nothing is sent or changed.
        if (Time.time < this._request_data_cd)
        {
            return false;
        }
        // The cooldown begins when a request is sent. It ends early when the response arrives.
        this._request_data_cd = Time.time + 3f;
        this._next_scroll_type = NextScrollType.None;
        PluginMM.global_charm.model.SendGetCharmRank(from, 20);
        // Requests with dir 0 come from Refresh, GoMyRank and GoBack, and show no edge animation.
        // Requests with a direction pad the scroll view and show the loading animation at the top
        // or bottom edge.
        if (dir != 0)
        {
            CharmUtils.SetRequestExtraRange(this._sr, dir, true, 46);
            CharmUtils.ShowRequestAnim(this._list_anim, dir < 0, dir > 0);
        }
        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void GoMyRank()
    {
        // A player who has not joined gets a tip and no request is sent.
        if (!PluginMM.global_charm.model.HasJoin())
        {
            BaseMM.notice.ShowTip(Lang.GetString("Global.Charm.MeiLiBang.NoMatch"), false, false);
            return;
        }
        if (!this.RequestDataList(0, 0))
        {
            return;
        }
        // Set only after the request has been sent. If the cooldown refused it, no scroll is left
        // waiting for a later response.
        this._next_scroll_type = NextScrollType.EnsureVisible;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void GoBack()
    {
        if (!this.RequestDataList(1, 0))
        {
            return;
        }
        // The request starts at rank 1, and the response then selects and shows the first entry.
        this._next_scroll_type = NextScrollType.Reset;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        // Without data this requests from rank 1. With data it requests the current window again
        // without moving it.
        this.RequestDataList(0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public CharmRankItem GetCurrentItem()
    {
        if (this._list != null)
        {
            // Returns null when nothing is selected or the selected data is not a CharmRankItem.
            return this._list.GetFirstSelectedData() as CharmRankItem;
        }
        return null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public int GetCurrentIndex()
    {
        // Gives -1 when nothing is selected, which FireSelectChange treats as not at the first
        // entry.
        CharmRankItem charmRankItem = this.GetCurrentItem();
        if (charmRankItem != null)
        {
            return charmRankItem.index;
        }
        return -1;
    }
}
