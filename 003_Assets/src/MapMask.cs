using System;

/// <summary>
/// 场景的地形掩码: 每格一个字节 (高度层级, 255 为不可走)。
/// 数据: int 宽, int 高, 然后 宽*高 个字节。
/// </summary>
public class MapMask
{
	// 不可走 (掉落) 的格子: 运行时字节 255, 地形值 -100
	public const byte BLOCK_MASK = 255;
	public const int FALL_OFF_VALUE = -100;

	public int width;
	public int height;
	public byte[] masks;

	public void Load(byte[] data)
	{
		width = 0;
		height = 0;
		masks = new byte[0];
		if (data == null || data.Length < 8)
			return;

		width = BitConverter.ToInt32(data, 0);
		height = BitConverter.ToInt32(data, 4);
		masks = new byte[width * height];
		Array.Copy(data, 8, masks, 0, Math.Min(masks.Length, data.Length - 8));
	}

	// 格子字节 -> 地形值
	public static int GetStaticValue(byte mask)
	{
		return mask == BLOCK_MASK ? FALL_OFF_VALUE : mask;
	}

	// 地形值 -> 格子字节
	public static int GetRuntimeValue(int value)
	{
		if (value < 0 || value >= BLOCK_MASK)
			return BLOCK_MASK;
		return value;
	}
}
