using System;
using System.IO;
using System.IO.Compression;
using System.Text;

/// <summary>
/// 解压: Decompress 是 gzip; DecompressFast 是 LZF 块格式 ("ZV\0" 原样块, "ZV\1" 压缩块),
/// 数据不是 LZF 格式时原样返回 (下载的 GameBase.dll.gz 可能只有 gzip 一层)
/// </summary>
public static class ZipUtils
{
	public static bool IsGzip(byte[] data)
	{
		return data != null && data.Length >= 2 && data[0] == 0x1f && data[1] == 0x8b;
	}

	public static bool IsLzf(byte[] data)
	{
		return data != null && data.Length >= 5 && data[0] == 'Z' && data[1] == 'V' && (data[2] == 0 || data[2] == 1);
	}

	public static byte[] Decompress(byte[] data)
	{
		if (!IsGzip(data))
			throw new InvalidDataException("not gzip data");
		using (var input = new MemoryStream(data))
		using (var gz = new GZipStream(input, CompressionMode.Decompress))
		using (var output = new MemoryStream())
		{
			gz.CopyTo(output);
			return output.ToArray();
		}
	}

	public static string Decompress(byte[] data, Encoding encoding)
	{
		return encoding.GetString(Decompress(data));
	}

	/// <summary>压缩过 (gzip / LZF) 就解压, 否则原样返回</summary>
	public static byte[] Decompress2(byte[] data)
	{
		if (IsGzip(data))
			return Decompress(data);
		if (IsLzf(data))
			return DecompressFast(data);
		return data;
	}

	/// <summary>压缩过就解压, 再当作文本</summary>
	public static string Decompress2(byte[] data, Encoding encoding)
	{
		return encoding.GetString(Decompress2(data));
	}

	public static byte[] DecompressFast(byte[] data)
	{
		if (!IsLzf(data))
			return data;
		using (var output = new MemoryStream())
		{
			int pos = 0;
			while (pos < data.Length)
			{
				if (data.Length - pos < 5 || data[pos] != 'Z' || data[pos + 1] != 'V')
					throw new InvalidDataException("bad lzf block at " + pos);
				int type = data[pos + 2];
				int clen = (data[pos + 3] << 8) | data[pos + 4];
				if (type == 0)
				{
					pos += 5;
					output.Write(data, pos, clen);
					pos += clen;
				}
				else if (type == 1)
				{
					int ulen = (data[pos + 5] << 8) | data[pos + 6];
					pos += 7;
					byte[] block = LzfDecode(data, pos, clen, ulen);
					output.Write(block, 0, block.Length);
					pos += clen;
				}
				else
					throw new InvalidDataException("bad lzf block type " + type);
			}
			return output.ToArray();
		}
	}

	static byte[] LzfDecode(byte[] src, int start, int len, int out_len)
	{
		byte[] dst = new byte[out_len];
		int ip = start;
		int end = start + len;
		int op = 0;
		while (ip < end)
		{
			int ctrl = src[ip++];
			if (ctrl < 32)
			{
				// 原样 ctrl+1 字节
				ctrl++;
				Buffer.BlockCopy(src, ip, dst, op, ctrl);
				ip += ctrl;
				op += ctrl;
			}
			else
			{
				// 回引用
				int n = ctrl >> 5;
				int back = op - ((ctrl & 0x1f) << 8) - 1;
				if (n == 7)
					n += src[ip++];
				back -= src[ip++];
				n += 2;
				if (back < 0)
					throw new InvalidDataException("bad lzf back reference");
				for (int i = 0; i < n; i++)
					dst[op++] = dst[back++];
			}
		}
		if (op != out_len)
			throw new InvalidDataException("bad lzf length");
		return dst;
	}
}
