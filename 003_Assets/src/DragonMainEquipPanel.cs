/*
 * Shows a list of dragon heads above two pages, upgrade and refine, and sends the chosen dragon id
 * and equip position to both page logics through OnHeadChange. On show it fills the head list,
 * switches on the chosen dragon's toggle and raises the event. It then shows the auto button only
 * on the "shenji" page. Changing the page or the head resets the position to 1 and raises the
 * event again.
 */
using System;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class DragonMainEquipPanel : MyPanel2
{
    /// <summary>
    /// If set before showing, its order_by gives the starting dragon id and equip position.
    /// </summary>
    public ChItemBar selectBar;
    public int m_selectDragonid;
    public int m_selectPosid;

    public const string SHENGJI = "shenji";
    public const string JINGLIAN = "jinglian";

    public string SelectPageId;

    private DragonEquipJinlianLogic m_jinlian;
    private DragonEquipUpgradeLogic m_update;

    UnityEngine.UI.List m_headlist;

    public event Action<int, int> OnHeadChange;


    protected override void OnInit()
    {
        m_headlist = FindChild("centerframe/layer/list_top", false, true).GetComponent<UnityEngine.UI.List>();
        // Added here and removed in OnTerm, so both page logics hear every head or page change
        // while the panel lives.
        OnHeadChange += m_jinlian.onUpdateHead;
        OnHeadChange += m_update.onUpdateHead;
    }

    protected override void OnTerm()
    {
        OnHeadChange -= m_jinlian.onUpdateHead;
        OnHeadChange -= m_update.onUpdateHead;
    }

    protected override void OnShow()
    {
        updateview();
    }

    private void updateview()
    {
        updateDragonHead();

        updateSetAuto();
    }

    protected override void OnInitComp(string id)
    {
        if (id == "Toggle_group")
        {
            // Makes toggle1 depend on the refine function being open, then selects the page named
            // by SelectPageId.
            SetFuncOpen("toggle1", FuncOpen.DRAGON_JINGLIAN);

            (_cur_sender as ToggleGroup).SelectItemById(SelectPageId);
        }
    }

    void updateDragonHead()
    {
        if (selectBar != null)
        {
            m_selectDragonid = DragonUtils.GetDragonIdByItembar(selectBar.order_by);
            m_selectPosid = DragonUtils.GetEquipBarPosByItembar(selectBar.order_by);
        }

        m_headlist.UpdateItems<DragonBase>(DB.DragonBaseList, OnInitDragon, 0);

        // Each head toggle must be named "toggle" plus the dragon id, so dragon 3 needs "toggle3".
        m_headlist.gameObject.FindChild("toggle" + m_selectDragonid, false, true).GetComponent<Toggle>().isOn = true;

        if (OnHeadChange != null)
            OnHeadChange(m_selectDragonid, m_selectPosid);
    }

    void OnInitDragon(GameObject item, DragonBase dragon_base)
    {
        DragonUtils.UpdateDragonHead(item, dragon_base);
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_auto")
        {
            PluginMM.equipBarControl.ShowUpAutoSelSetPanelByType(PetUpAutoSelSetPanel.ConfigType.DRAGON_EQUIP_SET);
        }
    }

    void updateSetAuto()
    {
        var toggle = FindChild("Toggle_group", false, true).GetComponent<ToggleGroup>().GetSelectedItem();
        // The auto-select button is visible only while the "shenji" page toggle is selected.
        FindChild("btn_auto", false, true).SetActive(toggle.name == "shenji");
    }

    protected override void OnChange(string id)
    {
        if (id == "Toggle_group")
        {
            // Switching page resets the equip position to 1 before notifying.
            m_selectPosid = 1;

            updateSetAuto();

            if (OnHeadChange != null)
                OnHeadChange(m_selectDragonid, m_selectPosid);
        }
        else if (id == "list_top")
        {
            var toggle = m_headlist.gameObject.GetComponent<ToggleGroup>().GetSelectedItem();

            // Reads the dragon id back out of the toggle name, the reverse of the naming in
            // updateDragonHead.
            m_selectDragonid = StringUtils2.SplitInt(toggle.gameObject.name, "toggle");
            m_selectPosid = 1;

            if (OnHeadChange != null)
                OnHeadChange(m_selectDragonid, m_selectPosid);

        }
    }
}
