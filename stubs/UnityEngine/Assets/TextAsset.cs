// Stand-in for the Unity engine: TextAsset, the bytes of a text or binary asset.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] m_bytes;

        public TextAsset() { m_bytes = new byte[0]; }
        internal TextAsset(string name, byte[] bytes) { this.name = name; m_bytes = bytes ?? new byte[0]; }

        public byte[] bytes { get { return m_bytes; } }
        public string text
        {
            get
            {
                // skip a UTF-8 byte order mark like Unity
                int start = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_bytes, start, m_bytes.Length - start);
            }
        }
        public override string ToString() { return text; }
    }
}
