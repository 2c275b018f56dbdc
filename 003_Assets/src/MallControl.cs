/*
 * Shows a purchase panel for a shop item and works out how many of an item the player's role may
 * buy at a VIP level. One panel instance is kept and reused, and the limit is read by reflection
 * from a per-level field on the item.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using UnityEngine.EventSystems;
using System;
using entity;
using System.Collections.Generic;
using mainui;
using easing;
using System.Reflection;

public class MallControl : Control
{
    public MallModel model;
    MallBuyPanel m_buypanel;

    public override void OnAppInit()
    {
    }
    public void ShowBuyPanel(MallItem info)
    {
        // The panel is created on first use and later calls reuse it with new item info.
        if (m_buypanel == null)
        {
            m_buypanel = new MallBuyPanel();
        }
        m_buypanel.ItemInfo = info;
        ShowPanel<MallBuyPanel>(ref m_buypanel);
    }

    public int GetRoleLimitNum(MallItem info)
    {
        int viplevel = PluginMM.role.model.role.vip;  //玩家等级的VIP等級

        return GetRoleLimitNum(info, viplevel);
    }

    public int GetRoleLimitNum(MallItem info, int viplevel)
    {
        Type type = typeof(MallItem);
        // The field name is built from the level, so level 3 reads the int field vip3.
        FieldInfo fi = type.GetField("vip"+viplevel);
        int roleLimitNum =(int) fi.GetValue(info);

        return roleLimitNum;
    }
}

/// <summary>
/// 商店中商品信息
/// </summary>
public class MallInfo
{
    public uint updateTime;
    public Dictionary<uint, MallItem> ItemDic = new Dictionary<uint, MallItem>();
    public List<MallItem> Itemlist = new List<MallItem>();
    public uint refreshTime;
    /// <summary>
    /// 商店类型
    /// </summary>
    public int malltype;
}
