/*
 * Shows the outcome of a team contest round, picking a localized title and bottom line from the
 * public top_n and is_stop fields. Callers set these fields before showing, because OnShow reads
 * them once through UpdateUI. Later changes appear only on the next show. Clicking btn_d1 builds a
 * chat message from the same two fields plus the player's own region string, posts it to world
 * chat, and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 比赛结果
/// </summary>
public class BT_js_simple_result_panel : mygui2.MyPanel2
{
    // 战队几强(4|2)
    public int top_n;

    // 比赛是否结束
    public bool is_stop;

    #region override override methods

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        UpdateUI();
    }
    
    protected override void OnHide()
    {
    }
    #endregion

    #region private methods

    private void UpdateUI()
    {
        if (top_n == 2)
        {
            SetText("title", Lang.GetString("JJS_FINAL_WIN"));
        }
        else if (top_n == 4)
        {
            SetText("title", Lang.GetString("JJS_BEST_4"));
        }
        else
        {
            // Any top_n other than 2 or 4 passes half of itself as an integer, so 8 gives 4 and an
            // odd 7 gives 3.
            SetText("title", Lang.GetString("JJS_BEST_N", top_n / 2));
        }

        // Exactly one of the bottom text and the share button is visible: the button once the
        // contest has stopped, the text otherwise.
        if (is_stop)
        {
            SetActive("text_bottom", false);
            SetActive("btn_share", true);
        }
        else
        {
            SetActive("text_bottom", true);
            SetActive("btn_share", false);

            if (top_n == 2)
            {
                SetText("text_bottom", Lang.GetString("JJS_TOP1"));
            }
            else
            {
                SetText("text_bottom", Lang.GetString("JJS_IF_RANK"));
            }
        }
    }

    #endregion

    #region callback methos

    protected override void OnClick(string id)
    {
        string content = null;

        switch (id)
        {
            case "btn_d1":

                // The message key follows the same split as the title, giving six keys from
                // is_stop and top_n (2, 4 or any other value).
                if (is_stop)
                {
                    if (top_n == 2)
                    {
                        content = Lang.GetString("JJS_WA_BANJUE", GetSaiqu());
                    }
                    else if (top_n == 4)
                    {
                        content = Lang.GetString("JJS_WA_DAYI", GetSaiqu());
                    }
                    else
                    {
                        // For top_n 16 this passes the region string, 8 and 16.
                        content = Lang.GetString("JJS_WA_N", GetSaiqu(), top_n / 2, top_n);
                    }
                }
                else
                {
                    if (top_n == 2)
                    {
                        content = Lang.GetString("JJS_JIEJUE", GetSaiqu());
                    }
                    else if (top_n == 4)
                    {
                        content = Lang.GetString("JJS_SI_YOU_GE", GetSaiqu());
                    }
                    else
                    {
                        content = Lang.GetString("JJS_K_CAMP", GetSaiqu(), top_n / 2);
                    }
                }
                // Every branch above assigns content, so a message is always sent before the panel
                // closes itself.
                PluginMM.chat_sys.model.SendWorldMsg(content);
                Hide();
                break;

            case "btn_close":   // 关闭按钮
                Hide();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// The region string is fetched again on each click rather than cached.
    /// </summary>
    string GetSaiqu()
    {
        return PluginMM.best_team.model.GetSelfSaiquString();
    }

    #endregion
}
