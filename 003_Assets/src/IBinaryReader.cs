	/// <summary>
	/// Contract for types that fill their own data from a BinByteBufReader.
	/// </summary>
	public interface IBinaryReader
	{
        void ReadBinary(BinByteBufReader reader);
	}
