/*
 * Draws the scene's minimap: a background texture from the current scene bundle, a marker for the
 * main role, icons for the small-map model's items, effects, countdown labels and an optional fog
 * layer. Positions go from world space through the bundle's minimap camera viewport and an
 * optional quarter-turn rotation into map-box pixels. OnShow builds everything once the camera
 * exists and sets _has_init, which every Update method checks. After that, OnUpdate refreshes the
 * role, countdowns and fog each frame, while item icons refresh only when the model raises
 * ItemChangeEvent. The fog is a CPU texture that is periodically written to a local file and can
 * be restored when the scene is shown again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using entity;
using mygui2;
using PackSmallMap;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace mainui
{
    class SmallMapLogic : UILogic
    {
        /// <summary>
        /// One requested effect. eft stays null until UpdateEffects plays it while the map is
        /// initialized, which lets effects be queued before the map is shown.
        /// </summary>
        private class EffectInfo
        {
            public string key;
            public string res_id;
            public Vector3 pos;
            public SimpleEffect eft;
        }

        /// <summary>
        /// One countdown label. go is created lazily by UpdateCountDown(TimerInfo) and destroyed
        /// once the end time passes.
        /// </summary>
        private class TimerInfo
        {
            public string key;
            public int time_end_sec;
            public Vector3 world_pos;
            public GameObject go;
        }

        private RectTransform _map_box;
        private RawImage _img_bg;
        private RawImage _img_fog;
        private GameObject _item0;
        private GameObject _cd_go;
        private GameObject _ext_info;

        private Camera _camera;
        private bool _has_init;
        private int _rotate_num;

        private RectTransform _item_role;

        /// <summary>
        /// Keyed by caller-chosen strings, so a key can hold only one effect; PlayEffect replaces
        /// any existing entry.
        /// </summary>
        private Dictionary<string, EffectInfo> _effects = new Dictionary<string, EffectInfo>();
        private string _extra_info;
        private ArrayListT<TimerInfo> _timer_list = new ArrayListT<TimerInfo>();

        /// <summary>
        /// 0 means no fog; 2 additionally restores fog saved by SaveFog. Other non-zero values
        /// start with a fresh black fog.
        /// </summary>
        private int _fog_type;
        private TextureData _fog_tex;
        private int _pix_per_unit;
        /// <summary>
        /// Last integer world x/z of the main role that was cleared from the fog; -1 forces the
        /// next UpdateFog to clear again.
        /// </summary>
        private int _last_x, _last_z;
        private float _next_save_time;

        protected override void OnInit()
        {
            _ext_info = FindChild("ui_topleft/small_map/extra_info/Text").gameObject;
            _img_bg = FindChild<RawImage>("ui_topleft/small_map/bg");
            _map_box = FindChild("ui_topleft/small_map", false).transform as RectTransform;
            _item0 = _map_box.FindChild("item0").gameObject;
            _img_fog = FindChild<RawImage>("ui_topleft/small_map/fog");
            _cd_go = _map_box.Find("item_count_down").gameObject;

            // item0 and item_count_down are templates that are cloned for each marker, so they
            // stay hidden themselves.
            _item0.SetActive(false);
            _cd_go.SetActive(false);
            _ext_info.SetActive(false);
            // Subscribed for the object's lifetime; OnTerm removes the handler so the model does
            // not keep calling a terminated UI.
            PluginMM.small_map.model.ItemChangeEvent += OnItemChange;
        }

        protected override void OnTerm()
        {
            PluginMM.small_map.model.ItemChangeEvent -= OnItemChange;
        }

        protected override void OnShow()
        {
            // A missing bundle leaves _has_init false, so the per-frame updates and click handling
            // stay disabled.
            var bundle = PluginMM.scene.GetCurrentBundle();
            bool not_null = (bundle != null);
            if (!not_null)
            {
                return;
            }

            if (!bundle.HasSmallMap)
            {
                Log.LogError("SmallMap Null");
                return;
            }

            _camera = bundle.GetSmallMapCamera();
            Assert.AssertObj(_camera, "camera is null");

            // Must be set before UpdateAll, because every Update method returns early while it is
            // false.
            _has_init = true;
            ClearFog();

            Texture2D tex = bundle.GetSmallMapTexture();
            not_null = (tex != null);

            if (not_null)
            {
                _img_bg.texture = tex;
                // The map box is sized to the texture before InitFog, because InitFog measures
                // pixels per world unit through WorldToMapPos, which scales by the box rect.
                _map_box.sizeDelta = new Vector2(tex.width, tex.height);
                InitFog(PluginMM.scene.CurrentBehavior.GetSmallMapFogType(), tex.width, tex.height);
            }
            else
            {
                Log.LogError("Bundle Null");
            }

            // Builds every layer once. Afterwards OnUpdate refreshes only the moving parts, and
            // OnItemChange refreshes the items.
            UpdateAll();
        }

        private void UpdateAll()
        {
            UpdateRotate();
            UpdateMainRole();
            UpdateItems();
            UpdateEffects();
            UpdateExtraInfo();
            UpdateCountDown();
            UpdateFog();
        }

        protected override void OnHide()
        {
            // Item children and the role marker are not destroyed here, so they are reused on the
            // next show. Effects, extra text, countdowns and fog are discarded.
            _has_init = false;
            _rotate_num = 0;
            ClearEffects();
            ClearExtraInfo();
            ClearCountDown();
            ClearFog();
        }

        protected override void OnUpdate()
        {
            bool can_update = _has_init;
            if (!can_update)
            {
                return;
            }

            can_update = (_camera != null);
            if (!can_update)
            {
                return;
            }

            // Items and effects are left out of the per-frame update: items change through
            // OnItemChange, and effects have fixed world positions.
            UpdateMainRole();
            UpdateCountDown();
            UpdateFog();
        }

        private void OnItemChange()
        {
            if (!_has_init)
            {
                return;
            }

            UpdateItems();
        }

        protected override void OnClick(string id)
        {
            bool check = _has_init;
            if (!check)
            {
                return;
            }

            PluginMM.scene.CurrentBehavior.OnClickSmallMap();
        }

        public int RotateNum
        {
            get { return _rotate_num; }
            set
            {
                // Wraps the number of quarter turns, so 5 becomes 1. An unchanged value skips the
                // redraw, and a hidden map only stores the value until OnShow calls UpdateAll.
                value %= 4;
                bool check = (_rotate_num == value);
                if (check)
                {
                    return;
                }

                _rotate_num = value;
                check = (Visible);
                if (!check)
                {
                    return;
                }

                // A rotation moves every marker, so all layers are repositioned, not just the
                // background.
                UpdateAll();
            }
        }

        private void UpdateRotate()
        {
            // Turns the background and fog by 90 degrees per step about z. WorldToMapPos turns
            // marker positions by the same amount so they stay aligned.
            var euler = new Vector3(0, 0, _rotate_num * 90);
            _img_bg.transform.eulerAngles = euler;
            _img_fog.transform.eulerAngles = euler;
        }

        /// <summary>
        /// Clones the hidden item0 template into the map box. above_fog puts it at the end of the
        /// sibling list so it draws over everything. Otherwise index 1 places it behind every later
        /// sibling.
        /// </summary>
        private RectTransform AddItem(string name, bool above_fog)
        {
            var item = Object.Instantiate(_item0) as GameObject;
            var rt = item.transform as RectTransform;
            item.name = name;
            rt.SetParent(_map_box, false);
            item.SetActive(true);
            if (above_fog)
            {
                rt.SetAsLastSibling();
            }
            else
            {
                rt.SetSiblingIndex(1);
            }

            return rt;
        }

        private Vector2 WorldToMapPos(Vector3 world_pos)
        {
            Assert.AssertObj(_camera, "camera is null");
            Assert.AssertObj(_map_box, "map_box is null");

            // Viewport coordinates are 0..1 across the minimap camera's view. They are later
            // scaled by the box rect to get pixels.
            var pos = _camera.WorldToViewportPoint(world_pos);
            var rect = _map_box.rect;

            // Each step maps (x, y) about the centre to (-y, x). For example, viewport (0.75, 0.5)
            // with one turn gives offsets (0.25, 0), then (0, 0.25), and finally (0.5, 0.75).
            if (_rotate_num > 0)
            {
                float x = pos.x - 0.5f;
                float y = pos.y - 0.5f;
                for (int i = 0; i < _rotate_num; i++)
                {
                    float tmp = -y;
                    y = x;
                    x = tmp;
                }

                pos.x = x + 0.5f;
                pos.y = y + 0.5f;
            }

            float xx = rect.width * pos.x;
            float yy = rect.height * pos.y;
            var result = new Vector2(xx, yy);
            return result;
        }

        /// <summary>
        /// Maps an item's sort_id, and for some ids its state, its zhenying_id against my_zhenying,
        /// or the jiebiao task type, to a sprite name under icon/ditu. A null result means no icon
        /// is drawn.
        /// </summary>
        private static string GetSpriteName(int my_zhenying, object item)
        {
            var map_item = (PackSmallMap.SmallMapItem) item;
            switch (map_item.sort_id)
            {
                case 1:
                    return "role";
                case 4:
                case 46:
                    return "npc";
                case 5:
                    return "collect";
                case 8:
                    return "teammate";
                case 9:
                    return "position_ally";
                case 10:
                    return "position_enemy";
                case 11:
                    return "follow";
                case 12:
                    return "icon_12";
                case 13:
                case 14:
                    return "dart_car_green";
                case 15:
                    if (map_item.state == 1)
                    {
                        return "skeleton";
                    }

                    if (map_item.zhenying_id == my_zhenying)
                    {
                        return "catch_question_blue";
                    }

                    return "catch_question_red";
                case 16:
                    if (map_item.state == 1)
                    {
                        return null;
                    }

                    return "npc";
                case 18:
                    if (PluginMM.jiebiao.model.task_type == 2)
                    {
                        return "treasure_map";
                    }

                    return "chest";
                case 19:
                    return "icon_19";
                case 20:
                    return "jiebiao_driver";
                case 21:
                    return "treasure_map";
                case 22:
                    return "icon_22";
                case 23:
                    return "icon_23";
                case 24:
                    return "icon_24";
                case 25:
                    if (map_item.zhenying_id == 0)
                    {
                        return "icon_25_neutral";
                    }

                    if (map_item.zhenying_id == my_zhenying)
                    {
                        return "icon_25_ally";
                    }

                    return "icon_25_enemy";
                case 26:
                    return "jiebiao_jinbiao";
                case 27:
                    return "icon_27";
                case 28:
                    return "icon_28";
                case 29:
                    return "touzi";
                case 30:
                    return "qiecuo";
                case 31:
                    return "ylhcm_jinbiao";
                case 32:
                    return "icon_32";
                case 33:
                    return "icon_33";
                case 34:
                case 35:
                    return "";
                case 36:
                    return "icon_36";
                case 37:
                case 38:
                    if (map_item.zhenying_id == my_zhenying)
                    {
                        return "catch_question_blue";
                    }

                    return "";
                case 39:
                    return "nine_palace_team";
                case 40:
                    return "icon_40";
                case 41:
                    if (map_item.zhenying_id == my_zhenying)
                    {
                        return "icon_41_ally";
                    }

                    return "icon_41_enemy";
                case 43:
                    return "icon_43";
                case 44:
                    return "icon_44";
                case 45:
                    return "icon_45";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only sort_id 17 has an effect. Such items get an animated effect instead of, or in
        /// addition to, a sprite.
        /// </summary>
        private static string GetEffectId(object item)
        {
            switch (((PackSmallMap.SmallMapItem) item).sort_id)
            {
                case 17:
                    return "ef_ui_map_guaiwu";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Creates the role marker on first use and reuses it afterwards. If there is no main role
        /// yet, the call does nothing.
        /// </summary>
        private void UpdateMainRole()
        {
            var role_obj = PluginMM.mainRole.GetMainRole();
            if (role_obj == null)
            {
                return;
            }

            var tf = role_obj.transform;
            var pos = WorldToMapPos(tf.position);

            if (_item_role == null)
            {
                _item_role = AddItem("item_role", true);
                mygui_ext.SetSprite(_item_role.gameObject, "item_role");
            }

            _item_role.anchoredPosition = pos;
            // Re-sent to the end of the sibling list on every update, so item icons added later
            // with above_fog cannot cover the player's own marker.
            _item_role.SetAsLastSibling();
        }

        /// <summary>
        /// Syncs map-box children with the model's items. Each child is named "item" plus aoi_id so
        /// it can be found again and reused. Children whose id is not in this pass are destroyed.
        /// </summary>
        private void UpdateItems()
        {
            var items = PluginMM.small_map.model.items;
            var my_zhenying = PluginMM.mainRole.GetMainRoleZhenYing();
            var my_aoi_id = PluginMM.scene.model.my_aoi_id;
            var role_y = PluginMM.mainRole.GetMainRolePos().y;

            // Debug dump of the whole item table, enabled by config.
            if (BaseApp.config.trace_small_map)
            {
                var sb = new System.Text.StringBuilder();

                sb.AppendFormat("my_aoi_id {0} my_z {1}\n", my_aoi_id, my_zhenying);

                foreach (var item in items.Values)
                {
                    sb.AppendFormat(
                        "----aoi_id {0} ({1},{2}) sortid {3}, zhenying {4}\n",
                        item.aoi_id, item.x, item.y, item.sort_id, item.zhenying_id);
                }

                Log.LogInfo(sb.ToString());
            }

            //标记需删除的
            var ids = new List<int>();
            foreach (var item in items.Values)
            {
                // The player's own entity is skipped here because UpdateMainRole draws it with its
                // own marker.
                if (item.aoi_id == my_aoi_id)
                {
                    continue;
                }

                var str = GetSpriteName(my_zhenying, item);
                var eft_id = GetEffectId(item);

                if (str == null && eft_id == null)
                {
                    // Such an item is not added to ids, so any icon it had from an earlier pass is
                    // removed by the cleanup loop below.
                    Log.LogError("SmallMap item no icon, sort_id {0}", item.sort_id);
                    continue;
                }

                var info_id = "item" + item.aoi_id;

                {
                    var rt = _map_box.FindChild(info_id) as RectTransform;
                    ids.Add(item.aoi_id);

                    if (rt == null)
                    {
                        // Only these sort_ids are drawn on top of the fog. Every other item is
                        // drawn beneath it.
                        var above_fog = item.sort_id == 26 || item.sort_id == 5 ||
                                        item.sort_id == 30 || item.sort_id == 36;
                        rt = AddItem(info_id, above_fog);
                    }

                    if (str != null)
                    {
                        mygui_ext.SetSprite(rt.gameObject, "icon/ditu/" + str);
                    }

                    if (eft_id != null)
                    {
                        // Any previous effect on the icon is cleared first, so repeated item
                        // changes do not stack effects.
                        ClearEffect(rt.gameObject);
                        PlayEffect(eft_id, rt.gameObject, Vector2.zero, 0, -5);
                    }

                    // Items carry only a horizontal x/y pair, which becomes world x/z. The role's
                    // height fills in y so the camera projection has a plausible point.
                    rt.anchoredPosition = WorldToMapPos(new Vector3(item.x, role_y, item.y));
                }
            }

            //移除已不存在的
            var count = _map_box.childCount;
            // Children for which SplitInt returns 0 are skipped, so they are never destroyed by
            // this loop.
            for (int i = 0; i < count; ++i)
            {
                Transform box = _map_box.GetChild(i);

                var id = StringUtils2.SplitInt(box.name, "item");

                if (id == 0)
                {
                    continue;
                }

                var exists = (ids.Contains(id));
                if (!exists)
                {
                    ClearEffect(box.gameObject);
                    Object.Destroy(box.gameObject);
                }
            }
        }

        /// <summary>
        /// Stopping the old entry first keeps Dictionary.Add from throwing on a repeated key. The
        /// effect appears immediately only if the map is initialized; otherwise it waits for
        /// OnShow.
        /// </summary>
        public void PlayEffect(string key, string res_id, Vector3 world_pos)
        {
            StopEffect(key);

            var info = new EffectInfo();
            info.key = key;
            info.res_id = res_id;
            info.pos = world_pos;
            info.eft = null;

            _effects.Add(key, info);
            UpdateEffects();
        }

        private void UpdateEffects()
        {
            if (!_has_init)
            {
                return;
            }

            foreach (var info0 in _effects.Values)
            {
                var info = info0;
                var pos = WorldToMapPos(info.pos);
                var t = info.eft != null;
                if (!t)
                {
                    // This calls the inherited PlayEffect overload, not the keyed method above,
                    // and keeps the returned effect so later passes only move it.
                    info.eft = PlayEffect(info.res_id, _map_box.gameObject,
                        pos, 0, -5);
                    continue;
                }

                info.eft.transform.localPosition = pos;
            }
        }

        public void StopEffect(string key)
        {
            bool not_exist;
            EffectInfo info;
            var success = _effects.TryGetValue(key, out info);
            if (!success)
            {
                return;
            }

            // The entry is removed before the effect is stopped. A key whose effect never started
            // is just forgotten.
            _effects.Remove(key);
            not_exist = (info.eft == null);
            if (not_exist)
            {
                return;
            }

            info.eft.StopPlay();
        }

        private void ClearEffects()
        {
            foreach (var info0 in _effects.Values)
            {
                var info = info0;
                var valid = (info.eft != null);
                if (valid)
                {
                    info.eft.StopPlay();
                }
            }

            _effects.Clear();
        }

        /// <summary>
        /// The text is kept even while the map is hidden, but OnHide clears it.
        /// </summary>
        public void SetExtraInfo(string text)
        {
            _extra_info = text;
            UpdateExtraInfo();
        }

        private void ClearExtraInfo()
        {
            _extra_info = null;
        }

        private void UpdateExtraInfo()
        {
            if (!_has_init)
            {
                return;
            }

            // A null or empty text hides the label instead of showing it blank.
            bool empty = string.IsNullOrEmpty(_extra_info);
            if (empty)
            {
                mygui_ext.SetActiveIfNeed(_ext_info, false);
                return;
            }

            mygui_ext.SetActiveIfNeed(_ext_info, true);
            mygui_ext.SetText(_ext_info, "text", _extra_info);
        }

        public void ShowCountDown(string key, int time_end_sec, Vector3 world_pos)
        {
            // Any countdown with the same key is removed first, so each key has at most one label.
            HideCountDown(key);
            var info = new TimerInfo();
            info.key = key;
            info.time_end_sec = time_end_sec;
            info.world_pos = world_pos;
            info.go = null;

            _timer_list.Add(info);

            UpdateCountDown(info);
        }

        // is_server_time: time_end_sec 是服务器时间 (秒), 换成游戏时间再显示
        public void ShowCountDown(string key, int time_end_sec, Vector3 world_pos, bool is_server_time)
        {
            if (is_server_time)
                time_end_sec = (int)(TimeUtils.ServerTime2GameTimeMs(time_end_sec * 1000L) / 1000);
            ShowCountDown(key, time_end_sec, world_pos);
        }

        public void HideCountDown(string key)
        {
            var ex = _timer_list.Find(x => x.key == key);
            if (ex != null)
            {
                ClearCountDown(ex, true);
            }
        }

        private void ClearCountDown()
        {
            var array = _timer_list.Array;
            for (int i = 0; i < array.Length; ++i)
            {
                var info = array[i];
                ClearCountDown(info, false);
            }

            _timer_list.Clear();
        }

        /// <summary>
        /// remote_from_list is false when the caller clears the whole list afterwards.
        /// </summary>
        private void ClearCountDown(TimerInfo info, bool remote_from_list)
        {
            bool valid = (info.go != null);
            if (valid)
            {
                Object.Destroy(info.go);
                info.go = null;
            }

            if (!remote_from_list)
            {
                return;
            }

            _timer_list.Remove(info);
        }

        private void UpdateCountDown()
        {
            bool valid = (_has_init);
            if (!valid)
            {
                return;
            }

            var array = _timer_list.Array;
            int i = 0;
            for (; i < array.Length; ++i)
            {
                var info = array[i];
                UpdateCountDown(info);
            }
        }

        private void UpdateCountDown(TimerInfo info)
        {
            bool valid = (_has_init);
            if (!valid)
            {
                return;
            }

            // Once the end time is passed, the label is destroyed and its entry removed. At
            // exactly zero seconds left it is still shown.
            int left =
                info.time_end_sec - TimeUtils.GetGameTimeSec();
            bool hide = (left < 0);
            if (hide)
            {
                ClearCountDown(info, true);
                return;
            }

            if (info.go == null)
            {
                info.go = GameObjectUtils.Clone(_cd_go);
                var go2 = info.go;
                go2.name = "cd" + info.key;
                go2.SetActive(true);
            }

            string str = TimeUtils.Format_Time_By_Seconds(left, false);
            mygui_ext.SetText(info.go, str);
            RectTransform rt = info.go.transform as RectTransform;
            rt.anchoredPosition = WorldToMapPos(info.world_pos);
            // Moved to the end of the sibling list each refresh so the countdown draws above the
            // icons.
            rt.SetAsLastSibling();
        }

        /// <summary>
        /// Starts from a fully black texture the size of the map image, then clears circles where
        /// units have been.
        /// </summary>
        private void InitFog(int fog_type, int width, int height)
        {
            ClearFog();
            _fog_type = fog_type;
            if (fog_type == 0)
            {
                return;
            }

            mygui_ext.SetActive(_img_fog, true);
            _fog_tex = new TextureData(width, height);
            _fog_tex.FillColor(Color.black);

            {
                // Measures how many map pixels the world offset (5, 0, 5) spans and rounds up.
                // This sets the radius cleared around each unit, so zoom and map size decide how
                // much is revealed.
                var zero = WorldToMapPos(Vector3.zero);
                var forward = WorldToMapPos(new Vector3(5, 0, 5));
                var dis = Vector2.Distance(zero, forward);
                _pix_per_unit = Mathf.CeilToInt(dis);
            }

            // -1 makes the first UpdateFog clear around the role even if it has not moved.
            _last_z = _last_x = -1;
            _next_save_time = 0;
            _img_fog.texture = _fog_tex.Texture;

            if (fog_type == 2)
            {
                // Loading runs after the texture is filled, so a saved fog that passes every check
                // overwrites the blank black state.
                LoadFog();
            }
        }

        /// <summary>
        /// Hides the fog image and frees the texture. _fog_type is reset to 0, so UpdateFog and
        /// ResetFog do nothing until InitFog runs again.
        /// </summary>
        private void ClearFog()
        {
            _fog_type = 0;
            mygui_ext.SetActive(_img_fog, false);

            if (_fog_tex == null)
            {
                return;
            }

            _fog_tex.Destroy();
            _fog_tex = null;
            _img_fog.texture = null;
        }

        private void UpdateFog()
        {
            if (_fog_type == 0)
            {
                return;
            }

            bool changed = false;
            var pos = PluginMM.mainRole.GetMainRolePos();
            // Positions are truncated to whole world units, so the role's circle is cleared only
            // when it crosses a unit boundary.
            var x = (int) pos.x;
            var z = (int) pos.z;

            //自己的位置
            var same = _last_x == x && _last_z == z;
            if (!same)
            {
                _last_x = x;
                _last_z = z;
                ClearFog(x, z);
                changed = true;
            }

            //在队伍里更新队友的视野
            if (PluginMM.team.model.team_state == TeamState.InTeam)
            {
                var items = PluginMM.small_map.model.items;
                foreach (var item in items.Values)
                {
                    if (item.sort_id != 1)
                    {
                        continue;
                    }

                    ClearFog(item.x, item.y);
                    changed = true;
                }
            }

            // Only in scenes with scene_sort_id 48, items with sort_id 32 also reveal fog.
            if (PluginMM.scene.model.scene_base.scene_sort_id == 48)
            {
                var items = PluginMM.small_map.model.items;
                foreach (var item in items.Values)
                {
                    if (item.sort_id != 32)
                    {
                        continue;
                    }

                    ClearFog(item.x, item.y);
                    changed = true;
                }
            }

            if (!changed)
            {
                return;
            }

            // Pixel changes are uploaded to the GPU once per update, after all the circles are
            // cleared.
            _fog_tex.Apply();

            // Saving is throttled to at most once every 5 seconds of Time.time, and only on frames
            // where the fog changed.
            if (Time.time > _next_save_time)
            {
                _next_save_time = Time.time + 5;
                SaveFog();
            }
        }

        private void ClearFog(float x, float y)
        {
            Vector2 ps;
            {
                Vector3 p;
                // Model items store 2D coordinates, which the scene converts to a world position
                // before projecting onto the map.
                p = PluginMM.scene.GetPos(x, y);
                ps = WorldToMapPos(p);
                _fog_tex.ClearCircle((int) ps.x, (int) ps.y, _pix_per_unit, _pix_per_unit);
            }
        }

        public void ResetFog(bool is_black)
        {
            bool need_cover = (_fog_type != 0);
            if (!need_cover)
            {
                return;
            }

            // Forces the next UpdateFog to clear around the role again. That update also uploads
            // the refilled texture, since a changed position causes Apply.
            _last_z = _last_x = -1;
            _fog_tex.FillColor(is_black ? Color.black : Color.clear);
        }

        private void SaveFog()
        {
            // The save is tagged with GetFogFileKey and the current server time so LoadFog can
            // reject saves from another role, scene, instance or team, or ones that are too old.
            var fog_file = new FogFile();
            fog_file.key = GetFogFileKey();
            fog_file.time = TimeUtils.GetServerTimeSec();
            fog_file.width = _fog_tex.Width;
            fog_file.height = _fog_tex.Height;
            fog_file.buff = _fog_tex.Buff;

            var ms = new MemoryStream();
            var writer = new BinaryWriter(ms);
            fog_file.Save(writer);

            var path = GetFogFileName();
            // One fixed file holds the save, so saving for a new key replaces the previous fog.
            File.WriteAllBytes(path, ms.GetBuffer());
        }

        private void LoadFog()
        {
            var file_name = GetFogFileName();
            if (!File.Exists(file_name))
            {
                return;
            }

            var buff = File.ReadAllBytes(file_name);
            // The file is deleted as soon as it is read, so a save is restored at most once even
            // if it is rejected below.
            File.Delete(file_name);

            var ms = new MemoryStream(buff, false);
            var reader = new BinaryReader(ms);
            var file = new FogFile();
            var success = file.Load(reader);
            if (!success)
            {
                return;
            }

            if (file.key != GetFogFileKey())
            {
                return;
            }

            var expired =
                (TimeUtils.GetServerTimeSec() > file.time + 3600 * 3);

            if (expired)
            {
                return;
            }

            // The width, height and buffer length must all match the current texture before the
            // bytes are copied in directly.
            if (file.width != _fog_tex.Width)
            {
                return;
            }

            if (file.height != _fog_tex.Height)
            {
                return;
            }

            if (file.buff.Length != _fog_tex.Buff.Length)
            {
                return;
            }

            Array.Copy(file.buff, _fog_tex.Buff, file.buff.Length);
            _fog_tex.Apply();
        }

        private static string GetFogFileKey()
        {
            SceneModel scene_model = PluginMM.scene.model;
            var char_info = PluginMM.role.model.role;
            var team_id = PluginMM.team.model.team_id;
            var role_gcid = char_info.gcid;

            string result;
            {
                // Combines role gcid, scene id, scene instance id and team id. A save is restored
                // only when all four match.
                result = string.Format("{0}-{1}-{2}-{3}", role_gcid, scene_model.scene_id,
                    scene_model.scene_ins_id, team_id);
            }
            return result;
        }

        private static string GetFogFileName()
        {
            const string fog_file_name = "fog.data";
            // Stored under the app's local save path, which is shared by every role and scene; the
            // key inside the file tells them apart.
            var file_name = Path.Combine(App.GetLocalSavePath(null), fog_file_name);
            return file_name;
        }
    }
}
