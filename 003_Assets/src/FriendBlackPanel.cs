/*
 * Panel that limits its money bar to gold and Rmb when initialised, and runs its view update each
 * time it is shown.
 */
using UnityEngine;
using entity;
using UnityEngine.UI;

public class FriendBlackPanel : mygui2.MyPanel2
{
    private FriendBlackLogic m_black;
    private MoneyBarLogic m_moneybar;

    protected override void OnInit()
	{
        // The bitwise OR combines both flags into one mask.
        m_moneybar.MoneyMask = MoneyMask.Gold | MoneyMask.Rmb;
    }
    protected override void OnShow()
	{
        updateview();
    }
    private void updateview() 
    {

    }
    protected override void OnClick(string id)
	{

    }
}
