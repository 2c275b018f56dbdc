/*
 * Draws rich-text geometry for a Text as a separate child graphic. Parse fills the parser from a
 * string, and BuildRichInfo then hands the Text's vertices to the builder and submits its output
 * to the canvas renderer. The overridden geometry and material updates do nothing, so the standard
 * Graphic pipeline never replaces the builder's mesh. LateUpdate re-submits each frame while
 * parsed content is animated, and TestHit maps a local point to the nearest link using the
 * builder's vertex positions and the offset that BuildRichInfo stored. The static manager is
 * shared by all instances.
 */
namespace UnityEngine.UI
{
    /// <summary>
    /// 富文本渲染器
    /// </summary>
    public class RichTextRender : MaskableGraphic
    {
        /// <summary>
        /// Shared by all renderers and passed to both parsing and building.
        /// </summary>
        public static IRichTextManager manager;
        /// <summary>
        /// Offset from the last BuildRichInfo that TestHit adds to incoming points, so hit tests
        /// follow the latest build.
        /// </summary>
        private Vector3 _to_local;

        public RichTextRender()
            : base()
        {
        }

        private RT_Parser _parser = new RT_Parser();
        private RT_Builder _builder = new RT_Builder();

        public string DisplayText { get { return _parser.DisplayText; } }

        public bool HasLink { get { return _parser.HasLink; } }


        public override float GetBestSize(int axis)
        {
            return 0;
        }

        /// <summary>
        /// 不是用此VBO，UpdateGeometry调用runtime的Mesh装配器，会检测mesh是不是ArrayMesh，有就会自动销毁
        /// </summary>
        protected override void UpdateGeometry()
        {
        }

        protected override void UpdateMaterial()
        {
        }

        //-- 创建路由
        public static RichTextRender Create(RectTransform parent)
        {
            const string name = "_rich_text_render";
            // Reuses an existing child with this name, so repeated calls keep a single renderer
            // per parent.
            var rt = parent.FindChild(name) as RectTransform;

            if (rt == null)
            {
                var go = new GameObject(name, typeof(RichTextRender));
                rt = go.transform as RectTransform;

                rt.SetParent(parent, false);
                // New children start as a zero-size rect pinned to the parent's bottom-left
                // corner.
                rt.anchorMin = rt.anchorMax = Vector2.zero;
                rt.sizeDelta = Vector2.zero;
                rt.anchoredPosition = Vector2.zero;
            }

            RichTextRender render = rt.GetComponent<RichTextRender>();

            return render;
        }

        public void HideOrDestroy()
        {
            _parser.Clear();
            _builder.Clear();

            if (canvasRenderer != null)
                canvasRenderer.Clear();
        }

        public void Parse(string text, int face_size, GetFaceSizeHandler gfs_handler)
        {
            _parser.Parse(manager, text, face_size, gfs_handler);
        }

        /// <summary>
        /// 建立富文本信息
        /// </summary>
        public void BuildRichInfo(Text text, UIVertex[] vbo)
        {
            // Maps the origin of state.transform's parent into state.transform's local space.
            _to_local = state.transform.worldToLocalMatrix.MultiplyPoint3x4(
                            state.transform.parent.localToWorldMatrix.MultiplyPoint3x4(Vector3.zero));

            _builder.Build(text, manager, _to_local, _parser, vbo);

            UpdateRender();
        }

        /// <summary>
        /// 提交渲染数据
        /// </summary>
        private void UpdateRender()
        {
            try
            {
                // Submits only when the builder reports a valid result.
                if (_builder.Valid)
                    _builder.UpdateRender(canvasRenderer, material);
            }
            catch (System.Exception e)
            {
                // Failures are reported and logged with a builder dump instead of being thrown, so
                // a bad frame does not escape LateUpdate.
                MyExpception.HandleException(e);
                Log.LogError("[REPORT]UpdateRender, dump:{0}", _builder.DumpUpdateRender());
            }
        }

        private void LateUpdate()
        {
            if (_parser != null && _parser.HasAnim)
            {
                UpdateRender();
            }
        }

        //-------- 链接点击判定
        public string TestHit(Vector2 local_pos, float error)
        {
            local_pos += (Vector2)_to_local;
            // Squared so it can be compared with squared distances without taking square roots.
            error *= error;
            RT_TagInfo hit_info = null;
            float best_dist = float.MaxValue;
            var tag_list = _parser.TagList;
            var pos_buffer = _builder.PosList;

            for (int i = 0; i < tag_list.Count; ++i)
            {
                var info = tag_list[i];
                if (info.type != RT_TagType.Link)
                    continue;

                float dist = float.MaxValue;
                // Each displayed character takes four entries in PosList. A link at index 3 with
                // two characters covers entries 12 to 19, which is quads 12 and 16.
                int start = info.index * 4;
                int end = start + info.display_text.Length * 4;

                //! 找出最近的矩心
                for (int j = start; j < end; j += 4)
                {
                    var a = pos_buffer[j];
                    var b = pos_buffer[j + 2];
                    // The midpoint of vertices 0 and 2, which are opposite corners of the quad, is
                    // the character's center.
                    float mx = (b.x + a.x) / 2f;
                    float my = (b.y + a.y) / 2f;

                    float d = (local_pos - new Vector2(mx, my)).sqrMagnitude;
                    if (d < dist)
                        dist = d;
                }

                // The link's distance is its closest character. A link is taken only if that is
                // within the error radius and closer than any earlier link.
                if (dist < error && dist < best_dist)
                {
                    best_dist = dist;
                    hit_info = info;
                }
            }

            // Null means no link was close enough.
            if (hit_info == null)
                return null;

            return hit_info.link_id;
        }

        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public void Dump()
        {
            var sb = new System.Text.StringBuilder();
            Log.LogInfo(sb.ToString());
        }
    }
}
