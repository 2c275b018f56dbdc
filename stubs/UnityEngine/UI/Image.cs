// Stand-in for the Unity engine (UI): Image, a sprite drawn in the rect (simple, sliced, tiled or filled).
namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Image", 11)]
    public class Image : MaskableGraphic, ILayoutElement
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private string m_Sprite_id;   // id of the sprite, for the game's resource loader
        private Sprite m_OverrideSprite;
        [SerializeField] private Type m_Type = Type.Simple;
        [SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] private float m_FillAmount = 1.0f;
        [SerializeField] private int m_FillOrigin;

        protected Image() { }

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (m_Sprite == value) return;
                m_Sprite = value;
                m_Sprite_id = value != null ? value.name : null;
                SetAllDirty();
            }
        }

        public Sprite overrideSprite
        {
            get { return m_OverrideSprite == null ? sprite : m_OverrideSprite; }
            set
            {
                if (m_OverrideSprite == value) return;
                m_OverrideSprite = value;
                SetAllDirty();
            }
        }

        public Type type { get { return m_Type; } set { if (m_Type == value) return; m_Type = value; SetVerticesDirty(); } }
        public float fillAmount { get { return m_FillAmount; } set { value = Mathf.Clamp01(value); if (m_FillAmount == value) return; m_FillAmount = value; SetVerticesDirty(); } }

        public override Texture mainTexture
        {
            get
            {
                var s = overrideSprite;
                if (s == null) return base.mainTexture;
                return s.texture;
            }
        }

        /// <summary>
        /// SetNativeSize and the preferred sizes use this pixel size as it is; Unity divides it by
        /// pixelsPerUnit, and for the preferred sizes of Sliced and Tiled images it uses the
        /// sprite's borders.
        /// </summary>
        private Vector2 SpriteSize()
        {
            var s = overrideSprite;
            if (s == null) return Vector2.zero;
            var r = s.rect;
            return new Vector2(r.width, r.height);
        }

        public override void SetNativeSize()
        {
            if (overrideSprite == null) return;
            Vector2 size = SpriteSize();
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = size;
            SetAllDirty();
        }

        public override float GetBestSize(int axis) { return SpriteSize()[axis]; }

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth { get { return 0; } }
        public virtual float preferredWidth { get { return overrideSprite == null ? 0 : SpriteSize().x; } }
        public virtual float flexibleWidth { get { return -1; } }
        public virtual float minHeight { get { return 0; } }
        public virtual float preferredHeight { get { return overrideSprite == null ? 0 : SpriteSize().y; } }
        public virtual float flexibleHeight { get { return -1; } }
        public virtual int layoutPriority { get { return 0; } }

        // the drawn rect: a filled horizontal / vertical image shows only fillAmount of it
        protected override void OnFillVBO(VertexBuff vbo)
        {
            Rect r = GetPixelAdjustedRect();
            if (m_Type == Type.Filled)
            {
                if (m_FillAmount <= 0) return;
                if (m_FillMethod == FillMethod.Horizontal)
                {
                    float w = r.width * m_FillAmount;
                    r = m_FillOrigin == 1 ? new Rect(r.xMax - w, r.y, w, r.height) : new Rect(r.x, r.y, w, r.height);
                }
                else if (m_FillMethod == FillMethod.Vertical)
                {
                    float h = r.height * m_FillAmount;
                    r = m_FillOrigin == 1 ? new Rect(r.x, r.yMax - h, r.width, h) : new Rect(r.x, r.y, r.width, h);
                }
            }
            // This stub draws one quad with UVs 0 to 1, without Unity's slicing, tiling, radial
            // fill or sprite UVs. Horizontal and vertical fills crop the rect but not the UVs.
            var v = UIVertex.simpleVert;
            v.color = color;
            v.position = new Vector3(r.xMin, r.yMin); v.uv0 = new Vector2(0, 0); vbo.Add(ref v);
            v.position = new Vector3(r.xMin, r.yMax); v.uv0 = new Vector2(0, 1); vbo.Add(ref v);
            v.position = new Vector3(r.xMax, r.yMax); v.uv0 = new Vector2(1, 1); vbo.Add(ref v);
            v.position = new Vector3(r.xMax, r.yMin); v.uv0 = new Vector2(1, 0); vbo.Add(ref v);
        }
    }
}
