// Stand-in for the Unity engine (UI): BaseVertexEffect (a component that edits a graphic's vertices) and the Shadow/Outline effects.
namespace UnityEngine.UI
{
    [ExecuteInEditMode]
    public abstract class BaseVertexEffect : UnityEngine.EventSystems.UIBehaviour, IVertexModifier
    {
        private Graphic m_Graphic;

        protected Graphic graphic
        {
            get
            {
                if (m_Graphic == null) m_Graphic = GetComponent<Graphic>();
                return m_Graphic;
            }
        }

        // effects on one graphic run from the lowest order up
        public virtual int order { get { return 0; } }

        public abstract void ModifyVertices(VertexBuff vbo);

        protected override void OnEnable() { if (graphic != null) graphic.SetVerticesDirty(); }
        protected override void OnDisable() { if (graphic != null) graphic.SetVerticesDirty(); }
    }

    [AddComponentMenu("UI/Effects/Shadow", 14)]
    public class Shadow : BaseVertexEffect
    {
        [SerializeField] private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        [SerializeField] private Vector2 m_EffectDistance = new Vector2(1f, -1f);
        [SerializeField] private bool m_UseGraphicAlpha = true;

        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; if (graphic != null) graphic.SetVerticesDirty(); } }
        public Vector2 effectDistance { get { return m_EffectDistance; } set { m_EffectDistance = value; if (graphic != null) graphic.SetVerticesDirty(); } }

        // appends a copy of vertices [start, end) moved by (x, y) in the effect colour
        protected void ApplyShadow(VertexBuff vbo, Color32 color, int start, int end, float x, float y)
        {
            for (int i = start; i < end; ++i)
            {
                UIVertex vt = vbo[i];
                Vector3 v = vt.position;
                v.x += x;
                v.y += y;
                vt.position = v;
                Color32 c = color;
                if (m_UseGraphicAlpha)
                    c.a = (byte)((c.a * vbo[i].color.a) / 255);
                vt.color = c;
                // The shifted copies go after the originals here, whereas Unity's Shadow writes
                // the shifted vertex into the original's slot and re-adds the original at the end,
                // so the shadow comes first.
                vbo.Add(ref vt);
            }
        }

        public override void ModifyVertices(VertexBuff vbo)
        {
            if (!IsActive()) return;
            ApplyShadow(vbo, effectColor, 0, vbo.Count, effectDistance.x, effectDistance.y);
        }
    }

    [AddComponentMenu("UI/Effects/Outline", 15)]
    public class Outline : Shadow
    {
        public override void ModifyVertices(VertexBuff vbo)
        {
            if (!IsActive()) return;
            int n = vbo.Count;
            ApplyShadow(vbo, effectColor, 0, n, effectDistance.x, effectDistance.y);
            ApplyShadow(vbo, effectColor, 0, n, effectDistance.x, -effectDistance.y);
            ApplyShadow(vbo, effectColor, 0, n, -effectDistance.x, effectDistance.y);
            ApplyShadow(vbo, effectColor, 0, n, -effectDistance.x, -effectDistance.y);
        }
    }
}
