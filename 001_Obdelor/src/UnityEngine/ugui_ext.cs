/*
 * Extension helpers used across the UI code, covering hierarchy paths and dumps, find-or-create
 * component lookups, pointer-to-local conversions, inset and rect arithmetic, gray toggling, and
 * duplicating a UI object as a non-interactive copy. They also measure a descendant's bounds in an
 * ancestor's space and test containment with a tolerance.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class ugui_ext
    {
        public static string GetPath(this GameObject go)
        {
            var list = new System.Collections.Generic.List<string>();
            // Collects names from the object up to the root and then reverses them, giving
            // "Canvas/Panel/Button".
            for (Transform t = go.transform; t != null; t = t.parent)
                list.Add(t.name);

            list.Reverse();
            return string.Join("/", list.ToArray());
        }

        public static T GetOrCreateComponent<T>(this GameObject go) where T : Component
        {
            var t = go.GetComponent<T>();
            if (t == null)
                t = (T)go.AddComponent<T>();

            return t;
        }

        public static T GetOrCreateComponentInChild<T>(this GameObject go, string child_name) where T : Component
        {
            var t = go.transform;
            // Looks only among direct children by name. A missing child is created with a
            // RectTransform and parented without keeping world position, so it takes the parent's
            // local space.
            var child = t.FindChild(child_name);
            if (child == null)
            {
                child = new GameObject(child_name, typeof(RectTransform)).transform;
                child.SetParent(t, false);
            }

            var u = child.GetComponent<T>();
            if (u == null)
                u = child.gameObject.AddComponent<T>();

            return u;
        }

        public static Component GetComponentInParentEx(this GameObject go, System.Type type)
        {
            // Starts at the object itself and checks every ancestor, without regard to active
            // state.
            for (var t = go.transform; t != null; t = t.parent)
            {
                var c = t.GetComponent(type);
                if (c != null)
                    return c;
            }

            return null;
        }

        public static T GetComponentInParentEx<T>(this GameObject go) where T : Component
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                var c = t.GetComponent<T>();
                if (c != null)
                    return c;
            }

            return null;
        }

        public static T GetComponentInChildrenEx<T>(this GameObject go) where T : Component
        {
            // The object's own component wins before its children are searched.
            T result = go.GetComponent<T>();

            if (result == null)
                result = go.GetComponentInChildren<T>();

            return result;
        }

        public static T GetComponentInFirstChild<T>(this GameObject go) where T : Component
        {
            var t = go.transform;
            // Checks only direct children in sibling order, never the object itself or deeper
            // descendants.
            for (int i = 0; i < t.childCount; ++i)
            {
                var c = t.GetChild(i);
                var u = c.GetComponent<T>();
                if (u != null)
                    return u;
            }

            return null;
        }

        public static bool IsActive(this Transform t)
        {
            return t.gameObject.activeInHierarchy;
        }

        public static bool IsActive(this GameObject go)
        {
            return go.activeInHierarchy;
        }

        public static Vector2 GetLocalPosPress(this PointerEventData data, Transform t)
        {
            var cam = data.pressEventCamera;
            if (cam == null)
                return Vector2.zero;

            // The Vector2 screen position is widened with a z of zero before conversion.
            var posWorld = cam.ScreenToWorldPoint(data.position);
            var posLocal = t.worldToLocalMatrix.MultiplyPoint3x4(posWorld);

            return posLocal;
        }

        // 统一使用屏幕坐标转换的bug(y向下)
        public static Vector2 GetPositionYDown(this PointerEventData eventData)
        {
            var pos = eventData.position;
            // Flips y to count from the top: with a screen height of 1080, y 100 becomes 980.
            pos.y = Screen.height - pos.y;
            return pos;
        }

        public static bool IsInRect(this PointerEventData data, RectTransform rt)
        {
            Vector2 loc;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, data.position, data.pressEventCamera, out loc);
            // The test runs in rt's local space, where its rect is defined.
            return rt.rect.Contains(loc);
        }

        public static Vector2 GetInset(this RectTransform rt)
        {
            // Gives the offset of the rect's top-left corner, with y measured downward. Example:
            // anchoredPosition (10,-20) with xMin -50 and yMax 25 gives (-40,-5), and
            // GetPosByInset turns (-40,-5) back into (10,-20).
            var pos = rt.anchoredPosition;
            var rc = rt.rect;
            float x = pos.x + rc.xMin;
            float y = pos.y + rc.yMax;

            return new Vector2(x, -y);
        }

        public static Vector2 GetPosByInset(this RectTransform rt, Vector2 inset)
        {
            var rc = rt.rect;
            float x = inset.x - rc.xMin;
            float y = -inset.y - rc.yMax;

            return new Vector2(x, y);
        }

        public static Vector2 GetSize(this RectTransform rt)
        {
            return rt.rect.size;
        }

        public static void SetSize(this RectTransform rt, Vector2 value)
        {
            // Uses the current anchors, so it also works on stretched rects where sizeDelta is not
            // the size.
            rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, value.x);
            rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, value.y);
        }

        public static void SetSiblingIndexIfNeed(this RectTransform rt, int index)
        {
            if (rt.GetSiblingIndex() != index)
                rt.SetSiblingIndex(index);
        }

        public static Rect GetRectInParent(this RectTransform rt)
        {
            var rc = rt.rect;

            var pos = rt.anchoredPosition;
            // Moves the local rect by anchoredPosition, so a rect at (-50,-25) with position
            // (10,0) starts at (-40,-25).
            rc.x += pos.x;
            rc.y += pos.y;

            return rc;
        }

        public static void AlignFullSize(this UIBehaviour bhv)
        {
            var rt = bhv.transform as RectTransform;
            // Stretches the rect to fill its parent exactly.
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.one;
            rt.offsetMin = Vector2.zero;
            rt.offsetMax = Vector2.zero;
        }

        public static void CopyFrom(this RectTransform rt1, RectTransform rt2)
        {
            rt1.anchorMin = rt2.anchorMin;
            rt1.anchorMax = rt2.anchorMax;
            rt1.offsetMin = rt2.offsetMin;
            rt1.offsetMax = rt2.offsetMax;
            rt1.pivot = rt2.pivot;

            // Assigned last so the final position and size match the source after the pivot has
            // changed.
            rt1.anchoredPosition = rt2.anchoredPosition;
            rt1.sizeDelta = rt2.sizeDelta;
        }

        public static void SetGray(this Graphic g, bool value)
        {
            // Gray is added on demand, and turning it off only disables it without removing it.
            var gray = g.GetComponent<Gray>();

            if (value)
            {
                if (gray == null)
                    gray = g.gameObject.AddComponent<Gray>();

                gray.enabled = true;
            }
            else if (gray)
            {
                gray.enabled = false;
            }
        }

        public static void SetGrayAll(this GameObject go, bool value, bool set_image = true, bool set_text = false)
        {
            var list = new System.Collections.Generic.List<Graphic>();
            go.GetComponentsInChildren<Graphic>(true, list);

            foreach (var g in list)
            {
                // Text follows set_text and every other Graphic follows set_image, so by default
                // only non-text graphics change; inactive children are included.
                if (g is Text)
                {
                    if (!set_text)
                        continue;
                }
                else
                {
                    if (!set_image)
                        continue;
                }

                g.SetGray(value);
            }
        }

        public static string GetUniKeyByPath(this GameObject go)
        {
            var sb = new System.Text.StringBuilder();
            // Goes from the leaf to the root with a trailing slash, e.g. "Button/Panel/Canvas/",
            // unlike GetPath.
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                sb.Append(t.name);
                sb.Append("/");
            }

            return sb.ToString();
        }

        public static RectOffset Clone(this RectOffset rc)
        {
            return new RectOffset(rc.left, rc.right, rc.top, rc.bottom);
        }

        public static void Extend(this RectOffset rc, int prev, int next, bool is_horz)
        {
            // prev widens left or top and next widens right or bottom.
            if (is_horz)
            {
                rc.left += prev;
                rc.right += next;
            }
            else
            {
                rc.top += prev;
                rc.bottom += next;
            }
        }

        public static string ToStringMinMax(this Bounds b)
        {
            return string.Format("(min:{0}, max:{1})", b.min, b.max);
        }

        public static string ToStringMinMax(this Bounds b, int axis)
        {
            float mn, mx;

            var vec = b.min;
            // axis 0, 1 or 2 selects x, y or z, and any other value makes the Vector3 indexer
            // throw.
            mn = vec[axis];

            vec = b.max;
            mx = vec[axis];

            return string.Format("(min:{0}, max:{1}, size:{2})", mn, mx, mx - mn);
        }

        public static GameObject CreateCopy(this GameObject go1)
        {
            var go2 = Object.Instantiate(go1) as GameObject;

            var rt_prefab = go1.transform as RectTransform;
            var rt_inst = go2.transform as RectTransform;

            // The copy takes the source's sibling index, which places it just before the source.
            rt_inst.SetParent(rt_prefab.parent, false);
            rt_inst.SetSiblingIndex(rt_prefab.GetSiblingIndex());
            rt_inst.CopyFrom(rt_prefab);

            var st = go2.GetComponent<UIState>();
            // The copy is excluded from layout and cannot be interacted with.
            st.ignoreLayout = true;

            var cg = go2.GetOrCreateComponent<CanvasGroup>();
            cg.interactable = false;

            var refs = new System.Collections.Generic.List<object>();
            // Extra resources come from the source's owners, including inactive ones, and are held
            // on the copy only when there are any.
            var comps = go1.GetComponentsInChildren(typeof(IExtraResourceOwner), true);
            foreach (IExtraResourceOwner owner in comps)
            {
                owner.CollectExtraResources(refs);
            }
            if (refs.Count > 0)
            {
                var ot = go2.AddComponent<ObjRefBehaviour>();
                ot.AddRefList(refs);
            }

            return go2;
        }

        public static string DumpGo(GameObject go)
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendFormat("DumpGo, go:{0}\n", go);
            if (go != null)
                DumpGo(go.transform, sb, string.Empty);

            return sb.ToString();
        }

        static void DumpGo(Transform t, System.Text.StringBuilder sb, string prefix)
        {
            sb.AppendFormat("{0}name:{1}, comps:", prefix, t.name);

            var comps = t.GetComponents<Component>();
            // Each line lists the component type names, with null entries printed as "null";
            // children are indented two spaces per level.
            foreach (var c in comps)
                sb.AppendFormat("{0} ", c != null ? c.GetType().Name : "null");

            sb.AppendFormat("\n");

            prefix += "  ";
            for (int i = 0; i < t.childCount; ++i)
            {
                var t_ = t.GetChild(i);
                DumpGo(t_, sb, prefix);
            }
        }

        // 计算后代元素包围盒
        static Vector3[] m_Corners = new Vector3[4];

        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            Vector3 vmin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            Vector3 vmax = new Vector3(float.MinValue, float.MinValue, float.MinValue);

            // Corners are taken into the root's local space, and their per-axis min and max form
            // the box; Bounds is built from vmin and then grown to vmax.
            Matrix4x4 matrix = root.worldToLocalMatrix;
            (child as RectTransform).GetWorldCorners(m_Corners);

            for (int j = 0; j < 4; j++)
            {
                Vector3 v = matrix.MultiplyPoint3x4(m_Corners[j]);
                vmin = Vector3.Min(v, vmin);
                vmax = Vector3.Max(v, vmax);
            }

            var bounds = new Bounds(vmin, Vector3.zero);
            bounds.Encapsulate(vmax);

            return bounds;
        }

        public static bool Contains(RectTransform my_rt, RectTransform other_rt, float error_rate)
        {
            var rt_rect = my_rt.rect;
            var rt_b = CalculateRelativeRectTransformBounds(my_rt, other_rt);

            // The tolerance is a fraction of the child's own size: width 100 with error_rate 0.1
            // lets it overhang by 10 on each side.
            var size = rt_b.size * error_rate;

            if (rt_b.min.x < rt_rect.xMin - size.x)
                return false;
            if (rt_b.max.x > rt_rect.xMax + size.x)
                return false;
            if (rt_b.min.y < rt_rect.yMin - size.y)
                return false;
            if (rt_b.max.y > rt_rect.yMax + size.y)
                return false;

            return true;
        }

        public static uint GetColorKey(this Color32 color)
        {
            // Packs r into bits 0-7, g into 8-15 and b into 16-23, ignoring alpha: (1,2,3) gives
            // 0x030201, which is 197121.
            uint rk = color.r;
            uint gk = (uint)color.g << 8;
            uint bk = (uint)color.b << 16;

            return rk | gk | bk;
        }
    }
}
