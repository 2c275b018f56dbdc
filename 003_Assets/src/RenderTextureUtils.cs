using UnityEngine;

/// <summary>
/// 界面相机用的 RenderTexture
/// </summary>
public static class RenderTextureUtils
{
    // scale: 贴图相对 width/height 的缩放; depth: 是否带深度缓冲
    public static RenderTexture Create(string name, int width, int height, bool depth, float scale, bool mipmap)
    {
        int w = Mathf.Max(1, (int)(width * scale));
        int h = Mathf.Max(1, (int)(height * scale));
        RenderTexture rt = new RenderTexture(w, h, depth ? 24 : 0);
        rt.name = name;
        rt.generateMips = mipmap;
        rt.Create();
        return rt;
    }
}
