/*
 * Drives a family battle top bar: showing it subscribes UpdateUI to two model events and refreshes
 * at once, and hiding it unsubscribes. The refresh shows the start button for usertype 3 and an
 * info text for others, filled from the subline record matching the family's fb id. Clicking the
 * button sends the open request, also only for usertype 3.
 */
using mygui2;

public class JiazuBattleTopPanel : MyPanel2
{
    JiaZuModel _model;

    protected override void OnInit()
    {
        _model = PluginMM.jiazu.model;
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
        Log.LogInfo("jiazu top panel show");
        // These handlers are removed in OnHide, so repeated shows don't stack duplicate UpdateUI
        // calls.
        _model.OnReceiveFubenMemberNum += UpdateUI;
        _model.OnReceiveMyFamily += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide()
    {
        _model.OnReceiveFubenMemberNum -= UpdateUI;
        _model.OnReceiveMyFamily -= UpdateUI;
    }

    protected override void OnClick(string id)
    {
        if (id == null)
        {
            return;
        }

        if (id == "start_challenge")
        {
            if (_model.usertype == 3)
            {
                _model.SendC2B_FAMILY_SUBLINE_OPEN();
            }
        }
    }

    void UpdateUI()
    {
        // The refresh waits for family data, and OnReceiveMyFamily calls it again once that data
        // arrives.
        if (_model._family == null)
        {
            return;
        }

        if (_model.usertype == 3)
        {
            FindChild("start_challenge", false, true).SetActive(true);
            FindChild("txt_info", false, true).SetActive(false);
        }
        else
        {
            FindChild("start_challenge", false, true).SetActive(false);
            FindChild("txt_info", false, true).SetActive(true);
        }

        var star = DB.FamilySublineList.Find(x => x.id == _model._family.trees.fb.fb_id).star;

        var fight_capacity = DB.FamilySublineList.Find(x => x.id == _model._family.trees.fb.fb_id).fight_capacity;

        var curr_count = _model._family.members.Count;
        // This stays 1 until the member count arrives: with 5 members and no count yet, the text
        // gets 1 and 5.
        var focus_count = 1;
        if(_model._member_num != null)
        {
            focus_count =  _model._member_num.num;
        }

        mygui_ext.SetText(FindChild("txt_info", false, true), Lang.GetString("LANG_JIAZU_BATTLE_TXT_INFO", star, fight_capacity, focus_count, curr_count));
    }
}
