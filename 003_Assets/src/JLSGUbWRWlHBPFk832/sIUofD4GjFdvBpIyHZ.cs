namespace JLSGUbWRWlHBPFk832
{
	// Stand-in for the obfuscator's hidden-string routine (a string by its id): it decodes nothing and
	// looks nothing up; it returns a placeholder that names the id. The obfuscator gives one id to one string
	// (the same id stands for the same text in files far apart), so equal hidden strings stay equal and
	// different ones differ (socket names, table keys), and none of their text is shown.
	public class sIUofD4GjFdvBpIyHZ
	{
		public static string AiVF0Wc6T(int id)
		{
			return "<hidden " + id + ">";
		}
	}
}
