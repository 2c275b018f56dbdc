/*
 * Honour shop panel that, on init, limits its money bar to the Honor currency; showing and
 * clicking do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

public class ShopHonourPanel : MyPanel2{
    private MoneyBarLogic _moneybar;
    HonorShopLogic m_shoplogic;
    protected override void OnInit(){
        _moneybar.MoneyMask = (MoneyMask)(MoneyMask.Honor);
    }
    protected override void OnShow(){
    }
    protected override void OnClick(string id){
    }
}
