/*
 * Writes a keyed, timed colour grid to a binary stream and reads it back, with each colour stored
 * as four bytes. Load must read fields in the exact order Save writes them.
 */
using System;
using System.IO;
using UnityEngine;

internal class FogFile
{
    public string key;
    public int time;
    public int width, height;
    public Color[] buff;

    // 保存
    public void Save(BinaryWriter bw)
    {
        bw.Write(key);
        bw.Write(time);
        bw.Write(width);
        bw.Write(height);
        // The count is written so Load can reject data whose length is not width times height.
        bw.Write(buff.Length);
        for (int i = 0; i < buff.Length; i++)
        {
            // Converting to Color32 turns each channel into one byte, so finer precision is lost.
            var c = (Color32)buff[i];
            bw.Write(c.a);
            bw.Write(c.b);
            bw.Write(c.g);
            bw.Write(c.r);
        }
    }

    // 読み込み
    public bool Load(BinaryReader br)
    {
        try
        {
            key = br.ReadString();
            time = br.ReadInt32();
            width = br.ReadInt32();
            height = br.ReadInt32();
            var len = br.ReadInt32();
            if (width * height != len)
                return false;
            buff = new Color[len];
            for (int i = 0; i < buff.Length; i++)
            {
                Color32 c;
                // Channels are read in the a, b, g, r order that Save writes them.
                c.a = br.ReadByte();
                c.b = br.ReadByte();
                c.g = br.ReadByte();
                c.r = br.ReadByte();
                buff[i] = c;
            }
            return true;
        }
        catch (Exception)
        {
            // A truncated stream also ends here, but fields already read keep their new values.
            return false;
        }
    }
}
