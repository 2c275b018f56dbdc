/*
 * On init, caches the shengbei model from PluginMM; each time the panel is shown, it calls
 * UpdateUI to refresh its contents.
 */
using UnityEngine.UI;
using mygui2;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ShengBeiBufferPanel : MyPanel2
{
    private ShengBeiModel _model;

    protected override void OnInit()
    {
        base.OnInit();

        // Cached once so later refreshes read the same model.
        _model = PluginMM.shengbei.model;
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {

    }

    private void UpdateUI()
    {

    }

    private IEnumerator _CheckExpire()
    {
        yield return 1;
    }

    protected override void OnClick(string id)
    {

    }
}
