/*
 * Shows a scene buffer panel when the current scene has buffers that are not used on pickup, and
 * keeps a cache of buffer state sent by the server. When a scene is entered, the control collects
 * that scene's reference rows from DB. If any row lists a qualifying buffer, it asks the server
 * for buffer state, stores the rows on the model and opens the panel. On the model's
 * RecvEnterSceneEvent it clears the cache and hides the panel. The model registers packet
 * callbacks. Get and update replies fill the cache and raise EventBuffersUpdate, and a buy reply
 * sends a use request straight away.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneBufferControl : Control
{
    public SceneBufferModel model;
    private SceneBufferPanel _panel;

    public override void OnAppInit()
    {
        PluginMM.scene.model.RecvEnterSceneEvent += OnLeaveScene;
        PluginMM.scene.EnterSceneEvent += InitSceneBuffer;
    }
    private void InitSceneBuffer()
    {
        int id = PluginMM.scene.model.scene_base.id;

        // temp stays null until a row matches, so a scene with no rows returns without a request
        // or panel.
        List<entity.SceneBufferRefBase> temp = null;
        foreach (var i in DB.SceneBufferRefBaseList)
        {
            if (i.scene_id != id) continue;
            if (temp == null) temp = new List<entity.SceneBufferRefBase>();
            temp.Add(i);
        }
        if (temp == null)
            return;

        InitSceneBufferRef(temp);
    }
    //离开场景
    private void OnLeaveScene()
    {
        model.Buffers.Clear();

        if (_panel != null)
        {
            _panel.Hide();
        }
    }
    //刷新buffer界面
    private void InitSceneBufferRef(List<entity.SceneBufferRefBase> list)
    {
        foreach (var i in list)
        {
            if (i.scene_buffer_ids == null || i.scene_buffer_ids.Count <= 0) continue;
            // Becomes true once any buffer id in this row has is_pickup_use equal to 0.
            var count = false;
            foreach (var j in i.scene_buffer_ids)
            {
                // Ids are parsed from their string form, so int.Parse throws on a non-numeric id,
                // and the map lookup throws if the id is absent from DB.
                var buffer_id = int.Parse(j.ToString());
                if (DB.SceneBufferBaseMap[buffer_id].is_pickup_use == 0)
                {
                    count = true;
                    break;
                }
            }
            if (count)
            {
                model.RequestSceneBuffer();
                // The whole list for the scene is stored, not just the row that qualified.
                model.SetBaseInfo(list);
                ShowPanel(ref _panel);
                // Returning here sends at most one request and opens the panel at most once per
                // call, even if several rows qualify.
                return;
            }
        }
    }

}


public class SceneBufferModel : Control
{
    public SceneBufferControl control;

    public event System.Action EventBuffersUpdate;

    private List<entity.SceneBufferRefBase> _base_scene_buffer_ref_list;

    /// <summary>
    /// Keyed by buffer id, so a later packet carrying the same id replaces the earlier entry.
    /// </summary>
    private Dictionary<int, PackSceneBuffer.ChSceneBuffer> m_buffers = new Dictionary<int, PackSceneBuffer.ChSceneBuffer>();

    public List< entity.SceneBufferRefBase> SceneBufferRefBaseList
    {
        get {
            return _base_scene_buffer_ref_list;
        }
    }

    public Dictionary<int, PackSceneBuffer.ChSceneBuffer> Buffers
    {
        get {
            return m_buffers;
        }
    }

    /// <summary>
    /// Shared cooldown stamps from the server, set by both get and update packets.
    /// </summary>
    public long cd_expire_comm;
    public long cd_stime_comm;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackSceneBuffer.M2C_SCENE_BUFFER_GET), ON_M2C_SCENE_BUFFER_GET);
        OpcodeMap.AddCallback(typeof(PackSceneBuffer.M2C_SCENE_BUFFER_UPDATE), ON_M2C_SCENE_BUFFER_UPDATE);
        OpcodeMap.AddCallback(typeof(PackSceneBuffer.M2C_SCENE_BUFFER_APPEAR_BUFFERS), ON_M2C_SCENE_BUFFER_APPEAR_BUFFERS);
        OpcodeMap.AddCallback(typeof(PackSceneBuffer.M2C_SCENE_BUFFER_USED_BC), ON_M2C_SCENE_BUFFER_USED_BC);
        OpcodeMap.AddCallback(typeof(PackSceneBuffer.M2C_SCENE_BUFFER_BUY), ON_M2C_SCENE_BUFFER_BUY);
    }

    //请求所有buffer信息
    public void RequestSceneBuffer() {
        var t = new PackSceneBuffer.C2M_SCENE_BUFFER_GET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENE_BUFFER_GET, t);
    }
    
    //设置buffer基础信息
    public void SetBaseInfo(List<entity.SceneBufferRefBase> t) {
        _base_scene_buffer_ref_list = t;
    }

    //服务器推送buffer信息
    private void ON_M2C_SCENE_BUFFER_GET(object obj)
    {
        var t = ((PackSceneBuffer.M2C_SCENE_BUFFER_GET)obj);
        cd_stime_comm = t.cd_stime_comm;
        cd_expire_comm = t.cd_expire_comm;
        // A get reply is a full snapshot, so the cache is cleared before merging, while update
        // replies only overwrite the ids they carry.
        m_buffers.Clear();
        UpdateBufferList(t.buffers);
    }

    //服务器推送buffer更新
    private void ON_M2C_SCENE_BUFFER_UPDATE(object obj)
    {
        var t = (PackSceneBuffer.M2C_SCENE_BUFFER_UPDATE)obj;

        // In update packets the cooldown fields are nullable, and a missing value is stored as 0
        // rather than keeping the old one.
        long? temp_cd_expire_comm = t.cd_stime_comm;
        if (temp_cd_expire_comm == null)
        {
            cd_stime_comm = 0;
        }
        else {
            cd_stime_comm = temp_cd_expire_comm.Value;
        }

        temp_cd_expire_comm = t.cd_expire_comm;
        if (temp_cd_expire_comm == null)
        {
            cd_expire_comm = 0;
        }
        else {
            cd_expire_comm = temp_cd_expire_comm.Value;
        }
        UpdateBufferList(t.buffers);
    }

    private void UpdateBufferList(List<PackSceneBuffer.ChSceneBuffer> list)
    {
        // A null list leaves the cache as it is and raises no EventBuffersUpdate, even though the
        // cooldowns above were already changed.
        if (list == null) return;

        foreach (var i in list)
        {
            m_buffers[i.id] = i;
        }
        if (EventBuffersUpdate != null)
            EventBuffersUpdate();
    }

    private void ON_M2C_SCENE_BUFFER_APPEAR_BUFFERS(object obj)
    {
        var t = ((PackSceneBuffer.M2C_SCENE_BUFFER_APPEAR_BUFFERS)obj);
        Log.LogError("游荡buff列表暂无使用");
    }

    //使用了一个buffer
    public void UseSceneBuffer(int scene_buffer_id,int target_aoi_id, string token = null,int?num = null)
    {
        var t = new PackSceneBuffer.C2M_SCENE_BUFFER_USE();
        t.scene_buffer_id = scene_buffer_id;
        t.targeter_aoi_id = target_aoi_id;
        t.token = token;
        // buy_num is set only when a count is passed, as on the buy path below.
        if (num != null)
        {
            t.buy_num = num.Value;
        }
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENE_BUFFER_USE, t);
    }

    //广播使用了一个buffer
    private void ON_M2C_SCENE_BUFFER_USED_BC(object obj)
    {
        var t = (PackSceneBuffer.M2C_SCENE_BUFFER_USED_BC)obj;

        Log.LogError("ON_M2C_SCENE_BUFFER_USED_BC");

        // Only buffer 1048 gets a visual effect; every other broadcast stops after the log line.
        if (t.scene_buffer_id != 1048)
            return;

        // The effect follows the targeted object for 3 seconds; if that object isn't found,
        // nothing plays.
        var gameobj = PluginMM.obj.GetObject((int)t.targeter_aoi_id, false);

        if (gameobj == null)
        {
            return;
        }
        SceneEffect.PlayFollowObjectEffect(gameobj.gameObject, "effect/ui/fb_raid_sword_buff", 3f);
    }

    public void BuySceneBuffer(int buffer_id,int num)
    {
        var t = new PackSceneBuffer.C2M_SCENE_BUFFER_BUY();
        t.scene_buffer_id = buffer_id;
        t.buy_num = num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENE_BUFFER_BUY, t);
    }

    //购买返回后使用buffer
    private void ON_M2C_SCENE_BUFFER_BUY(object obj)
    {
        var t = (PackSceneBuffer.M2C_SCENE_BUFFER_BUY)obj;
        // Uses the bought buffer with target 0, passing on the server's token and bought count.
        UseSceneBuffer(t.scene_buffer_id, 0, t.token, t.buy_num);
    }
}
