/*
 * Shows a queue of dialog lines, one at a time, each on its left or right side with a character
 * preview. ShowDialog stores the list and callback and starts a coroutine that shows the front
 * entry for three seconds of game time, removes it, and repeats until the list is empty. It then
 * calls the callback and hides the panel. SetDialog caches each entry in fields, and UpdateUI
 * writes them to the text objects and preview rooms set up in OnInit, but only while the panel is
 * visible. OnShow replays whatever entry is cached.
 */
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

internal class MovieTalkPanel : MyPanel2
{
    /// <summary>
    /// One dialog line: speaker appearance, side, name, text and facial expression.
    /// </summary>
    public class Param
    {
        public ObjAppearData appear_data;
        public bool is_left;
        public string nick;
        public string content;
        /// <summary>
        /// Negative values skip the facial expression notice.
        /// </summary>
        public int face_id;
        public int auto_next_time;
    }

    private GuiAppearRoom _left_room;
    private GuiAppearRoom _right_room;

    private UnityEngine.GameObject _left_nick;
    private UnityEngine.GameObject _left_content;
    private UnityEngine.GameObject _right_nick;
    private UnityEngine.GameObject _right_content;

    private Action _call_back;
    private List<Param> _dialog_config = null;
    /// <summary>
    /// When true during an entry's wait, it ends that entry early. It is reset after every entry.
    /// </summary>
    private bool _need_break;

    private string _str_nick;
    private string _str_content;
    private ObjAppearData _appear_data;
    private int _face_id;
    private bool _is_left;

    public void ShowDialog(List<Param> dialog_config, Action callback)
    {
        // The list is kept by reference and consumed in place, so the caller's list is empty once
        // the dialog finishes.
        _dialog_config = dialog_config;
        _call_back = callback;
        StartTask("show_dialog", _ShowDialog());
    }

    private IEnumerator _ShowDialog()
    {
        // With a null or empty list, nothing is shown: the callback runs at once and the panel
        // hides.
        if (_dialog_config == null || _dialog_config.Count == 0)
        {
            if (_call_back != null)
            {
                _call_back();
            }

            Hide();
            yield break;
        }

        _need_break = false;
        while (_dialog_config.Count > 0)
        {
            // Fixed display time per entry. For example, an entry shown at game time 10000 ms
            // stays until 13000 ms, unless a break comes first.
            long end_time = TimeUtils.GetGameTimeMs() + 3000L;
            Param param = _dialog_config[0];
            SetDialog(param.appear_data, param.is_left, param.nick, param.content, param.face_id);

            while (TimeUtils.GetGameTimeMs() < end_time && !_need_break)
            {
                yield return null;
            }

            // Resetting here makes a break request skip only the current entry.
            _need_break = false;
            // Removing the front entry brings the next one to index 0. The outer loop ends when
            // the list is empty.
            _dialog_config.RemoveAt(0);
        }

        // The callback runs before Hide, while the panel is still visible.
        if (_call_back != null)
        {
            _call_back();
        }

        Hide();
    }

    protected override void OnInit()
    {
        _left_room = CustomRoom.CreateRoom<GuiAppearRoom>("GuiMovieTalk@Left_Room");
        _left_room.SetImage(FindChild<RawImage>("GuiMovieTalk@Left_Image", false, true));
        _left_room.ViewType = AppearViewType.UpHalf;
        _left_room.RotateY = 0;

        _right_room = CustomRoom.CreateRoom<GuiAppearRoom>("GuiMovieTalk@Right_Room");
        _right_room.SetImage(FindChild<RawImage>("GuiMovieTalk@Right_Image", false, true));
        _right_room.ViewType = AppearViewType.UpHalf;
        _right_room.RotateY = 0;

        _left_nick = FindChild("GuiMovieTalk@Left_Nick", false, true);

        _left_content = FindChild("GuiMovieTalk@Left_Content", false, true);

        _right_nick = FindChild("GuiMovieTalk@Right_Nick", false, true);

        _right_content = FindChild("GuiMovieTalk@Right_Content", false, true);
    }

    private void SetDialog(ObjAppearData appear_data, bool is_left,
        string nick, string content, int face_id)
    {
        _str_nick = nick;
        _is_left = is_left;
        _str_content = content;
        _appear_data = appear_data;
        _face_id = face_id;
        // While hidden, the entry is only stored; OnShow applies it later.
        if (!Visible)
        {
            return;
        }
        UpdateUI();
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {
        _appear_data = null;
    }

    protected override void OnTerm()
    {
        // The truth test skips a room that is already null, so a second OnTerm does nothing.
        if (_left_room)
        {
            _left_room.Destroy();
            _left_room = null;
        }

        if (_right_room)
        {
            _right_room.Destroy();
            _right_room = null;
        }
    }

    protected override void OnClick(string id)
    {
    }

    private void UpdateUI()
    {
        if (!Visible)
        {
            return;
        }

        // Only one side is active at a time. The other side's panel is switched off before the
        // speaking side is filled.
        if (_is_left)
        {
            SetActive("GuiMovieTalk@Right", false);
            SetActive("GuiMovieTalk@Left", true);
            mygui_ext.SetText(_left_nick, _str_nick);
            mygui_ext.SetText(_left_content, _str_content);
            UpdateLeftAppear();
        }
        else
        {
            SetActive("GuiMovieTalk@Left", false);
            SetActive("GuiMovieTalk@Right", true);
            mygui_ext.SetText(_right_nick, _str_nick);
            mygui_ext.SetText(_right_content, _str_content);
            UpdateRightAppear();
        }
    }

    private void UpdateLeftAppear()
    {
        _left_room.SetAppearData(_appear_data);
        _left_room.SetCameraAdjust(0f, 0f, 14.4f);

        // A face id of 0 or more sends the play-face notice to the room; -1 sends nothing.
        if ((_face_id >= 0))
        {
            _left_room.SendNotice(ObjNotice.OnPlayFace, _face_id);
        }
    }

    private void UpdateRightAppear()
    {
        _right_room.SetAppearData(_appear_data);
        _right_room.SetCameraAdjust(0f, 0f, -14.3f);

        if ((_face_id >= 0))
        {
            _right_room.SendNotice(ObjNotice.OnPlayFace, _face_id);
        }
    }
}
