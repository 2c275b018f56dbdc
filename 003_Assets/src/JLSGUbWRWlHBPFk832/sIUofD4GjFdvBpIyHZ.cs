namespace JLSGUbWRWlHBPFk832
{
	// Stand-in for the obfuscator's hidden-string routine (a string by its id): it decodes nothing and
	// looks nothing up; whatever the id, it returns one fixed placeholder.
	public class sIUofD4GjFdvBpIyHZ
	{
		public static string AiVF0Wc6T(int id)
		{
			return "<hidden>";
		}
	}
}
