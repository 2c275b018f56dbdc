/*
 * Shop panel shell: showing it calls updateview, and its click handler ignores every id.
 */
using entity;
using mygui2;
using UnityEngine.UI;
using UnityEngine;
public class GangShopPanel : MyPanel2
{
    GangShopLogic m_shop;

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        updateview();
    }

    void updateview()
    {

    } 

    protected override void OnClick(string id)
    {
    }
}
