/*
 * Lets the player enter an amount of silver to back a team in a top-N list. Show records the team
 * and list, OnShow works out how much silver that list can still take and caps the number input
 * with it, and ok parses the typed amount and sends it to the best-team model.
 */
using mygui2;
using UnityEngine.UI;

public class BTSupportInputPanel : MyPanel2
{
    InputField _input;
    Button _btn_ok;

    int _team_id;
    string _team_title;
    int _key;
    string _default_title;
    int _level_key;
    int _top_n;
    int _left_gold;

    protected override void OnTerm()
    {
    }

    /// <summary>
    /// The arguments are stored before Show() because OnShow and the ok handler read these fields.
    /// </summary>
    public void Show(int team_id, int key, string team_title, int level_key, int top_n)
    {
        _key = key;
        _team_title = team_title;
        _top_n = top_n;
        _team_id = team_id;

        _level_key = level_key;
        Show();
    }

    protected override void OnShow()
    {
        this.SetText("team_title_label", _team_title);

        // This cap applies when no support entry matches _top_n.
        _left_gold = 1000000;

        foreach (var e in DB.BestTeamSupportList)
            if (e.top_n == _top_n)
            {
                _left_gold = e.max_silver;
                break;
            }

        // The remaining cap is the list's max minus the silver already supported, so max_silver
        // 5000 with 1200 supported leaves 3800.
        _left_gold = _left_gold - PluginMM.best_team.model.GetTopSupportedSilver(_top_n);
        this.FindChild<NumberInput>("input_number").MaxValue = _left_gold;
        this.SetText("label_n", Lang.GetString("best_team_supports_title", _top_n, _left_gold));
    }

    protected override void OnInit()
    {
        _input = this.FindChild<InputField>("count_text");
        _input.contentType = InputField.ContentType.IntegerNumber;

        _input.text = "";
        _btn_ok = this.FindChild<Button>("ok");
        UpdateButtonState();
    }

    protected override void OnChange(string id)
    {
        if (id == "count_text")
        {
            UpdateButtonState();
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "cancel")
        {
            Hide();
        }
        else if (id == "ok")
        {
            var v = _input.text;
            var n = 0;
            // Empty or non-numeric text and amounts of zero or below show the same tip and keep
            // the panel open, while a positive amount is sent and the panel hides.
            if (int.TryParse(v, out n))
            {
                if (n > 0)
                {
                    PluginMM.best_team.model.SupportTeam(_team_id, _key, n, _level_key, _top_n);
                    Hide();
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("best_team_support_count_illegal"), false, false);
                }
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("best_team_support_count_illegal"), false, false);
            }
        }
        else if (id == "add")
        {
            // Fills the field with the role's whole silver balance.
            _input.text = PluginMM.role.model.role.silver.ToString();
        }
    }

    void UpdateButtonState()
    {
        _btn_ok.interactable = true;
    }
}
