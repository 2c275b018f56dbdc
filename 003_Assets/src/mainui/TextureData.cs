using UnityEngine;

namespace mainui
{
    /// <summary>
    /// 可以按像素修改的贴图 (小地图的迷雾): 像素保存在 Buff, Apply 后写入 Texture
    /// </summary>
    public class TextureData
    {
        int _width;
        int _height;
        Color[] _buff;
        Texture2D _tex;

        public TextureData(int width, int height)
        {
            _width = width;
            _height = height;
            _buff = new Color[width * height];
            _tex = new Texture2D(width, height, TextureFormat.RGBA32, false);
        }

        public int Width { get { return _width; } }
        public int Height { get { return _height; } }
        public Color[] Buff { get { return _buff; } }
        public Texture2D Texture { get { return _tex; } }

        public void FillColor(Color color)
        {
            for (int i = 0; i < _buff.Length; i++)
                _buff[i] = color;
            Apply();
        }

        // 清除以 (cx, cy) 为中心的椭圆区域
        public void ClearCircle(int cx, int cy, int rx, int ry)
        {
            if (rx <= 0 || ry <= 0)
                return;
            for (int y = Mathf.Max(0, cy - ry); y <= Mathf.Min(_height - 1, cy + ry); y++)
            {
                for (int x = Mathf.Max(0, cx - rx); x <= Mathf.Min(_width - 1, cx + rx); x++)
                {
                    float dx = (float)(x - cx) / rx, dy = (float)(y - cy) / ry;
                    if (dx * dx + dy * dy <= 1f)
                        _buff[y * _width + x] = Color.clear;
                }
            }
        }

        public void Apply()
        {
            if (_tex == null)
                return;
            _tex.SetPixels(_buff);
            _tex.Apply();
        }

        public void Destroy()
        {
            if (_tex != null)
                Object.Destroy(_tex);
            _tex = null;
        }
    }
}
