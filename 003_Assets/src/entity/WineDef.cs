namespace entity
{
	/// <summary>
	/// BEGIN 1 and END 3 bound the three style ids inclusively.
	/// </summary>
	public class WineDef
	{
		public const int WINE_STYLE_ID_BEGIN = 1;
		public const int WINE_STYLE_ID_MAKE = 1;
		public const int WINE_STYLE_ID_SNOWMAN = 2;
		public const int WINE_STYLE_ID_SWEET_HOUSE = 3;
		public const int WINE_STYLE_ID_END = 3;
	}
}
