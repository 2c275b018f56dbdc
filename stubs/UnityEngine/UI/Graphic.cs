// Stand-in for the Unity engine (UI): Graphic, the base of every drawn UI element (with this game's raycastType and VBO hook).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // how a graphic takes part in pointer raycasts (this game's UI addition)
    public enum RaycastType
    {
        Default,
        None,      // never hit
        Always,    // hit everywhere on the screen (modal panels)
        All,
        Graphic,
        Rect,
        Patch,
    }

    // shared assets of the UI (this game's addition)
    public static class GraphicAssets
    {
        private static Material s_DoubleSided;

        private static Material s_Background;

        // the material of a panel's background drawn from a screenshot (MyPanel2)
        public static Material backgroundGraphicMaterial
        {
            get
            {
                if (s_Background == null)
                    s_Background = new Material(Shader.Find("UI/Background"));
                return s_Background;
            }
        }

        // the material that draws both faces of a graphic (DoubleSide)
        public static Material doubleGraphicMaterial
        {
            get
            {
                if (s_DoubleSided == null)
                    s_DoubleSided = new Material(Shader.Find("UI/DoubleSided"));
                return s_DoubleSided;
            }
        }

        private static Texture2D s_Empty;
        public static Texture2D emptyTexture
        {
            get
            {
                if (s_Empty == null)
                    s_Empty = new Texture2D(1, 1);
                return s_Empty;
            }
        }
    }

    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        [SerializeField] protected Material m_Material;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;
        [SerializeField] private RaycastType m_GraphicRaycastType = RaycastType.Default;

        private RectTransform m_RectTransform;
        private CanvasRenderer m_CanvasRenderer;
        private Canvas m_Canvas;
        private bool m_VertsDirty;
        private bool m_MaterialDirty;
        protected readonly VertexBuff m_Vbo = new VertexBuff();

        /// <summary>
        /// Gives null, unlike Unity, which gives Canvas.GetDefaultCanvasMaterial().
        /// </summary>
        public static Material defaultGraphicMaterial { get { return null; } }

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color == value) return;
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget && raycastType != RaycastType.None; }
            set { m_RaycastTarget = value; }
        }

        public virtual RaycastType raycastType
        {
            get { return m_GraphicRaycastType; }
            set { m_GraphicRaycastType = value; }
        }

        public RectTransform rectTransform
        {
            get
            {
                if (m_RectTransform == null)
                    m_RectTransform = GetComponent<RectTransform>();
                return m_RectTransform;
            }
        }

        public Canvas canvas
        {
            get
            {
                // looked up each time: the stand-in sends no parent-changed messages
                m_Canvas = Canvas.FindParentCanvas(transform);
                return m_Canvas;
            }
        }

        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null)
                {
                    m_CanvasRenderer = GetComponent<CanvasRenderer>();
                    if (m_CanvasRenderer == null)
                        m_CanvasRenderer = gameObject.AddComponent<CanvasRenderer>();
                }
                return m_CanvasRenderer;
            }
        }

        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set
            {
                if (m_Material == value) return;
                m_Material = value;
                SetMaterialDirty();
            }
        }

        // the material after every IMaterialModifier on this object has had its say
        public virtual Material materialForRendering
        {
            get
            {
                var comps = new List<Component>();
                UIComponents.Get(this, typeof(IMaterialModifier), comps);
                Material m = material;
                foreach (var c in comps)
                {
                    var b = c as Behaviour;
                    if (b != null && !b.enabled) continue;
                    m = ((IMaterialModifier)c).GetModifiedMaterial(m);
                }
                return m;
            }
        }

        public virtual Texture mainTexture
        {
            // Unlike Unity, whose base Graphic gives a white texture, this takes the material's
            // main texture, or null without a material.
            get { return material != null ? material.mainTexture : null; }
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        public virtual void SetLayoutDirty()
        {
            if (!IsActive()) return;
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
        }

        public virtual void SetVerticesDirty()
        {
            // Queues even when inactive, unlike Unity, which returns early unless IsActive() and
            // also runs its dirty-vertices callback; SetMaterialDirty differs the same way.
            m_VertsDirty = true;
            CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this);
        }

        public virtual void SetMaterialDirty()
        {
            m_MaterialDirty = true;
            CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this);
        }

        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update != CanvasUpdate.PreRender) return;
            if (m_VertsDirty)
            {
                UpdateGeometry();
                m_VertsDirty = false;
            }
            if (m_MaterialDirty)
            {
                UpdateMaterial();
                m_MaterialDirty = false;
            }
        }

        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }

        protected virtual void UpdateGeometry()
        {
            m_Vbo.Clear();
            if (rectTransform != null && rectTransform.rect.width >= 0 && rectTransform.rect.height >= 0)
                OnFillVBO(m_Vbo);
            var comps = new List<Component>();
            UIComponents.Get(this, typeof(IVertexModifier), comps);
            var effects = new List<IVertexModifier>();
            foreach (var c in comps)
            {
                var b = c as Behaviour;
                if (b != null && !b.enabled) continue;
                effects.Add((IVertexModifier)c);
            }
            // vertex effects run in their order (BaseVertexEffect.order), lowest first
            effects.Sort((a, b) => Order(a).CompareTo(Order(b)));
            foreach (var e in effects)
                e.ModifyVertices(m_Vbo);
            canvasRenderer.SetVertices(m_Vbo.vertices);
        }

        private static int Order(IVertexModifier m)
        {
            var e = m as BaseVertexEffect;
            return e != null ? e.order : 0;
        }

        protected virtual void UpdateMaterial()
        {
            canvasRenderer.SetMaterial(materialForRendering, mainTexture);
        }

        // fills the quad of the rect with the graphic's colour
        protected virtual void OnFillVBO(VertexBuff vbo)
        {
            Rect r = GetPixelAdjustedRect();
            var v = UIVertex.simpleVert;
            v.color = color;
            v.position = new Vector3(r.xMin, r.yMin); v.uv0 = new Vector2(0, 0); vbo.Add(ref v);
            v.position = new Vector3(r.xMin, r.yMax); v.uv0 = new Vector2(0, 1); vbo.Add(ref v);
            v.position = new Vector3(r.xMax, r.yMax); v.uv0 = new Vector2(1, 1); vbo.Add(ref v);
            v.position = new Vector3(r.xMax, r.yMin); v.uv0 = new Vector2(1, 0); vbo.Add(ref v);
        }

        // preferred size along an axis (0 horizontal, 1 vertical); this game's layout asks graphics for it
        public virtual float GetBestSize(int axis) { return -1; }

        public virtual void SetNativeSize() { }

        public Rect GetPixelAdjustedRect()
        {
            // The raw rect, unlike Unity, which snaps it to pixels when the canvas is pixel
            // perfect.
            return rectTransform != null ? rectTransform.rect : new Rect();
        }

        // is the screen point on this graphic? (for the raycaster)
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return false;
            if (raycastType == RaycastType.Always) return true;
            // Only the rectangle test, unlike Unity, which also asks the ICanvasRaycastFilter
            // components on this object and its parents, such as masks.
            return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
        }

        // no tweening in the stand-in: the target is reached at once
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            Color c = canvasRenderer.GetColor();
            if (useRGB) { c.r = targetColor.r; c.g = targetColor.g; c.b = targetColor.b; }
            if (useAlpha) c.a = targetColor.a;
            canvasRenderer.SetColor(c);
        }

        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            // Set at once, unlike Unity, which tweens the alpha over the duration.
            canvasRenderer.SetAlpha(alpha);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            GraphicRegistry.RegisterGraphicForCanvas(canvas, this);
            SetAllDirty();
        }

        protected override void OnDisable()
        {
            GraphicRegistry.UnregisterGraphicForCanvas(canvas, this);
            CanvasUpdateRegistry.UnRegisterCanvasElementForRebuild(this);
            // The canvas renderer is not cleared, unlike Unity, which calls canvasRenderer.Clear()
            // here.
            if (rectTransform != null)
                LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
            base.OnDisable();
        }

        protected override void OnTransformParentChanged()
        {
            GraphicRegistry.UnregisterGraphicForCanvas(m_Canvas, this);
            m_Canvas = null;
            if (IsActive())
                GraphicRegistry.RegisterGraphicForCanvas(canvas, this);
            SetAllDirty();
        }

        protected override void OnRectTransformDimensionsChange()
        {
            // Layout is not marked dirty, unlike Unity, which also does so outside a layout
            // rebuild.
            if (IsActive())
                SetVerticesDirty();
        }

        Transform ICanvasElement.transform { get { return transform; } }
    }
}
