/*
 * A rank-list UI logic that holds a list of item data, a list widget and a busy-animation object;
 * its init, term, scroll-edge, item-update and busy-animation hooks all have empty bodies.
 */
using PackCommon;
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using mygui2;

class Global_CharmRankListLogic : UILogic
{
    class ItemData
    {
        public int index;
        public int mtime;
    }

    private List<ItemData> _data_list;
    private List _list;
    private GameObject _busy_anim;

    public Global_CharmRankListLogic()
    {
    }

    protected override void OnInit()
    {
    }

    protected override void OnTerm()
    {
    }

    protected override void OnScrollReachEdge(string id, MoveDirection dir)
    {
    }

    void UpdateItem(GameObject go, ItemData data)
    {
    }

    void ShowBusyAnim(bool bShow)
    {
    }
}
