/*
 * Shows pages of past league match records held in the fuzhan model. Each redraw shows the page's
 * date, sets the paging buttons against the record total and fills a list with one row per
 * matchup. Each row's win, lose or draw icons come from the result picked by the selected toggle.
 * Paging asks the server for another page, and the redraw follows when the model raises its
 * history event. Switching toggles only redraws the rows already held.
 */
using System;
using System.Collections.Generic;
using System.Text;
using mygui2;
using UnityEngine.UI;
using UnityEngine;
using PackFuzhan;

public class FuzhanLeagueRecordPanel:MyPanel2
{
    /// <summary>
    /// Shared model that supplies the history data and sends the page requests; it is set in
    /// OnInit.
    /// </summary>
    private FuzhanModel _model;
    /// <summary>
    /// Which of the three per-match results the rows show (0 to 2), set by the toggle clicks.
    /// </summary>
    private int checkid;
    /// <summary>
    /// Page number last requested; it starts at 0 and changes only through the paging buttons.
    /// </summary>
    private int index;
	protected override void OnInit()
	{
        _model = PluginMM.fuzhan.model;
	}

	protected override void OnShow()
	{
        // Redraws whenever a history page arrives. OnHide removes this handler so a hidden panel
        // stops reacting.
        _model.OnReceiveHistoryInfo += UpdateUI;
        UpdateUI();
	}

	protected override void OnHide()
	{
        _model.OnReceiveVsInfo -= UpdateUI;
        _model.OnReceiveHistoryInfo -= UpdateUI;
  
	}

    private void UpdateUI()
    {
        if (Visible)
        {
            string time = "";
            if (_model._history_info != null)
            {
                time = TimeUtils.Format_Date_ServerSec(_model._history_info.fight_time); //时间
                // Keeps only the text before the first space and swaps each dot for the literal
                // character before it is passed into string L1203.
                time = time.Split(' ')[0].Replace(".", "月");
                FindChild("Text_Time", false, true).SetText(Lang.GetString("L1203", time));
                FindChild("Button_Left", false, true).SetActive(true);
                // Left paging is disabled at page 1 or below, so the index cannot be stepped under
                // 1 from here.
                if (index <= 1)
                {
                    FindChild("Button_Left", false, true).GetComponent<Button>().interactable = false;
                }
                else
                {
                    FindChild("Button_Left", false, true).GetComponent<Button>().interactable = true;
                }
                FindChild("Button_Right", false, true).SetActive(true);
                // Right paging is disabled once index reaches the total; for example, total 3 and
                // index 3 disables it.
                if (_model._history_info.total <= index)
                {
                    FindChild("Button_Right", false, true).GetComponent<Button>().interactable = false;
                }
                else
                {
                    FindChild("Button_Right", false, true).GetComponent<Button>().interactable = true;
                }
                List list = FindChild<List>("VList", false, true);

                ToggleGroup toggleGroup = FindChild<ToggleGroup>("Toggle_Group", false, true);
                // Makes sure one toggle is selected so PlaySelectEffect has a target; this indexes
                // element 0, so the group must hold at least one toggle.
                if (toggleGroup.GetFirstSelected() == null)
                {  
                    toggleGroup.GetAllToggles()[0].isOn = true;
                }
                PlaySelectEffect();

                list.UpdateItems(_model._history_info.vs_infos, UpdateItems, 0);
            }
        }
    }

    private void UpdateItems(GameObject item, fuzhan_vs_info data)
    {
        int result;
        // A missing second server marks a bye: the right name is blank and the right icon stays
        // hidden.
        bool bye = data.server2 == null;
        mygui_ext.SetData(item, data);
        GameObject serverLeftText = mygui_ext.FindChild(item, "Text_Server_Left", false, true);
        GameObject serverRightText = mygui_ext.FindChild(item, "Text_Server_Right", false, true);
        serverLeftText.SetText(data.server1.srv_name);
        mygui_ext.FindChild(item, "Game_Vs_Name", false, true).SetActive(false);
        serverRightText.SetText(bye ? "" : data.server2.srv_name);
        // Any checkid outside 0 to 2 gives result 0, which hides both icons; checkid 2 needs at
        // least three entries in results.
        switch(checkid)
        {
            case 0:
                result = data.results[0];
                break;
            case 1:
                result = data.results[1];
                break;
            case 2:
                result = data.results[2];
                break;
            default:
                result = 0;
                break;
        }
        GameObject leftSprite = mygui_ext.FindChild(item, "Sprite_Left", false, true);
        GameObject rightSprite = mygui_ext.FindChild(item, "Sprite_Right", false, true);
        // 1 is a left win, 2 a right win and 3 a draw. Any other nonzero value leaves both icons
        // as they were, which on a reused row can show stale icons.
        switch (result)
        {
            case 0:
                leftSprite.SetActive(false);
                rightSprite.SetActive(false);
                break;
            case 1:
                leftSprite.SetActive(true);
                leftSprite.SetSprite("win");
                if (bye)
                {
                    rightSprite.SetActive(false);
                }
                else
                {
                    rightSprite.SetActive(true);
                    rightSprite.SetSprite("failed");
                }
                break;
            case 2:
                leftSprite.SetActive(true);
                leftSprite.SetSprite("failed");
                if (bye)
                {
                    rightSprite.SetActive(false);
                }
                else
                {
                    rightSprite.SetActive(true);
                    rightSprite.SetSprite("win");
                }
                break;
            case 3:
                leftSprite.SetActive(true);
                leftSprite.SetSprite("draw");
                if (bye)
                {
                    rightSprite.SetActive(false);
                }
                else
                {
                    rightSprite.SetActive(true);
                    rightSprite.SetSprite("draw");
                }
                break;
        }
    }

    protected override void OnClick(string id)
    {
        if (id == null) return;
        switch (id)
        {
            case "Button_Left":
                // Only the request is sent here; the list redraws when the model raises its
                // history event.
                index--;
                _model.SendC2B_FUZHAN_GET_HISTORY(index);
                break;
            case "Button_Right":
                index++;
                _model.SendC2B_FUZHAN_GET_HISTORY(index);
                break;
            case "Toggle0":
                checkid = 0;   
                UpdateUI();
                break;
            case "Toggle1":
                checkid = 1;
                UpdateUI();
                break;
            case "Toggle2":
                checkid = 2;
                UpdateUI();
                break;
        }
    }

    /// <summary>
    /// Plays the effect on the selected toggle and clears it from every other toggle, so only one
    /// stays highlighted.
    /// </summary>
    private void PlaySelectEffect()
    {
        ToggleGroup toggleGroup = FindChild<ToggleGroup>("Toggle_Group", false, true);
        List<Toggle> toggles = toggleGroup.GetAllToggles();
        Toggle select = toggleGroup.GetFirstSelected();
        foreach (Toggle toggle in toggles)
        {
            if (toggle == select)
            {
                PlayEffect("injure_effect", toggle.gameObject, Vector2.zero, 0, -5);
            }
            else
            {
                ClearEffect(toggle.gameObject);
            }
        }
    }

    public static FuzhanLeagueRecordPanel ShowPanel()
    {
        // Each call creates and shows a new panel instance.
        FuzhanLeagueRecordPanel panel = new FuzhanLeagueRecordPanel();
        panel.Show();
        return panel;
    }

}
