// Stand-in for the Unity engine: UnityEngine.Sprites.DataUtility, a sprite's place in its texture.
namespace UnityEngine.Sprites
{
    public sealed class DataUtility
    {
        // the sprite's rectangle in its texture as uv: (xMin, yMin, xMax, yMax)
        public static Vector4 GetOuterUV(Sprite sprite)
        {
            if (sprite == null || sprite.texture == null) return new Vector4(0f, 0f, 1f, 1f);
            float w = sprite.texture.width, h = sprite.texture.height;
            if (w <= 0f || h <= 0f) return new Vector4(0f, 0f, 1f, 1f);
            Rect r = sprite.rect;
            return new Vector4(r.xMin / w, r.yMin / h, r.xMax / w, r.yMax / h);
        }
    }
}
