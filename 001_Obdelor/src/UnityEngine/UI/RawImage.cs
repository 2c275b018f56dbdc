/*
 * Draws one texture as a single UI quad, cropped by a UV rectangle. The texture can be set
 * directly, pushed from an IDynTexture source through a listener, or turned into an id and back by
 * resource savers and loaders. The load mode decides the path: Auto goes through LoadResource and
 * ClearResource, and ByRender calls the static handler from Update after more than five frames.
 * Raycast settings go through SaveProperties and LoadProperties, and the dynamic texture is
 * reported to extra-resource collectors.
 */
using System.Collections.Generic;
using UnityEngine.Serialization;

namespace UnityEngine.UI
{
    /// <summary>
    /// Texture 显示图片
    /// </summary>
    [AddComponentMenu("UI/Raw Image", 12)]
    public class RawImage : MaskableGraphic, IResourceOwner, IExtraResourceOwner, IPropertiesOwner
    {
        [SerializeField] [FormerlySerializedAs("m_Tex")] private Texture m_Texture;
        /// <summary>
        /// Chooses how the texture id is resolved: LoadResource acts only on Auto, Update acts only
        /// on ByRender, and Manual leaves loading to other code.
        /// </summary>
        public enum LoadType
        {
            Auto,
            Manual,
            ByRender,
        }
        /// <summary>
        /// Shared by every RawImage, and called once per instance for ByRender images with the
        /// image and its stored texture id.
        /// </summary>
        public static LoadByRenderHandler load_by_render_handler;
        /// <summary>
        /// Set once the ByRender handler step has run and never reset, so it fires at most once per
        /// instance even after re-enabling.
        /// </summary>
        private bool _has_load = false;
        /// <summary>
        /// Counts Update calls since the last OnEnable, so the ByRender wait restarts each time the
        /// component is enabled.
        /// </summary>
        private int _update_count = 0;

        // ------ 资源管理 --------
        [SerializeField] private LoadType m_LoadType;
        [SerializeField] private string m_Texture_id;

        /// <summary>
        /// Always records the current texture's id, flagged as auto when the load type is Auto, and
        /// drops the texture only when the saver asks for clearing.
        /// </summary>
        public virtual void ClearResource(IResourceSaver saver)
        {
            bool is_auto = m_LoadType == LoadType.Auto;
            m_Texture_id = saver.TextureToId(texture, is_auto);

            if (saver.IsDoClear)
            {
                texture = null;
            }
        }

        public void LoadResource(IResourceLoader loader)
        {
            if (m_LoadType == LoadType.Auto)
            {
                texture = loader.TextureFromId(this, m_Texture_id);
            }
        }
        private IDynTexture _dyn_texture;
        /// <summary>
        /// The setter unsubscribes from the old source before subscribing to the new one, so a
        /// replaced source can no longer overwrite the texture.
        /// </summary>
        public IDynTexture DynTexture
        {
            get { return _dyn_texture; }
            set
            {
                if (_dyn_texture != null)
                {
                    _dyn_texture.RemoveListener(OnLoadTexture);
                }
                _dyn_texture = value;
                if (_dyn_texture != null)
                {
                    _dyn_texture.AddListener(OnLoadTexture);
                    // A source that has already finished loading will not raise its event again,
                    // so its texture is applied right away.
                    if (_dyn_texture.IsDone)
                        OnLoadTexture();
                }
                else
                    texture = null;
            }
        }

        private void OnLoadTexture()
        {
            texture = _dyn_texture.Texture;
        }

        protected override void OnDestroy()
        {
            // Going through the setter removes the listener and clears the texture.
            DynTexture = null;
            base.OnDestroy();
        }


        // ------  other ------
        [SerializeField]
        RaycastType m_raycastType;
        public override RaycastType raycastType
        {
            get { return m_raycastType; }
            set { m_raycastType = value; }
        }

        protected RawImage()
        {
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            _update_count = 0;
        }

        protected override void Update()
        {
            base.Update();

            if (!_has_load && m_LoadType == LoadType.ByRender)
            {
                _update_count ++;
                // The handler runs on the sixth Update after enabling.
                if (_update_count > 5)
                {
                    _has_load = true;
                    if (load_by_render_handler != null)
                    { 
                        load_by_render_handler(this, m_Texture_id);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the texture used to draw this Graphic.
        /// </summary>
        public override Texture mainTexture
        {
            get
            {
                // Falls back to the shared empty texture, so drawing still gets a texture when
                // none is assigned.
                return m_Texture ?? GraphicAssets.emptyTexture;
            }
        }

        public override float GetBestSize(int axis)
        {
            // No texture means no preferred size, so layout gets 0 on both axes.
            if (m_Texture == null)
                return 0;

            // Axis 0 is width and any other axis is height.
            return axis == 0 ? m_Texture.width : m_Texture.height;
        }

        /// <summary>
        /// Texture to be used.
        /// </summary>
        public virtual Texture texture
        {
            get
            {
                return m_Texture;
            }
            set
            {
                if (m_Texture == value)
                    return;

                m_Texture = value;
                SetAllDirty();
            }
        }

        /// <summary>
        /// UVRect.
        /// </summary>
        [SerializeField]
        Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public Rect uvRect
        {
            get
            {
                return m_UVRect;
            }
            set
            {
                if (m_UVRect == value)
                    return;
                m_UVRect = value;
                SetVerticesDirty();
            }
        }

        /// <summary>
        /// 按原始大小
        /// </summary>
        public override void SetNativeSize()
        {
            Texture tex = mainTexture;
            if (tex != null)
            {
                int w = Mathf.RoundToInt(tex.width * uvRect.width);
                int h = Mathf.RoundToInt(tex.height * uvRect.height);
                // Collapsing the anchors to one point makes sizeDelta equal the rect size. For
                // example, a 256x128 texture with a uvRect width of 0.5 ends up 128x128.
                rectTransform.anchorMax = rectTransform.anchorMin;
                rectTransform.sizeDelta = new Vector2(w, h);

                SetLayoutDirty();
            }
        }

        protected override void OnFillVBO(VertexBuff vbo)
        {
            Texture tex = mainTexture;

            if (tex != null)
            {
                // The quad's corners are built in normalized 0..1 space, shifted by the pivot,
                // then scaled to the rect size.
                Vector4 vert = Vector4.zero;

                var w = Mathf.RoundToInt(tex.width * uvRect.width);
                var h = Mathf.RoundToInt(tex.height * uvRect.height);
                // Rounds odd pixel sizes up to the next even number. With w = 101, nw = 102 and
                // the right edge sits at about 0.990 of the rect, while an even w = 100 gives
                // exactly 1.
                float nw = ((w & 1) != 0) ? w + 1 : w;
                float nh = ((h & 1) != 0) ? h + 1 : h;

                vert.x = 0;
                vert.y = 0;
                vert.z = w / nw;
                vert.w = h / nh;

                vert.x -= rectTransform.pivot.x;
                vert.y -= rectTransform.pivot.y;
                vert.z -= rectTransform.pivot.x;
                vert.w -= rectTransform.pivot.y;

                vert.x *= rectTransform.rect.width;
                vert.y *= rectTransform.rect.height;
                vert.z *= rectTransform.rect.width;
                vert.w *= rectTransform.rect.height;

                vbo.Clear();

                UIVertex simple = UIVertex.simpleVert;
                simple.position = new Vector2(vert.x, vert.y);
                simple.uv0 = new Vector2(m_UVRect.xMin, m_UVRect.yMin);
                simple.color = color;
                // Vertices are added bottom-left, top-left, top-right, then bottom-right, and each
                // takes the matching corner of m_UVRect.
                vbo.Add(ref simple);

                simple.position = new Vector2(vert.x, vert.w);
                simple.uv0 = new Vector2(m_UVRect.xMin, m_UVRect.yMax);
                simple.color = color;
                vbo.Add(ref simple);

                simple.position = new Vector2(vert.z, vert.w);
                simple.uv0 = new Vector2(m_UVRect.xMax, m_UVRect.yMax);
                simple.color = color;
                vbo.Add(ref simple);

                simple.position = new Vector2(vert.z, vert.y);
                simple.uv0 = new Vector2(m_UVRect.xMax, m_UVRect.yMin);
                simple.color = color;
                vbo.Add(ref simple);
            }
        }

        public Vector2 GetScreenSize()
        {
            // Returns zero when the graphic is inactive or has no canvas to scale by.
            if (!IsActive() || canvas == null)
                return Vector2.zero;

            Rect rt = rectTransform.rect;
            float scale = canvas.scaleFactor;

            // The rect's size multiplied by the canvas scale factor.
            return new Vector2(rt.width * scale, rt.height * scale);
        }

        public void SaveProperties(Dictionary<string, object> ht)
        {
            // Dictionary.Add throws if the key is already there, so the dictionary must not
            // already hold this entry.
            ht.Add("m_raycastType", m_raycastType);
        }

        public void LoadProperties(Dictionary<string, object> ht)
        {
            // Throws if the key is missing, and the unboxing cast needs the stored value to be a
            // RaycastType.
            m_raycastType = (RaycastType)ht["m_raycastType"];
        }

        public void CollectExtraResources(List<object> list)
        {
            // Adds nothing while no dynamic texture is set.
            if (_dyn_texture != null)
            {
                list.Add(_dyn_texture);
            }
        }
    }

}
