// Stand-in for more spellings of the obfuscator's hidden-string routine (a string by its id:
// H.AD(id), id.ToLang(args) and id.GetLang()): like sIUofD4GjFdvBpIyHZ.AiVF0Wc6T it decodes nothing and returns
// the one fixed placeholder, whatever the id and arguments.
public static class H
{
	public static string AD(int id)
	{
		return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
	}

	public static string ToLang(this int id, params object[] args)
	{
		return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
	}

	public static string GetLang(this int id)
	{
		return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
	}
}
