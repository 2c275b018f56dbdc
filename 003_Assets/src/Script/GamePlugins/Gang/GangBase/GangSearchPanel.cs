/*
 * Searches gangs by the typed name. The search button sends the text to the gang model, and the
 * model's OnGetSearchList event calls onSearchResp. That handler either shows a not-found tip or
 * opens the result view and hides this panel. The handler is subscribed in OnInit and removed in
 * OnTerm.
 */
using entity;
using mygui2;
using UnityEngine.UI;
using UnityEngine;
public class GangSearchPanel : MyPanel2
{
    InputField m_GangText;
    protected override void OnInit()
    {
        var go = FindChild("gangsearch/Panel_Input1/inputField1");
        m_GangText = go.GetComponent<InputField>();
        PluginMM.gang.model.OnGetSearchList += onSearchResp;
    }

    protected override void OnTerm()
    {
        PluginMM.gang.model.OnGetSearchList -= onSearchResp;
    }

    void onSearchResp()
    {
        // Replies that arrive while the panel is hidden are ignored.
        if (Visible)
        {
            if (PluginMM.gang.model.SearchList.Count == 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString("GangSearchPanel_t5"));
                return;
            }
            else
            {
                PluginMM.gang.ShowSearchResult();
                Hide();
            }
        }
    }

    protected override void OnChange(string id)
    {
        switch (id)
        {
            case "gangsearch/Panel_Input1/inputField1":
                Log.LogInfo("   Work :    inputField1:{0}", m_GangText.text);
                // The placeholder is visible only while the field is empty.
                bool normal = m_GangText.text != "";
                if (normal)
                {
                    FindChild("gangsearch/Panel_Input1/inputField1/Placeholder", false, true).SetActive(false);
                }
                else
                {
                    FindChild("gangsearch/Panel_Input1/inputField1/Placeholder", false, true).SetActive(true);
                }
                break;
            default:
               return;
        }
    }

    protected override void OnClick(string id)
    {
        //queding sousuo  
        if (id == "Panel_Btn_Search")
        {
            bool normal = m_GangText.text != "";
            if (normal == false)
            {
                BaseMM.notice.ShowTip(Lang.GetString("not_input_gang_name"));
                return;
            }
            // Empty text is stopped above, so only a non-empty name reaches the request; the 0 and
            // false arguments are passed as they stand.
            PluginMM.gang.model.SendGetTeamList(0,false,m_GangText.text);
        }
    }
}
