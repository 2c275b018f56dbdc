/*
 * Dialog for choosing a silver amount: ShowPanel stores the title, silver and callback, then shows
 * the panel. OnShow fills the labels and sets the number input's bounds, and the OK button passes
 * the chosen value and the panel to the callback.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using mygui2;
using System;

public class ShengBeiDianJiangConsumePanel : MyPanel2 {

    private string title;

    public Action<int, MyPanel2> callbackFun1;

    private int silver;
    private int remainsilver;
    public int maxsilver;

    protected override void OnInit()
    {
        
    }

    


    protected override void OnShow()
    {
        mygui_ext.SetText(this.FindChild("Title", false), title);
        mygui_ext.SetText(this.FindChild("BodySilverNum", false), silver.ToString());

        int tmpcanSilver = silver;

        // The input's minimum keeps its existing value only when silver is at least maxsilver and
        // at least 1,000,000; otherwise the minimum is set to 0.
        bool maxCost = silver >= maxsilver && tmpcanSilver >= 1000000;
        if (!maxCost)
        {
            FindChild("SilverNumberInput", false, true).GetComponent<NumberInput>().MinValue = 0;
        }
        // Integer division counts whole millions, e.g. silver 2,500,000 gives a maximum of 2.
        FindChild("SilverNumberInput", false, true).GetComponent<NumberInput>().MaxValue = tmpcanSilver / 1000000;
    }

    public static ShengBeiDianJiangConsumePanel ShowPanel(string name,int silver, int remainsilver, Action<int, MyPanel2> SureCallback)
    {

        ShengBeiDianJiangConsumePanel newPanel = new ShengBeiDianJiangConsumePanel();
        // These fields are set before Show because OnShow reads them.
        newPanel.title = name;
        newPanel.silver = silver;
        newPanel.remainsilver = remainsilver;
        newPanel.callbackFun1 = SureCallback;
        newPanel.Show();
        
        return newPanel;

    }

    protected override void OnClick(string id)
    {
        Debug.Log("DianHuaHunliCostPanel OnCLick: " + id);
        NumberInput silverNumInput = FindChild<NumberInput>("SilverNumberInput", false);
        if (id == "OKBtn")
        {
            int silver = silverNumInput.Value;
            callbackFun1.Invoke(silver,this);
        }
        else if (id == "AddBtn")
        {
            // Add and Reduce change the input by 10 at a time.
            silverNumInput.Value += 10;
        }
        else if (id == "ReduceBtn")
        {
            silverNumInput.Value -= 10;
        }
    }
}
