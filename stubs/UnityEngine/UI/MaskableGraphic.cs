// Stand-in for the Unity engine (UI): MaskableGraphic and the material/mesh modifier interfaces.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public interface IMaterialModifier
    {
        Material GetModifiedMaterial(Material baseMaterial);
    }

    public interface IVertexModifier
    {
        void ModifyVertices(VertexBuff vbo);
    }

    public interface IMaskable
    {
        void RecalculateMasking();
    }

    public interface IClippable
    {
        void RecalculateClipping();
    }

    public abstract class MaskableGraphic : Graphic, IMaskable, IClippable
    {
        [SerializeField] private bool m_Maskable = true;

        /// <summary>
        /// Unity's RecalculateMasking also drops its cached stencil material and marks stencil
        /// depth for recalculation, whereas this stub only marks the material dirty.
        /// </summary>
        public virtual void RecalculateMasking() { SetMaterialDirty(); }
        /// <summary>
        /// Unity's RecalculateClipping updates the clip parent instead of marking vertices dirty.
        /// </summary>
        public virtual void RecalculateClipping() { SetVerticesDirty(); }

        // a point outside the clipping masks above does not hit this graphic
        public override bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!base.Raycast(sp, eventCamera)) return false;
            if (raycastType == RaycastType.Always || !m_Maskable) return true;
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                var m = t.GetComponent<Mask>();
                var r = t.GetComponent<RectMask2D>();
                if ((m != null && m.enabled) || (r != null && r.enabled))
                {
                    if (!RectTransformUtility.RectangleContainsScreenPoint(t as RectTransform, sp, eventCamera))
                        return false;
                }
            }
            return true;
        }
    }
}
