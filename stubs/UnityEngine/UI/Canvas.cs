// Stand-in for the Unity engine (UI): Canvas, the root of a UI tree; ForceUpdateCanvases runs the pending layout and graphic rebuilds.
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2,
    }

    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();
        public static event WillRenderCanvases willRenderCanvases;

        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100f;
        public bool pixelPerfect { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }

        // the nearest Canvas on t or above it
        public static Canvas FindParentCanvas(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                var c = t.GetComponent<Canvas>();
                if (c != null) return c;
            }
            return null;
        }

        // the player calls this once a frame after LateUpdate
        public static void ForceUpdateCanvases()
        {
            var h = willRenderCanvases;
            if (h != null) h();
            UnityEngine.UI.CanvasUpdateRegistry.instance.PerformUpdate();
        }
    }
}
