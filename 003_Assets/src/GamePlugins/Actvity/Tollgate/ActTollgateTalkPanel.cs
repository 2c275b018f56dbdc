/*
 * Runs a two-sided dialogue. ShowPanel stores a goddess id, an array of lines and a completion
 * action, then shows the panel. OnInit creates two 3D rooms that render the goddess and the player
 * into raw images, and OnTerm destroys them. Each click either ends the dialogue at once or
 * advances step. UpdateUI reads the line at step, and its prefix picks the player side or the
 * goddess side and which room gets appearance data.
 */
using System;
using entity;

class ActTollgateTalkPanel : mygui2.MyPanel2
{

    //传载npc信息model
    private ActTollgateModel _model;

    //传入点击触发回调
    public object Clicked;

    //点击跳过回调？
    public bool is_clicked_skip;

    //对话相关变量
    private GuiAppearRoom _npc_room;
    private GuiAppearRoom _player_room;
    private int _face_id;
    private NvshenAppearData _npc_appear_data;
    private GoddessBase _nvshen_base;
    /// <summary>
    /// Dialogue lines. A line starting with "%" is spoken by the player and one starting with "q_"
    /// by the goddess; the first two characters are dropped before display.
    /// </summary>
    private string[] words;

    private int nvshen_id;

    //当前步骤
    private int step;

    /// <summary>
    /// Completion action. It runs when the touch button is clicked or when step passes the last
    /// line, and the panel hides right after it.
    /// </summary>
    private Action callback;

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnInit()
    {
        // The goddess renders into Raw_Image_TuPian2 and the player into Raw_Image_TuPian1, both
        // as upper-half views with no Y rotation.
        _npc_room = CustomRoom.CreateRoom<GuiAppearRoom>("3DNpc");
        _npc_room.SetImage(FindChild<UnityEngine.UI.RawImage>("Node_11/Container_JuQingMoShi/Raw_Image_TuPian2"));
        _npc_room.ViewType = AppearViewType.UpHalf;
        _npc_room.RotateY = 0;

        _player_room = CustomRoom.CreateRoom<GuiAppearRoom>("BendingPic");
        _player_room.SetImage(FindChild<UnityEngine.UI.RawImage>("Node_11/Container_JuQingMoShi/Raw_Image_TuPian1"));
        _player_room.ViewType = AppearViewType.UpHalf;
        _player_room.RotateY = 0;

    }

    protected override void OnChange(string id)
    {
    }

    protected override void OnTerm()
    {
        if (_player_room)
        {
            _player_room.Destroy();
            _player_room = null;
        }
        if (_npc_room)
        {
            _npc_room.Destroy();
            _npc_room = null;
        }

    }

    /// <summary>
    /// 点击下一个 或 跳过
    /// callback里 做相应事件 如果对话为最后一步则触发具体事件，否则则取下一ID触发下一步对话
    /// </summary>
    /// <param name="id"></param>
    protected override void OnClick(string id)
    {
        // This button ends the dialogue at once, whatever step is current.
        if (id == "Container2/Node_Touch/Button_CliTouch")
        {
            callback();
            Hide();
        }
        else
        {
            // With three lines, step goes 0, 1, 2 and shows each line. The third click makes step
            // 3, which equals words.Length, so the callback runs instead of reading past the
            // array.
            step += 1;
            //最后一步则触发callback 走之前传进来的具体事件 否则取下一ID打开对话界面
            if (step == words.Length)
            {
                callback();
                Hide();
            }
            else
            {
                UpdateUI();
            }
        }
    }

    private void UpdateUI()
    {
        // Does nothing while the panel is hidden; OnShow calls it again.
        if (!Visible)
            return;

        UnityEngine.GameObject _node_left;
        UnityEngine.GameObject _node_right;
        UnityEngine.GameObject _node_pic_right;
        UnityEngine.GameObject _node_current;

        _node_right = FindChild("Container_TalkBack/Node_Right", false);
        _node_left = FindChild("Container_TalkBack/Node_Left", false);
        var renwu = mygui_ext.FindChild(_node_left, "Container_TalkRenwu", false, true);
        _node_pic_right = mygui_ext.FindChild(_node_left, "Node_11/NodePic/ContainerRight", false, true);

        renwu.SetActive(false);
        _node_pic_right.SetActive(false);

        // words must hold at least one line and each line at least two characters, or the indexing
        // and Substring(2) throw.
        var _word = words[step];
        PluginMM.mainRole.GetMainRole();
        // Both prefixes are treated as two characters long, so a "%" line needs one extra
        // character after the "%": "%:Hi" shows "Hi".
        var str = _word.Substring(2);

        //文本部分 根据文本开头字符 判断拿到的文本是否是左对话 右对话
        if (_word.StartsWith("%"))
        {
            //右对话 玩家
            _node_left.SetActive(false);
            _node_right.SetActive(true);
            updateRoleAppear();

            _node_current = mygui_ext.FindChild(_node_right, "Container_DiaLeftAppear", false, true);
            mygui_ext.SetText(mygui_ext.FindChild(_node_current, "Text_NpcName", false, true), PluginMM.role.model.role.nick);
            mygui_ext.SetText(mygui_ext.FindChild(_node_current, "Text_Detail", false, true), str);
        }
        else if (_word.StartsWith("q_"))
        {
            //左对话 npc
            _node_left.SetActive(true);
            _node_right.SetActive(false);
            updateNpcAppear();

            _node_current = mygui_ext.FindChild(_node_left, "Container_DiaLeftAppear", false, true);
            _node_current.SetActive(true);

            //hide firstPart
            mygui_ext.FindChild(_node_left, "Node_Hide", false, true).SetActive(false);
            renwu.SetActive(false);

            mygui_ext.SetText(mygui_ext.FindChild(_node_current, "Text_NpcName", false, true), _nvshen_base.goddess_nick);
            mygui_ext.SetText(mygui_ext.FindChild(_node_current, "Text_Detail", false, true), str);
        }
        else
        {
            // A line with neither prefix leaves both sides as last set and only logs an error.
            Log.LogError("ActTollgateTalkPanel: unknown talk line format", new object[0]);
        }
    }



    public void updateNpcAppear()
    {

        // A negative _face_id skips the face notice below.
        bool show_face = _face_id >= 0;

        // Built once from nvshen_id and reused for every later goddess line.
        if (_npc_appear_data == null)
        {
            _npc_appear_data = new NvshenAppearData();
            _npc_appear_data.SetBaseId(nvshen_id);
        }
        _npc_room.SetAppearData(_npc_appear_data);
        _npc_room.SetCameraAdjust(0f, 0f, 12.5f);
        if (!show_face)
            return;
        //发送node处播放动画
        _npc_room.SendNotice(ObjNotice.OnPlayFace, _face_id);

    }

    /// <summary>
    /// 根据玩家的img相关数据 设置动画 并 展示玩家对象
    /// </summary>
    public void updateRoleAppear()
    {
        var tempData = PluginMM.mainRole.GetMainRoleData().appear;

        // The main role's appearance must be a RoleAppearData, or the copy below fails. A fresh
        // copy of the listed fields is built for every player line.
        var appearData = tempData as RoleAppearData;

        var faceId = _face_id;
        bool show_face = faceId >= 0;
        RoleAppearData _appearData = new RoleAppearData();
        _appearData.gender = appearData.gender;
        _appearData.prof = appearData.prof;
        _appearData.hair_color = appearData.hair_color;
        _appearData.hairstyle = appearData.hairstyle;
        _appearData.avatar_id = appearData.avatar_id;
        _appearData.weaponid = appearData.weaponid;
        _appearData.wing_equip_id = appearData.wing_equip_id;

        _appearData.cloth_color = appearData.cloth_color;
        _appearData.partical_expire = appearData.partical_expire;
        _player_room.SetAppearData(_appearData);
        _player_room.SetCameraAdjust(0, 0, -11.93f);

        if (!show_face)
            return;
        //发送node处播放动画
        _player_room.SendNotice(ObjNotice.OnPlayFace, _face_id);
    }


    //接收传入的参数并且做负值
    public static ActTollgateTalkPanel ShowPanel(int nvshen_id, object words, object callback)
    {
        var panel = new ActTollgateTalkPanel();

        panel.nvshen_id = nvshen_id;

        // Both casts throw if the caller passes another type, so words must be a string[] and
        // callback an Action.
        panel.words = (string[])words;

        panel.step = 0;

        panel.callback = (Action)callback;

        // All fields are filled before Show() because OnShow runs UpdateUI, which reads words,
        // step and _nvshen_base.
        panel._nvshen_base = DB.GoddessBaseMap[nvshen_id];

        panel.Show();
        return panel;
    }



}
