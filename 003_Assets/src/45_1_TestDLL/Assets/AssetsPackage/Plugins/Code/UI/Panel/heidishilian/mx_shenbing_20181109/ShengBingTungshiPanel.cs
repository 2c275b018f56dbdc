/*
 * Shows and handles the tunshi option of PluginMM.shenbing.model.info, where the nullable tunshi
 * and ts_close flags pick one of three layouts. OnInit caches the btnRight and zhongJianGo objects
 * that updateview uses, so it must run before OnShow. Clicking btnRight sends the unlock request,
 * or turns the effect on once unlocked. Clicking zhongJianGo turns the effect off. Both clicks
 * then hide the panel.
 */
using UnityEngine;
using mygui2;
using UnityEngine.UI;

public class ShengBingTungshiPanel : MyPanel2
{
    private GameObject m_activeGO;
    private GameObject m_yijihuoGo;

    protected override void OnInit()
    {
        m_activeGO = FindChild("btnRight", false, true);
        m_yijihuoGo = FindChild("zhongJianGo", false, true);
    }

    protected override void OnShow()
    {
        updateview();
    }

    private void updateview()
    {
        int cost = PluginMM.equipControl.model.GetEquipPrice(ShenBingModel.PRICE_KEY_TUNSHI, 99999);
        ShenBingInfo info = PluginMM.shenbing.model.info;
        bool isUnlock = false;

        // A null flag counts as false, so a record without this value is treated as still locked.
        if (info.info.tunshi != null)
        {
            isUnlock = (bool)info.info.tunshi;
        }

        // Locked: show the button together with its price label.
        if (!isUnlock)
        {
            m_activeGO.SetActive(true);
            m_activeGO.SetActive("txt_cost", true, true);
            m_activeGO.FindChild("txt_cost", false, true).SetText("" + cost);
            m_yijihuoGo.SetActive(false);
        }
        else
        {
            bool isClose = false;

            if (info.info.ts_close != null)
            {
                isClose = (bool)info.info.ts_close;
            }

            // Unlocked but switched off: the button comes back without a cost, because clicking it
            // now only turns the effect on again.
            if (isClose)
            {
                m_activeGO.SetActive(true);
                m_activeGO.SetActive("txt_cost", false, true);
                m_yijihuoGo.SetActive(false);
            }
            else
            {
                // Unlocked and on: show zhongJianGo instead, whose click turns the effect off.
                m_yijihuoGo.SetActive(true);
                m_activeGO.SetActive(false);
            }
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "btnRight")
        {
            ShenBingInfo info = PluginMM.shenbing.model.info;
            bool isFree = false;

            // This reads the flag the same null-as-false way as updateview. Here isFree means
            // already unlocked, so the effect is enabled and no unlock request is sent.
            if (info.info.tunshi != null)
            {
                isFree = (bool)info.info.tunshi;
            }

            if (isFree)
            {
                PluginMM.shenbing.model.ShowTunshiEffect(true);
            }
            else
            {
                PluginMM.shenbing.model.SendTungshi();
            }

            Hide();
        }
        else if (id == "zhongJianGo")
        {
            PluginMM.shenbing.model.ShowTunshiEffect(false);
            Hide();
        }
    }
}
