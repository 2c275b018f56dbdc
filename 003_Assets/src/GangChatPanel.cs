/*
 * Runs a gang chat panel. While initialized it listens for changes in the gang's free-command
 * count, and on each update it shows either the free count or a price. OnShow looks up the
 * emoticon list, tip label and input field, hides the list and caps input at MAX_TEXT_LEN. OnClick
 * and OnChange use those fields, so OnShow must run first. Clicks toggle the list, send non-empty
 * text through the gang model, or append a face code. Typing refreshes the remaining-length tip.
 */
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class GangChatPanel : MyPanel2
{
    public const int MAX_TEXT_LEN = 80;


    private GameObject m_facelist;

    private InputField m_input;

    private GameObject m_tipGo;

    protected override void OnInit()
    {
        PluginMM.gang.model.OnGangCmdFreeLeftUpdate += OnGangCmdFreeLeftUpdate;
    }

    protected override void OnTerm()
    {
        PluginMM.gang.model.OnGangCmdFreeLeftUpdate -= OnGangCmdFreeLeftUpdate;
    }

    protected override void OnShow()
    {
        OnGangCmdFreeLeftUpdate();

        m_facelist = FindChild("list/list_facelist", false, true);
        m_facelist.SetActive(false);

        m_tipGo = FindChild("zi_number_2", false, true);

        m_input = FindChild("input", false, true).GetComponent<InputField>();

        mygui_ext.SetTextByArgs(m_tipGo, MAX_TEXT_LEN, MAX_TEXT_LEN);

        m_input.characterLimit = MAX_TEXT_LEN;
    }

    private void OnGangCmdFreeLeftUpdate()
    {
        // Updates that arrive while the panel is hidden are dropped, so OnShow calls this method
        // to catch up.
        if (!Visible)
        {
            return;
        }

        GameObject imgCost = FindChild("img_gold", false, true);

        if (null == imgCost)
        {
            return;
        }

        int freeLeft = PluginMM.gang.model.gang_cmd_free_left;

        // For example, freeLeft 3 shows the free label with 3; zero or a negative count shows the
        // price instead.
        bool isFree = freeLeft > 0;

        if (isFree)
        {
            imgCost.SetText(Lang.GetString("#L免费#R{0}", freeLeft));
            return;
        }

        int cost = PluginMM.equipControl.model.GetEquipPrice("gang", 99999);

        imgCost.SetText(Lang.GetString("{0}", cost));
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_facelist")
        {
            var _visible = m_facelist.IsActive();

            m_facelist.SetActive(!_visible);
        }
        else if (id == "btn_send")
        {
            if (m_input.text == "")
            {
                BaseMM.notice.ShowTip(Lang.GetString("正在烧制中,无法使用"), false, false);
                return;
            }

            PluginMM.gang.model.SendChatCmd(m_input.text);
        }
        else if (id.IndexOf("facebtn_") == 0)
        {
            int prefixLen = "facebtn_".Length;

            // For example, id "facebtn_7" yields substring "7" and index 7, which D2 formats as
            // "#*07".
            int index = ConvertUtils.ToInt(id.Substring(prefixLen, id.Length - prefixLen));

            var content = "#*" + index.ToString("D2");

            m_input.SetText(m_input.GetText() + content);
        }
    }

    protected override void OnChange(string id)
    {
        if (id != "input")
        {
            return;
        }

        // Shows a fixed tip at the limit; otherwise the remaining count, for example 30 typed
        // characters show 50.
        if (m_input.text.Length >= MAX_TEXT_LEN)
        {
            mygui_ext.SetTextByArgs(m_tipGo, MAX_TEXT_LEN, "限制字数：0");
            return;
        }

        mygui_ext.SetTextByArgs(m_tipGo, MAX_TEXT_LEN, MAX_TEXT_LEN - m_input.text.Length);
    }
}
