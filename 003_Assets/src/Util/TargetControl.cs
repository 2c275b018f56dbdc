/*
 * Passes the SDK's achievement-unlock callback on to the model and opens the target panel, passing
 * its panel field by reference.
 */
using System;
using UnityEngine;
using entity;

public class TargetControl : Control
{
    public TargetModel model;
    private TargetMainPanel m_mainpanel;

    public override void OnAppInit()
    {
        BaseMM.sdk.OnunlockAchiveOk += googleachiveUnlockok;
    }


    public void googleachiveUnlockok(string context)
    {
        // Sends only the text after the first colon; text without a colon throws an index
        // exception.
        model.SendUnlockGoogleAchiveOk(context.Split(':')[1]);
    }

    public void ShowPanel()
    {
        this.ShowPanel<TargetMainPanel>(ref this.m_mainpanel);
    }

}
