/*
 * Shows progress after a yanhua activity play: on show it subscribes to the model's played event
 * and refreshes, and on hide it unsubscribes. Each refresh fills a slider and "current/needed"
 * text, shows the added score, restarts an animation, and moves a hide deadline forward that a
 * coroutine polls.
 */
using UnityEngine;
using UnityEngine.UI;

class McityYanhuakPanel : mygui2.MyPanel2
{
    private ClipSlider _progress_slide;
    private GameObject _progress_text;

    protected override void OnInit()
    {
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
        PluginMM.mainCity.model.EventActivityYanhuaPlayed += UpdateUI;
        UpdateUI();
        StartTask("AutoHide", _AutoHide());
    }

    protected override void OnHide()
    {
        base.OnHide();
        PluginMM.mainCity.model.EventActivityYanhuaPlayed -= UpdateUI;
    }

    long _hide_time;
    int _current_score, _max_score;
    public void UpdateUI()
    {
        // The event can fire while the panel is hidden, so the refresh is skipped then.
        if (!Visible)
        {
            return;
        }
        GameObject root = FindChild("", false);
        _progress_slide = mygui_ext.FindChild<ClipSlider>(root, "", false);
        _progress_text = mygui_ext.FindChild(root, "", false);
        // Each refresh resets the deadline to 4000 ms ahead, so repeated plays keep the panel
        // open.
        _hide_time = TimeUtils.GetServerTimeMs() + 4000;
        _max_score = PluginMM.mainCity.model.ActivityYanhuaInfo.need_score;
        _current_score = PluginMM.mainCity.model.LastPlayedYanhua.cur_score;
        // Casting before dividing makes 30/120 give 0.25 rather than integer 0.
        _progress_slide.Value = (float)_current_score / _max_score;
        mygui_ext.SetText(_progress_text, string.Format("{0}/{1}", _current_score, _max_score));
        SetText("", string.Format("+{0}", PluginMM.mainCity.model.LastPlayedYanhua.add_score));
        Animation anim = FindChild<Animation>("", false);
        if (anim == null)
        {
            return;
        }
        // Stopping first makes Play restart from the beginning even if the animation is still
        // running.
        anim.Stop();
        anim.Play();
    }

    System.Collections.IEnumerator _AutoHide()
    {
        // The panel hides only once server time passes the latest deadline.
        while (TimeUtils.GetServerTimeMs() <= _hide_time)
        {
            yield return 1 * 1000;
        }
        this.Hide();
    }
}
