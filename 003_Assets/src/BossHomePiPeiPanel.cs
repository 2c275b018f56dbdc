/*
 * Shows the boss-home matching state from the shared model. On show, or on each UpdateInfo call,
 * it refreshes the floor text and level images, then switches child visibility by the model's
 * status. Status 1 starts a countdown task that writes the seconds left into "time". Statuses 2
 * and 5 play a tween on an image, then a camera shake. The model is fetched in OnInit, so OnInit
 * must run before the other methods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using easing;
using mygui2;

public class BossHomePiPeiPanel : MyPanel2
{
    private BossHomeModel _model;

    private GameObject _right_image;
    private GameObject _status;

    protected override void OnInit(){

        base.OnInit ();
        _model = PluginMM.bosshome.model;

        _right_image = this.FindChild("right_image", false) as GameObject;
        _status = this.FindChild("status", false) as GameObject;
    }


    public override bool OnPressBack(){
        return false;
    }
    protected override void OnShow(){
        UpdateInfo ();
    }

    public void UpdateInfo(){
        // Hidden panels skip all refresh work.
        if (!Visible) return;
        CheckCengshu ();
        CheckStatue ();
    }
    private void CheckStatue(){
        if (_model == null || _model.Info == null || !Visible) {
            return;
        }
        if (_right_image == null || _status == null) {
            Log.LogError ("BossHomePiPeiPanel._right_image == null");
            return;
        }

        // Status values other than 1, 2 and 5 leave every child as it was.
        if (_model.Info.status == 1) {
            SetActive("time", true);
            _right_image.SetActive(false);
            SetActive("btn_wait", true);
            SetActive("wait", false);
            mygui_ext.SetText (_status, Lang.GetString ("BossHome_Time_Right"));
            StartTask ("check_time", _CheckTime ());
            return;
        }

        if (_model.Info.status == 2) {
            SetActive("btn_wait", false);
            _right_image.SetActive(true);
            SetActive("wait", false);
            SetActive("time", false);
            mygui_ext.SetText (_status, Lang.GetString ("BossHome_PiPei_Right"));
            StartTask ("show_right", ShowEffect(_right_image));
            return;
        }

        if (_model.Info.status == 5){
            SetActive("time", false);
            SetActive("btn_wait", false);
            SetActive("wait", true);
            _right_image.SetActive(false);
            mygui_ext.SetText (_status, Lang.GetString ("BossHome_Time_Right"));
            StartTask ("show_right", ShowEffect(this.FindChild("wait",false) as GameObject));
        }
    }

    private IEnumerator _CheckTime(){
        // Status is re-read on each pass, so the countdown ends once the model leaves status 1.
        while (_model.Info.status == 1) {
            int end_time = _model.Info.status_expire;
            // Milliseconds become whole seconds: expire 1000 with server time 995500 ms gives 1000
            // - 995 = 5.
            int current_time = (int)(TimeUtils.GetServerTimeMs() / 1000);
            int seconds = end_time - current_time;
            // Clamped so an expired countdown shows 0, not a negative number.
            if (seconds < 0) seconds = 0;

            this.SetText("time",seconds+"");
            yield return 500;
        }
    }

    private IEnumerator ShowEffect(GameObject go){
        // Waits for the tween to finish before the camera shake plays.
        yield return Task.Call (TweenUtils.ScaleAndMoveby ( go.transform as RectTransform, Vector2.zero, new Vector2 (2, 2),0.08f,true, easing.Linear.easeNone));
        PluginMM.camera.PlayShock();
    }

    private void CheckCengshu(){
        int cur_lay = _model.Info.cur_lay;
        this.SetText ("txtceng", Lang.GetString ("BossHome_OpenText", cur_lay));
        // Hides image_1 to image_7 first, then shows 1 through cur_lay: cur_lay 3 leaves image_1
        // to image_3 visible.
        SetLevelImageVisable(1, 7, false);
        SetLevelImageVisable(1, cur_lay, true);
    }
    private void SetLevelImageVisable(int min, int max, bool visable){
        // Both min and max are included.
        for (int i = min; i <= max; i++) {
            SetActive("cengshu/image_" + i, visable);
        }
    }
    protected override void OnTerm(){
       
    }
}
