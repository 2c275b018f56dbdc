/*
 * ShowScore creates the panel, stores the score and shows it. OnShow writes the score into the
 * Text art label, and any click hides the panel.
 */
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using UI = UnityEngine.UI;

public class LabaScorePanel : MyPanel2
{
    int _score;

    UI.ArtText _text;
    public static LabaScorePanel ShowScore(int score)
    {
        LabaScorePanel panel = new LabaScorePanel();
        panel._score = score;
        panel.Show();
        return panel;
    }

    protected override void OnInit()
    {
        base.OnInit();
        _text = FindChild<UI.ArtText>("Text",false,true);
        _depth = 3000;
    }

    protected override void OnShow()
    {
        _text.text = _score.ToString();
    }

    protected override void OnHide()
    {

    }

    void UpdateUI()
    {

    }

    protected override void OnClick(string id)
    {
        base.Hide();
    }
}
