/*
 * Draws a guide along the ground from a start transform to an end transform. Init starts a
 * coroutine on a Task that Update advances every frame. The coroutine waits for the guide prefab
 * bundle, then watches the two targets. When both are set, it asks the scene pathfinder for a
 * route, samples it into up to 200 points and hands them to a new PathGuideRenderer. It rebuilds
 * the guide when the start strays from the first points or the end moves. ShowGuide and Clear only
 * change the targets, and the loop reacts on a later frame.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using resource;
using UnityEngine;

namespace scenario
{
    public class PathGuideBehaviour : MonoBehaviour {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(uint extra_mask) {
            _extra_mask = extra_mask;
            _task = new Task(false);
            _task.Start(_MainLoop());
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator _MainLoop() {
            var res_name = PrefabBundle.GetResName("scene.path_guide");
            _pb = BundleManager.GetBundle<PrefabBundle>(res_name, false);
            // InitEffect must wait for the bundle to finish, so that _pos_arr and _curve exist
            // before the first ShowEffect call.
            while (!_pb.IsDone) {
                yield return null;
            }
            InitEffect();

            while (true) {
                yield return null;
                if (_start == null || _end == null) {
                    ClearEffect(false);
                    yield return 100;
                    continue;
                }
                Vector3 pre_pos = _start.position;
                Vector3 end_pos = _end.position;
                ShowEffect(pre_pos, end_pos);
                // Position checks are throttled to one every check_pos_cd seconds (2 by default)
                // rather than every frame.
                float check_time = Time.time + check_pos_cd;

                while (_start != null && _end != null) {
                    if (Time.time >= check_time) {
                        // Breaking out clears the current guide, and the outer loop then builds a
                        // new route from the current positions.
                        if (!IsPosOnPath(_start.position)) break;
                        //终点可能在移动
                        if (IsPosChanged(end_pos, _end.position)) break;
                        check_time = Time.time + check_pos_cd;
                    }
                    yield return null;
                }
                ClearEffect(false);
                // ClearEffect(false) keeps _renderer set, so this wait normally ends at the
                // one-second limit unless Clear(true) drops the renderer meanwhile.
                float show_end_time = Time.time + 1f;
                while (HasEffect()) {
                    yield return null;
                    if (Time.time > show_end_time) break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowGuide(Transform start, Transform end) {
            _start = start;
            _end = end;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear(bool clear_now) {
            _start = null;
            _end = null;
            ClearEffect(clear_now);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Update() {
            // Init must have run first, because _task is only created there.
            _task.Update();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsPosChanged(Vector3 pos1, Vector3 pos2) {
            // Compares truncated integer x and z and ignores height. For example, x 3.2 to 3.9
            // counts as unchanged, but 3.9 to 4.1 counts as moved.
            return (int)pos1.x != (int)pos2.x || (int)pos1.z != (int)pos2.z;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsPosOnPath(Vector3 pos) {
            // Uses squared distances, so the default error of 2 gives a range of 4. Only the first
            // 20 points are tested, which is about 2 units of route at the default pos_dist of
            // 0.1.
            var range = on_path_error*on_path_error;
            var count = Mathf.Min(20, _pos_count);
            for (int i = 0; i < count; i++) {
                if ((pos - _pos_arr[i].pos).sqrMagnitude < range) return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitEffect() {
            // One 200-entry buffer is reused by every BuildPath call, and BuildPath caps
            // _pos_count at that size.
            _pos_arr = new PosInfo[200];
            for (int i = 0; i < 200; i++) _pos_arr[i] = new PosInfo();
            _curve = gameObject.AddComponent<CurveBehaviour>();
            // Two pulses fill the first half of the curve's 2-unit duration, and it stays flat for
            // the rest.
            var curve = new AnimationCurve();
            curve.AddKey(0, 0);
            curve.AddKey(0.25f, 1);
            curve.AddKey(0.5f, 0);
            curve.AddKey(0.75f, 1);
            curve.AddKey(1, 0);
            curve.AddKey(2, 0);
            _curve.curve = curve;
            _curve.duration = 2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClearEffect(bool clear_now) {
            if (_renderer != null) {
                _renderer.HideGuide(clear_now);
                if (clear_now) _renderer = null;
            }
            if (_end_eft != null) {
                _end_eft.StopPlay();
                _end_eft = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowEffect(Vector3 pos1, Vector3 pos2) {
            ClearEffect(false);
            BuildPath(pos1, pos2);
            // No points are produced when no path is found or when every segment is too short to
            // sample.
            if (_pos_count == 0) return;
            _renderer = CreateRenderer();
            _renderer.Init(_curve);
            _renderer.ShowGuide(_pos_arr, _pos_count);
            if (ShowEndEffect && (_end_eft == null || _end_eft.IsStopped)) {
                // The end effect sits 0.1 above the terrain height at the end point, and it is
                // only added when the static ShowEndEffect flag is on.
                pos2.y = scene.GetHeight(pos2.x, pos2.z) + 0.1f;
                _end_eft = BaseApp.simpleEffect.AddEffect("2003", pos2);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool HasEffect() {
            return _renderer != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        PathGuideRenderer CreateRenderer() {
            var g = _pb.Build() as GameObject;
            g.transform.SetParent(transform, false);
            g.SetActive(true);
            return g.AddComponent<PathGuideRenderer>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void BuildPath(Vector3 pos1, Vector3 pos2) {
            float cura = 0;
            _pos_count = 0;
            // _path is read as flat x,z pairs. A route of 3 corners has length 6, which gives
            // count 3 and segments starting at i = 0 and i = 2.
            _path = scene.FindPath(pos1.x, pos1.z, pos2.x, pos2.z, 0f, _extra_mask, false);
            if (_path == null) {
                Log.LogError("找到不到路径!start,end:", pos1, pos2);
                return;
            }
            if (pos_dist < 0.1f) pos_dist = 0.1f;
            int count = _path.Length - 3;
            for (int i = 0; i < count && _pos_count < 200; i += 2) {
                var x1 = _path[i];
                var y1 = _path[i + 1];
                var x2 = _path[i + 2];
                var y2 = _path[i + 3];
                var xd = x2 - x1;
                var yd = y2 - y1;
                var length = Mathf.Sqrt(xd*xd + yd*yd);
                // A segment of length 1.04 at pos_dist 0.1 gives n = 10 points, at fractions 0 to
                // 0.9. Each segment's endpoint is left to the next segment, and segments shorter
                // than half of pos_dist are skipped.
                var n = Mathf.RoundToInt(length/pos_dist);
                if (n < 1) continue;
                float angle = MathUtils.XZ2Degree(xd, yd);
                for (int q = 0; q < n && _pos_count < 200; q++, _pos_count++) {
                    var info = _pos_arr[_pos_count];
                    var x = Mathf.Lerp(x1, x2, q/(float) n);
                    var y = Mathf.Lerp(y1, y2, q/(float) n);
                    var pos_y = scene.GetHeight(x, y) + y_offset;
                    // y_offset is added both in pos_y and here, so the default point height is
                    // 0.16 above the terrain.
                    info.pos = new Vector3(x, pos_y + y_offset, y);
                    if (q == 0 && _pos_count > 0) {
                        // The first point of each later segment faces halfway between the previous
                        // heading and this one, which softens the turn at corners.
                        info.angle = Mathf.LerpAngle(cura, angle, 0.5f);
                    } else {
                        info.angle = angle;
                    }
                }
                cura = angle;
            }
        }

        public float y_offset = 0.08f;
        public float pos_dist = 0.1f;
        public float check_pos_cd = 2;

        public static bool ShowEndEffect = false;
        public float on_path_error = 2f;
        uint _extra_mask = 0;
        Task _task;
        PrefabBundle _pb;
        SimpleEffect _end_eft;
        Transform _start;
        Transform _end;
        float[] _path;
        PosInfo[] _pos_arr;
        int _pos_count;
        CurveBehaviour _curve;
        PathGuideRenderer _renderer;

        /// <summary>
        /// Reads the global scene each time it is used.
        /// </summary>
        SceneControl scene { get { return global::PluginMM.scene; } }
    }
}
