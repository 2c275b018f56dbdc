using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace mygui2
{
    /// <summary>
    /// 图集的说明 (图集资源中的 "info"): 贴图数, 每个图片所在的贴图, 区域和九宫格边界.
    /// 二进制格式: int 贴图数, int 图片数, 每个图片: string 名字, int 贴图序号, float x y w h, float 边界 左 下 右 上
    /// </summary>
    public class AtlasInfo
    {
        public class SpriteInfo
        {
            public string name;
            public int tex_idx;
            public Rect rect;
            public Vector4 border;
        }

        Dictionary<string, SpriteInfo> _sprites = new Dictionary<string, SpriteInfo>();

        public int NumTex { get; private set; }

        public void Read(BinaryReader reader)
        {
            NumTex = reader.ReadInt32();
            int count = reader.ReadInt32();
            _sprites.Clear();
            for (int i = 0; i < count; i++)
            {
                var info = new SpriteInfo();
                info.name = reader.ReadString();
                info.tex_idx = reader.ReadInt32();
                info.rect = new Rect(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                info.border = new Vector4(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                _sprites[info.name] = info;
            }
        }

        public SpriteInfo Get(string name)
        {
            SpriteInfo info;
            return name != null && _sprites.TryGetValue(name, out info) ? info : null;
        }

        public string[] GetAllNames()
        {
            return new List<string>(_sprites.Keys).ToArray();
        }

        public string Dump()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("AtlasInfo, num_tex:{0}, sprites:{1}", NumTex, _sprites.Count);
            foreach (var s in _sprites.Values)
                sb.AppendFormat("\n  {0}, tex:{1}, rect:{2}", s.name, s.tex_idx, s.rect);
            return sb.ToString();
        }
    }
}
