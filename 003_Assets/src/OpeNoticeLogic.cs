/*
 * Shows an activity notice: OnInit caches the Text child, OnShow copies notice_text into it, and
 * OnHide marks the notice as shown before updating the red flag.
 */
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using entity;


public class OpeNoticeLogic : UILogic
{
    Text m_richtext;
    /// <summary>
    /// Must be set before the panel is shown, because OnShow copies it once; later changes appear
    /// only on the next OnShow.
    /// </summary>
    public string notice_text;
    // Use this for initialization
    protected override  void OnInit() {
        m_richtext = FindChild(opeActivityConst.OpeNoticeText, false, true).GetComponent<Text>();
    }
    protected override  void OnShow() {
        RectTransform rect = m_richtext.gameObject.transform as RectTransform;
         m_richtext.text = notice_text;
    }
    protected override void OnClick(string id)
    {

    }

    protected override  void OnHide()
    {
        PluginMM.opeActivity.model.notice_show_flag = true;
        PluginMM.opeActivity.model.updateRedFlag();
    }
}
