/*
 * Decides when to show the in-game rating panel and handles the player's answer. CheckEnabled
 * caches an enabled flag and a store URL from the model's config; it runs at first scene entry and
 * on every role level-up. CanFireEvent then compares server time with a next-allowed time kept by
 * the model. FireRateEvent starts the cooldown, then either returns after a native SDK call on one
 * platform or opens a RatingPanel. When that panel hides, it calls SetRating, which turns prompts
 * off for good after a positive rating and opens the store URL for ratings of 1 or 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using entity;

class RatingControl : Control
{
    public RatingModel model;
    bool _enabled;
    string _rate_url;

    public override void OnAppInit()
    {
        PluginMM.role.model.RoleLevelUpEvent += CheckEnabled;
    }

    public override void OnPostFirstEnterScene()
    {
        // Outside the editor, or in the editor with _use_last_loc_lang set, the saved time is
        // kept. Otherwise it is reset to 0, which also clears a saved -1.
        bool flag = !UnityEngine.Application.isEditor || App.config._use_last_loc_lang;
        if (!flag)
        {
            model.SaveNextTime(0);
        }
        CheckEnabled();
        flag = !this._enabled;
        if (flag)
        {
            return;
        }
        RatingConfig cfg = model.config;
        int time = TimeUtils.GetServerTimeSec();
        // The time_begin/time_end window only gates this scene-entry prompt, not CheckRateEvent.
        flag = time < cfg.time_begin || time > cfg.time_end;
        if (flag)
        {
            return;
        }
        this.FireRateEvent(0);
    }

    public override void OnRestart()
    {
        // Until a level-up or scene entry runs CheckEnabled again, every fire attempt is refused.
        _enabled = false;
        _rate_url = null;
    }

    void CheckEnabled()
    {
        // Reset first so that every early return below leaves the prompt disabled.
        this._enabled = false;
        int next_time = this.model.ReadNextTime();
        // SetRating saves -1 as the next time, so this keeps the prompt off in later sessions.
        bool flag = next_time < 0;
        if (flag)
        {
            return;
        }
        bool canShow = UnityEngine.Application.isEditor || BuilderConfig.is_app_store;
        bool check_support_google = PluginMM.sdktool.isSupportGoogle() || BaseApp.IsJP;
        // At least one must hold: an editor or app-store build, or Google support or the JP build.
        flag = !canShow && !check_support_google;
        if (flag)
        {
            return;
        }
        RatingConfig cfg = this.model.config;
        flag = cfg == null;
        if (flag)
        {
            return;
        }
        flag = cfg.is_open == 0;
        if (flag)
        {
            return;
        }
        string key = BuilderConfig.GetAppId();
        // The store URL is looked up by app id; if it is missing, the key is logged and the prompt
        // stays off.
        string url = HashtableUtils.GetString(cfg.url_map, key);
        flag = string.IsNullOrEmpty(url);
        if (flag)
        {
            object[] param = new object[] { key };
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(503810), param);
            return;
        }
        Character role = PluginMM.role.model.role;
        // Both bounds are inclusive: with begin 10 and end 50, levels 10 and 50 pass but 51 fails.
        bool checkrole = role.level >= cfg.level_begin && role.level <= cfg.level_end;
        flag = !checkrole;
        if (flag)
        {
            return;
        }
        this._enabled = true;
        this._rate_url = url;
        Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(503900), new object[0]);
    }

    /// <summary>
    /// With set_cd true, a passing check also starts the cooldown. At time 1000 with cd_seconds
    /// 3600, next time becomes 4600, and calls before 4600 return false.
    /// </summary>
    bool CanFireEvent(bool set_cd)
    {
        bool result;
        bool flag = !this._enabled;
        if (flag)
        {
            result = false;
        }
        else
        {
            int time = TimeUtils.GetServerTimeSec();
            int next_time = model.ReadNextTime();
            // A saved -1 never blocks here; after a rating, only the _enabled flag stops the
            // prompt.
            flag = time < next_time;
            if (flag)
            {
                result = false;
            }
            else
            {
                if (set_cd)
                {
                    next_time = time + model.config.cd_seconds;
                    model.SaveNextTime(next_time);
                }
                result = true;
            }
        }
        return result;
    }

    public void FireRateEvent(int idx)
    {
        bool flag = !this.CanFireEvent(true);
        if (flag)
        {
            return;
        }
        // On this platform the cooldown is already spent even when the SDK call returns true and
        // no panel appears.
        flag = BuilderConfig.os_name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(258850);
        if (flag)
        {
            flag = App.sdk.CallSDKFuncBool(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(503948), new object[0]);
            if (flag)
            {
                return;
            }
        }
        RatingPanel panel = new RatingPanel(idx);
        panel.Show();
    }

    /// <summary>
    /// Can call it in every client time that will check evert
    /// </summary>
    public void CheckRateEvent(params int[] idx_arr)
    {
        // Checks without starting the cooldown; FireRateEvent checks again and sets it.
        bool flag = !this.CanFireEvent(false);
        if (flag)
        {
            return;
        }
        List<int> ls = model.server_idx_arr;
        flag = ls == null;
        if (flag)
        {
            return;
        }
        // The first index, in argument order, that the server list contains fires; at most one
        // panel opens per call.
        for (int i = 0; i < idx_arr.Length; i++)
        {
            int idx = idx_arr[i];
            if (ls.Contains(idx))
            {
                this.FireRateEvent(idx);
                return;
            }
        }
    }

    public void SetRating(int idx, int value)
    {
        // The record is sent for every value, including 0 when the panel closed without a choice.
        this.model.SendRecord(idx, value);
        bool flag = value <= 0;
        if (flag)
        {
            return;
        }
        this._enabled = false;
        BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(503976)), false, false);
        this.model.SaveNextTime(-1);
        bool flag2 = value > 2;
        if (!flag2)
        {
            PluginMM.sdktool.GotoAppStore(this._rate_url);
        }
    }
}
