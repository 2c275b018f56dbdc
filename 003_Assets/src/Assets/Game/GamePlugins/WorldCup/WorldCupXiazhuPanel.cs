/*
 * Shows a panel for placing a guess on one match between two countries. ShowXiazhu stores the
 * match key, both countries, whether the third option is shown, any earlier pick and amount, and
 * an optional order value, then calls Show. OnShow reads those fields to draw the flags, names and
 * selection marks. OnClick changes the current pick within limits set by the earlier pick. On
 * confirm it checks the entered amount against the count of item 21011316, sends the guess to the
 * model and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class WorldCupXiazhuPanel : MyPanel2
{
    WorldCupModel _model;

    int _unikey = 0;
    int _country1 = 0;
    int _country2 = 0;
    bool _has_pingju = false;

    /// <summary>
    /// Earlier pick passed in by ShowXiazhu: 0 or below means none, which leaves all three options
    /// open in OnClick.
    /// </summary>
    int _xiazhu_country = 0;
    /// <summary>
    /// Current pick that confirm sends; 0 means nothing is picked yet.
    /// </summary>
    int _select_county = 0;

    int _xiazhu_num = 0;

    /// <summary>
    /// When null, confirm calls TeamGuess; when set, its value goes to FinalGuess.
    /// </summary>
    int? _order_by = null;

    NumberInput _input_bar;

	public static WorldCupXiazhuPanel ShowXiazhu(int unikey, int country1, int country2, bool has_pingju, int xiazhu_country, int xiazhu_num, int? order_by)
	{
        WorldCupXiazhuPanel panel = new WorldCupXiazhuPanel();

        panel._unikey = unikey;
        panel._country1 = country1;
        panel._country2 = country2;

        panel._has_pingju = has_pingju;
        panel._xiazhu_country = xiazhu_country;
        panel._xiazhu_num = xiazhu_num;
        panel._order_by = order_by;

        panel.Show();

        return panel;
	}

    protected override void OnInit()
    {
        base.OnInit();
        // The input is limited to 1..9999 and starts at 1.
        _input_bar = FindChild<NumberInput>("MainPanel/input", /*need_active*/ false);
        _input_bar.MaxValue = 9999;
        _input_bar.MinValue = 1;
        _input_bar.Value = 1;

        _model = PluginMM.worldcup.model;
    }

    protected override void OnShow()
    {
        SetActive("MainPanel/bg/sp3/yiqiziji", _has_pingju);
        mygui_ext.SetSprite(FindChild("MainPanel/bg/sp1/spt1_2", false, true), "SpriteAsset/worldcup/10 (" + _country1 + ")");
        mygui_ext.SetSprite(FindChild("MainPanel/bg/sp2/spt2_2", false, true), "SpriteAsset/worldcup/10 (" + _country2 + ")");
        SetText("MainPanel/bg/sp1/spt1_2/country1", DB.WorldCupCountryBaseMap[_country1].title);
        SetText("MainPanel/bg/sp2/spt2_2/country2", DB.WorldCupCountryBaseMap[_country2].title);

        // All three marks are cleared first so that at most one of them ends up visible.
        SetActive("MainPanel/bg/sp3/input4/sel1", false);
        SetActive("MainPanel/bg/sp3/input4/sel2", false);
        SetActive("MainPanel/bg/sp3/input4/sel3", false);

        // The label depends only on whether an earlier pick exists.
        if (this._xiazhu_country > 0)
        {
            SetText("MainPanel/bg/sp/input3/country4", Lang.GetString("YOUR_XIAZHU"));
        }
        else
        {
            SetText("MainPanel/bg/sp/input3/country4", Lang.GetString("YOUR_XIAZHU_JIEGUO"));
        }

        // The earlier pick is matched to a mark; 9999 marks the third option, and 0 leaves all
        // three hidden.
        if (_xiazhu_country == _country1)
        {
            SetActive("MainPanel/bg/sp3/input4/sel1", true);
        }
        else if (_xiazhu_country == _country2)
        {
            SetActive("MainPanel/bg/sp3/input4/sel2", true);
        }
        else if (_xiazhu_country == 9999)
        {
            SetActive("MainPanel/bg/sp3/input4/sel3", true);
        }

        // The selection starts from the earlier pick, so confirming without a click reuses it;
        // with no earlier pick it stays 0 and confirm asks for a choice.
        _select_county = this._xiazhu_country;

        int num = PluginMM.packageControl.model.GetEquipNumberByID(21011316);
        // The amount is reset to 1 on each show, not kept from the last time.
        _input_bar.Value = 1;
        SetText("MainPanel/bg/sp/num", string.Format(Lang.GetString("YOUR_XIANGYOU"), num));
    }

    protected override void OnHide()
    {
    }

    void UpdateUI()
    {
    }

    protected override void OnClick(string id)
    {
        if (id == "MainPanel/bg/sp3/yiqiziji")
        {
            // An option can be picked only when there is no earlier pick or the earlier pick is
            // this same option. For example, with _country1 picked earlier, clicking the second
            // flag shows XIAZHU_ALREADY and leaves the selection unchanged.
            if (this._xiazhu_country <= 0 || this._xiazhu_country == 9999)
            {
                _select_county = 9999;
                SetActive("MainPanel/bg/sp3/input4/sel1", false);
                SetActive("MainPanel/bg/sp3/input4/sel2", false);
                SetActive("MainPanel/bg/sp3/input4/sel3", true);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("XIAZHU_ALREADY"));
            }
        }
        else if (id == "MainPanel/bg/sp1/spt1_2")
        {
            if (this._xiazhu_country <= 0 || this._xiazhu_country == _country1)
            {
                _select_county = _country1;
                SetActive("MainPanel/bg/sp3/input4/sel1", true);
                SetActive("MainPanel/bg/sp3/input4/sel2", false);
                SetActive("MainPanel/bg/sp3/input4/sel3", false);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("XIAZHU_ALREADY"));
            }
        }
        else if (id == "MainPanel/bg/sp2/spt2_2")
        {
            if (this._xiazhu_country <= 0 || this._xiazhu_country == _country2)
            {
                _select_county = _country2;
                SetActive("MainPanel/bg/sp3/input4/sel1", false);
                SetActive("MainPanel/bg/sp3/input4/sel2", true);
                SetActive("MainPanel/bg/sp3/input4/sel3", false);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("XIAZHU_ALREADY"));
            }
        }
        else if (id == "MainPanel/bg/close")
        {
            this.Hide();
        }
        else if (id == "MainPanel/an_an")
        {
            if (_select_county == 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString("SELECT_COUNTRY"));
            }
            else
            {
                // The item count is read again at click time rather than taken from the value
                // shown in OnShow.
                int num = PluginMM.packageControl.model.GetEquipNumberByID(21011316);
                // With 5 items and an input of 6, a tip is shown, nothing is sent, and the panel
                // stays open.
                if (_input_bar.Value > num)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("COIN_NOT_ENOUGH"));
                }
                else
                {
                    if (this._order_by == null)
                    {
                        _model.TeamGuess(_unikey, _select_county, _input_bar.Value);
                    }
                    else
                    {
                        _model.FinalGuess(_unikey, _select_county, _input_bar.Value, this._order_by.Value);
                    }
                    // The panel hides right after the model call, without waiting for any reply.
                    Hide();
                }
            }
        }
        else if (id == "MainPanel/bg/hq_an")
        {
            PluginMM.packageControl.ShowItemTip(21011316);
        }
    }
}
