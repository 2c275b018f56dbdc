using UnityEngine;

// GL 立即模式绘制的小工具
internal static class GLUtils
{
    // 在正交投影下把贴图铺满整个屏幕 (在 OnPostRender 中调用)
    public static void DrawFullScreenTexture(Texture tex)
    {
        if (tex == null)
            return;
        GL.PushMatrix();
        GL.LoadOrtho();
        Graphics.DrawTexture(new Rect(0, 0, 1, 1), tex);
        GL.PopMatrix();
    }
}
