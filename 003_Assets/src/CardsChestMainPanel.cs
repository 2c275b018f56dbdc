/*
 * Runs a six-card chest-opening panel. ShowPanel stores the two equipment ids and shows the panel.
 * OnShow loads the free-open count, the gold costs and the six rewards from the equipment table,
 * then lays the rewards out face up. Clicking "tag_need" flips the cards over, gathers them to the
 * centre and deals them back out. After that, clicking a card sends an open request. The model's
 * OnReceiveCardOpen reply marks the card and its reward as used and flips that card to show the
 * reward. Hiding the panel unsubscribes from the reply and sends a close request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class CardsChestMainPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Never assigned in the code shown, but OnShow and OnHide both dereference its model.
    /// </summary>
    private CardsChestControl _control;

    string title = "";
    int ch_equip_id = 0;
    /// <summary>
    /// Must be set before Show, because InitData looks up the chest definition by this id.
    /// </summary>
    int equip_id = -1;
    int freecnt = 0;
    /// <summary>
    /// Card clicks are ignored until the deal animation in PlayAllCard finishes; btn_reselect
    /// clears it again while a preview or reshuffle runs.
    /// </summary>
    bool canclick = false;
    /// <summary>
    /// Toggled by btn_reselect: true while the unopened cards are shown face up as a preview.
    /// </summary>
    bool cancelpreview = false;
    bool canpreview = false;

    /// <summary>
    /// Gold cost of each paid open, indexed by how many paid opens have already happened.
    /// </summary>
    List<int> needgold = new List<int>();
    /// <summary>
    /// Six slot offsets in a 3x2 grid; the move animations treat (0,0) as the centre the cards
    /// gather at.
    /// </summary>
    List<UnityEngine.Vector2> poslist = new List<UnityEngine.Vector2>();
    /// <summary>
    /// One entry per slot; index records which reward the server revealed there.
    /// </summary>
    List<CardData> carddatalist = new List<CardData>();
    /// <summary>
    /// Rewards in table order; hasused marks the ones already handed out.
    /// </summary>
    List<CardReward> cardrewardlist = new List<CardReward>();

    protected override void OnInit()
    {

    }

    protected override void OnShow()
    {
        GameObject goitem = null;
        GameObject goequip = null;
        int i = 0;

        // Paired with the unsubscribe in OnHide, so a panel shown repeatedly does not register the
        // handler more than once.
        _control.model.OnReceiveCardOpen += HandleOnReceiveCardOpen;

        InitData();

        UnityEngine.UI.List uiList = FindChild<UnityEngine.UI.List>("lst", false, true);
        uiList.RemoveAllItems(false);

        for (i = 0; i < 6; i++)
        {
            goitem = uiList.AddItem();
            goitem.name = "carditem" + i;

            goitem.GetComponent<RectTransform>().anchoredPosition = poslist[i];

            mygui_ext.FindChild(goitem, "trayimg", false, true).SetActive(false);
            mygui_ext.FindChild(goitem, "RectTransform", false, true).SetActive(true);
            mygui_ext.FindChild(goitem, "RectTransform/ItemPanel/Item", false, true).SetActive(true);

            goequip = mygui_ext.FindChild(goitem, "RectTransform/ItemPanel/Item", false, true);
            // Binding the reward to the "item" child lets OnClick's "item" case read it back for
            // the tooltip.
            mygui_ext.SetData(mygui_ext.FindChild(goequip, "item", false, true), cardrewardlist[i]);
            equip_ext.SetEquipItemUI(goequip, cardrewardlist[i].equipid, cardrewardlist[i].num, false);
        }

        FindChild("tag_canovertip", false, true).SetActive(false);
        FindChild("tag_need", false, true).SetActive(true);

        // Both cover labels start in their pre-deal state; tag_need is the button that starts the
        // first shuffle.
        mygui_ext.SetText(FindChild("lbl_cardsopen", false, true), title);
    }

    private void HandleOnReceiveCardOpen(object obj)
    {
        int i = 0, count = 0;
        GameObject effectpanel = null;
        CardReward data = null;
        entity.EquipBase eqb = null;
        PackCardsChest.M2C_CARDS_CHEST_OPEN msgdata = null;

        msgdata = (PackCardsChest.M2C_CARDS_CHEST_OPEN)obj;

        Debug.Log("open_equip_id = " + msgdata.open_equip_id);

        count = 0;

        for (i = 0; i < 6; i++)
        {
            // Matches by slot, which the reply echoes back as order_by.
            if (carddatalist[i].order_by == msgdata.order_by)
            {
                carddatalist[i].hasused = true;
                carddatalist[i].index = msgdata.open_equip_id_index;
            }

            // Marks the reward with the revealed index as used, so PlayPreviewCard skips it when
            // pairing leftover rewards with closed cards.
            if (cardrewardlist[i].index == msgdata.open_equip_id_index)
                cardrewardlist[i].hasused = true;

            if (carddatalist[i].hasused)
                count++;
        }

        // When all six cards are open, the hints are hidden and only the close button remains.
        if (count == 6)
        {
            FindChild("tag_canovertip", false, true).SetActive(false);
            FindChild("tag_need", false, true).SetActive(false);
            FindChild("btn_canclose", false, true).SetActive(true);
        }
        else if (msgdata.left_free_cnt <= 0)
        {
            // count already includes this open, so this shows the price of the next open. Example:
            // with freecnt 2, the second open gives count 2 and shows needgold[0], the same index
            // OnClick uses for the third click.
            mygui_ext.SetText(FindChild("tag_costgoldcnt", false, true), Lang.GetString("CardsChest_CostGold", needgold[count - freecnt]));
        }
        else
        {
            mygui_ext.SetText(FindChild("tag_costgoldcnt", false, true), Lang.GetString("CardsChest_FreeCnt", msgdata.left_free_cnt));
        }

        effectpanel = FindChild("carditem" + msgdata.order_by, false, true);
        PlayEffect("effect/ui/cardschest_open", effectpanel, UnityEngine.Vector2.zero, 0f, -5);

        // Looks the reward up by the server's index rather than by slot, because the slot layout
        // says nothing about which reward it holds.
        data = cardrewardlist.Find(x => x.index == msgdata.open_equip_id_index);

        StartTask("PlayFanPai2Front" + msgdata.order_by, PlayFanPai2Front(effectpanel, data));

        eqb = DB.EquipBaseMap[data.equipid];

        BaseMM.notice.ShowTip(Lang.GetString("CardsChest_GetReward", eqb.title, data.num), false, false);
    }

    protected override void OnUpdate()
    {

    }

    protected override void OnHide()
    {
        _control.model.OnReceiveCardOpen -= HandleOnReceiveCardOpen;
        // Sent on every hide, whether through btn_ok, the confirmation dialog or btn_canclose.
        _control.model.SendC2M_CARDS_CHEST_CLOSE(ch_equip_id, equip_id);
    }

    protected override void OnClick(string id)
    {
        int i = 0, opencnt = 0;
        int order_by = 0;
        CardReward rewarddata = null;
        entity.EquipBase eqb = null;

        Debug.Log("id = " + id);

        if (id.StartsWith("carditem"))
        {
            if (!canclick)
                return;

            // The slot number is the suffix of the item name given in OnShow, e.g. "carditem4"
            // gives 4.
            order_by = int.Parse(id.Substring("carditem".Length));

            if (carddatalist[order_by].hasused)
                return;

            opencnt = 0;
            for (i = 0; i < carddatalist.Count; i++)
            {
                if (carddatalist[i].hasused)
                    opencnt++;
            }

            // Once the free opens are used up, a paid open needs confirmation. Example: with
            // freecnt 1 and one card open, opencnt is 1 and the dialog quotes needgold[0].
            if (opencnt >= freecnt)
            {
                string comtent = Lang.GetString("CardsChest_OpenCostGold", needgold[opencnt - freecnt]);
                CommonMessagePanel.ShowYesNo("", comtent, () =>
                {
                    // Only the request is sent here; the card's state changes when the reply
                    // reaches HandleOnReceiveCardOpen.
                    _control.model.SendC2M_CARDS_CHEST_OPEN(ch_equip_id, equip_id, 1, order_by);
                }, null, "CardsChest_OpenCostGold", 0);
            }
            else
            {
                _control.model.SendC2M_CARDS_CHEST_OPEN(ch_equip_id, equip_id, 1, order_by);
            }
            return;
        }

        switch (id)
        {
            case "item":
                rewarddata = mygui_ext.GetData(_cur_sender) as CardReward;
                eqb = DB.EquipBaseMap[rewarddata.equipid];
                PluginMM.packageControl.showItemTip(eqb);
                break;

            case "btn_ok":
                opencnt = 0;
                for (i = 0; i < carddatalist.Count; i++)
                {
                    if (carddatalist[i].hasused)
                        opencnt++;
                }

                // Closes at once when nothing has been opened or no free opens remain. Only a
                // partly used set of free opens asks for confirmation first.
                if (opencnt <= 0 || opencnt >= freecnt)
                {
                    Hide();
                    break;
                }

                CommonMessagePanel.ShowYesNo("", Lang.GetString("CardsChest_CloseConfirm"),
                    () => { Hide(); }, null, "", 0);
                break;

            case "tag_need":
                StartTask("PlayAllCard", PlayAllCard(true));
                break;

            case "btn_reselect":
                // Also blocks the button while an animation is running, since both branches clear
                // canpreview and only the finishing coroutine sets it again.
                if (!canpreview)
                    break;

                if (!cancelpreview)
                {
                    cancelpreview = true;
                    canclick = false;
                    canpreview = false;
                    mygui_ext.SetText(FindChild("btn_reselect/lbl_text", false, true), Lang.GetString("CardsChest_BackToCards"));
                    StartTask("PlayPreviewCard", PlayPreviewCard());
                }
                else
                {
                    cancelpreview = false;
                    canpreview = false;
                    canclick = false;
                    mygui_ext.SetText(FindChild("btn_reselect/lbl_text", false, true), Lang.GetString("CardsChest_Preview"));
                    StartTask("PlayAllCard", PlayAllCard(false));
                }
                break;

            case "btn_canclose":
                Hide();
                break;
        }
    }

    /// <summary>
    /// Turns every closed card face up with an unused reward, pairing them in list order. This is a
    /// preview, so a card may not show the reward it would really give.
    /// </summary>
    IEnumerator PlayPreviewCard()
    {
        GameObject gocard = null;
        int i = 0, rewardindex = 0;

        for (i = 0; i < 6; i++)
        {
            if (carddatalist[i].hasused)
                continue;

            // Relies on there being at least as many unused rewards as closed cards; otherwise
            // rewardindex runs past the end of the list.
            while (cardrewardlist[rewardindex].hasused)
                rewardindex++;

            gocard = FindChild("carditem" + i, false, true);
            StartTask("PlayFanPai2Front" + i, PlayFanPai2Front(gocard, cardrewardlist[rewardindex]));
            rewardindex++;
        }

        yield return 600;

        // Only the preview can be toggled back; canclick stays false, so cards cannot be opened
        // until btn_reselect reshuffles them.
        canpreview = true;
        yield return null;
    }

    /// <summary>
    /// Flips the closed cards face down, gathers them to the centre and deals them back out one at
    /// a time. isfirst also shows the free-open count the first time.
    /// </summary>
    IEnumerator PlayAllCard(bool isfirst = false)
    {
        GameObject goitem = null;
        int i = 0;

        for (i = 0; i < carddatalist.Count; i++)
        {
            if (!carddatalist[i].hasused)
            {
                goitem = FindChild("carditem" + i, false, true);

                StartTask("PlayFanPai2Back" + i, PlayFanPai2Back(goitem));
            }
        }

        FindChild("tag_need", false, true).SetActive(false);
        FindChild("tag_canovertip", false, true).SetActive(true);

        if (isfirst)
        {
            GameObject gocost = FindChild("tag_costgoldcnt", false, true);
            mygui_ext.SetText(gocost, Lang.GetString("CardsChest_FreeCnt", freecnt));
        }

        yield return 500;

        // The 600 wait covers PlayCard2Center's 20 steps of 25, which total 500.
        StartTask("PlayCard2Center", PlayCard2Center());
        yield return 600;

        for (i = 0; i < 6; i++)
        {
            if (!carddatalist[i].hasused)
            {
                StartTask("PlayCard2Around" + i, PlayCard2Around(i));
                // Waiting 200 between starts matches PlayCard2Around's 10 steps of 20, so each
                // card finishes moving out before the next one starts.
                yield return 200;
            }
        }

        yield return 600;

        canclick = true;
        canpreview = true;

        yield return null;
    }

    /// <summary>
    /// Moves a card from the centre out to its slot in ten equal steps. Example: slot 0 (-200, 87)
    /// at step 3 sits at (-60, 26.1).
    /// </summary>
    IEnumerator PlayCard2Around(int index)
    {
        int cellcnt = 10, step = 0, step1 = 0;
        GameObject card = null;
        RectTransform rt = null;

        step = 200 / cellcnt;
        step1 = 0;

        while (step1 < cellcnt)
        {
            step1 += 1;

            // The card is looked up again on every step.
            card = FindChild("carditem" + index, false, true);
            rt = card.GetComponent<RectTransform>();

            rt.anchoredPosition = new UnityEngine.Vector2(poslist[index].x / cellcnt * step1, poslist[index].y / cellcnt * step1);

            yield return step;
        }

        yield return null;
    }

    /// <summary>
    /// Moves every closed card from its slot to the centre in 20 steps. Example: slot 5 (200, -147)
    /// at step 5 sits at (150, -110.25).
    /// </summary>
    IEnumerator PlayCard2Center()
    {
        GameObject card = null;
        RectTransform rt = null;
        int i = 0, cellcnt = 20, step = 0, step1 = 0;

        step = 500 / cellcnt;
        step1 = 0;

        while (step1 < cellcnt)
        {
            step1 += 1;

            for (i = 0; i < 6; i++)
            {
                if (!carddatalist[i].hasused)
                {
                    card = FindChild("carditem" + i, false, true);
                    rt = card.GetComponent<RectTransform>();

                    rt.anchoredPosition = new UnityEngine.Vector2(poslist[i].x - poslist[i].x / cellcnt * step1, poslist[i].y - poslist[i].y / cellcnt * step1);
                }
            }

            yield return step;
        }

        yield return null;
    }

    /// <summary>
    /// Turns the back edge-on (90 degrees), swaps in the front at 270, then turns the front to 360.
    /// The card appears to keep turning rather than jump.
    /// </summary>
    IEnumerator PlayFanPai2Front(GameObject go, CardReward data)
    {
        GameObject goback = null;

        SoundManager.PlayUISound(50054, true, false);

        goback = mygui_ext.FindChild(go, "trayimg", false, true);
        // Attaches the reward to the card before it turns, then fills in the visible item once the
        // turn ends.
        mygui_ext.SetData(mygui_ext.FindChild(go, "ItemPanel/Item", false, true), data);

        yield return Task.Call(TweenUtils.RotateY(goback.transform, 90f, 0.25f, false, new easing.EaseFunc(easing.Linear.easeNone)));

        SetEquipItemAngle(go, 270f);

        yield return Task.Call(TweenUtils.RotateY(mygui_ext.FindChild(go, "RectTransform", false, true).transform, 360f, 0.25f, false, new easing.EaseFunc(easing.Linear.easeNone)));

        SetEquipItemData(go, data);

        yield return null;
    }

    /// <summary>
    /// The reverse of PlayFanPai2Front: the item is hidden first so the reward is not visible while
    /// the front turns away.
    /// </summary>
    IEnumerator PlayFanPai2Back(GameObject go)
    {
        GameObject gofront = null;
        GameObject goitem = null;
        GameObject goback = null;
        Vector3 v3 = new Vector3();
        Transform tf = null;

        SoundManager.PlayUISound(50054, true, false);

        gofront = mygui_ext.FindChild(go, "RectTransform", false, true);
        goitem = mygui_ext.FindChild(go, "RectTransform/ItemPanel/Item", false, true);
        goitem.SetActive(false);

        yield return Task.Call(TweenUtils.RotateY(gofront.transform, 90f, 0.25f, false, new easing.EaseFunc(easing.Linear.easeNone)));

        gofront.SetActive(false);
        goback = mygui_ext.FindChild(go, "trayimg", false, true);
        goback.SetActive(true);

        tf = goback.GetComponent<Transform>();
        v3 = tf.localEulerAngles;
        v3.y = 270f;
        tf.localEulerAngles = v3;

        yield return Task.Call(TweenUtils.RotateY(goback.transform, 360f, 0.25f, false, new easing.EaseFunc(easing.Linear.easeNone)));

        // Both faces are reset to zero so the next flip starts from a flat angle instead of 360.
        gofront.transform.localEulerAngles = Vector3.zero;
        goback.transform.localEulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Hides the back and shows the front turned edge-on, ready for the second half of a flip.
    /// </summary>
    void SetEquipItemAngle(GameObject go_item, float angle = 270)
    {
        GameObject goTray = null;
        Transform tfTray = null;
        Vector3 v3 = new Vector3();

        mygui_ext.FindChild(go_item, "trayimg", false, true).SetActive(false);

        goTray = mygui_ext.FindChild(go_item, "RectTransform", false, true);
        goTray.SetActive(true);

        tfTray = goTray.GetComponent<Transform>();
        v3 = tfTray.localEulerAngles;

        v3.y = angle;
        tfTray.localEulerAngles = v3;
    }

    void SetEquipItemData(GameObject go_item, CardReward data)
    {
        // Activates all children, then hides the tray again, so only the front face and item stay
        // visible.
        mygui_ext.SetChildsActive(go_item, true);

        mygui_ext.FindChild(go_item, "trayimg", false, true).SetActive(false);

        GameObject go = mygui_ext.FindChild(go_item, "RectTransform/ItemPanel/Item", false, true);
        equip_ext.SetEquipItemUI(go, data.equipid, data.num, false);
    }

    void InitData()
    {
        int i = 0;
        entity.EquipDJBase djbase = null;
        ArrayList albs = null;
        ArrayList alid = null;
        CardData card = null;
        CardReward reward = null;

        // canpreview is not reset here; it keeps its last value until PlayAllCard or btn_reselect
        // changes it.
        canclick = false;
        cancelpreview = false;

        poslist.Clear();
        carddatalist.Clear();
        needgold.Clear();
        cardrewardlist.Clear();

        poslist.Add(new UnityEngine.Vector2(-200, 87));
        poslist.Add(new UnityEngine.Vector2(0, 87));
        poslist.Add(new UnityEngine.Vector2(200, 87));
        poslist.Add(new UnityEngine.Vector2(-200, -147));
        poslist.Add(new UnityEngine.Vector2(0, -147));
        poslist.Add(new UnityEngine.Vector2(200, -147));

        // The chest must exist in EquipDJBaseList, because djbase is used without a null check.
        djbase = DB.EquipDJBaseList.Find(x => x.id == equip_id);

        title = djbase.title;
        freecnt = int.Parse(djbase.function_value2["cardschest_freecnt"].ToString());

        albs = (ArrayList)djbase.function_value2["cardschest_gold"];
        for (i = 0; i < albs.Count; i++)
        {
            needgold.Add(int.Parse(albs[i].ToString()));
        }

        // Each reward entry is a list of [equipid, num, probability, index], and at least six
        // entries are read.
        alid = (ArrayList)djbase.function_value2["cardschest_reward"];
        for (i = 0; i < 6; i++)
        {
            card = new CardData();
            card.order_by = i;
            card.index = -1;
            card.hasused = false;

            carddatalist.Add(card);

            reward = new CardReward();
            reward.equipid = int.Parse((alid[i] as ArrayList)[0].ToString());
            reward.num = int.Parse((alid[i] as ArrayList)[1].ToString());
            reward.probability = int.Parse((alid[i] as ArrayList)[2].ToString());
            reward.index = int.Parse((alid[i] as ArrayList)[3].ToString());
            reward.hasused = false;

            cardrewardlist.Add(reward);
        }
    }

    public static CardsChestMainPanel ShowPanel(int ch_equip_id, int equip_id)
    {
        // The ids are assigned before Show because OnShow reads them in InitData.
        CardsChestMainPanel panel = new CardsChestMainPanel();
        panel.ch_equip_id = ch_equip_id;
        panel.equip_id = equip_id;
        panel.Show();
        return panel;
    }
}
