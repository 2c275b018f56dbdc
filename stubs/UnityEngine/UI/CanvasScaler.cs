// Stand-in for the Unity engine (UI): CanvasScaler, which sets the canvas scale factor from the screen size.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas)), ExecuteInEditMode, AddComponentMenu("Layout/Canvas Scaler", 101)]
    public class CanvasScaler : UnityEngine.EventSystems.UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }

        public ScaleMode uiScaleMode { get; set; }
        public float scaleFactor { get; set; } = 1;
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
        public ScreenMatchMode screenMatchMode { get; set; }
        public float matchWidthOrHeight { get; set; }

        protected override void Update()
        {
            var canvas = GetComponent<Canvas>();
            if (canvas == null) return;
            float s = scaleFactor;
            // ConstantPhysicalSize just keeps scaleFactor, unlike Unity, which derives it from
            // Screen.dpi.
            if (uiScaleMode == ScaleMode.ScaleWithScreenSize && referenceResolution.x > 0 && referenceResolution.y > 0)
            {
                float w = Screen.width / referenceResolution.x;
                float h = Screen.height / referenceResolution.y;
                switch (screenMatchMode)
                {
                    case ScreenMatchMode.Expand: s = Mathf.Min(w, h); break;
                    case ScreenMatchMode.Shrink: s = Mathf.Max(w, h); break;
                    // Linear blend, unlike Unity, which blends the ratios' base-2 logarithms.
                    default: s = Mathf.Lerp(w, h, matchWidthOrHeight); break;
                }
            }
            canvas.scaleFactor = s;
        }
    }
}
