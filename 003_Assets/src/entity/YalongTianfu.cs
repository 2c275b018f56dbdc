namespace entity
{
	using System.Collections;

	/// <summary>
	/// Holds a title, effect text and an untyped ArrayList of effect values.
	/// </summary>
	public class YalongTianfu
	{
		public int id;
		public string title;
		public string effect;
		public ArrayList effect_values;
	}
}
