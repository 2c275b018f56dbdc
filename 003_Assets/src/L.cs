// Stand-in for one more spelling of the obfuscator's hidden-string routine, L._("id") (the id written as a
// string): like sIUofD4GjFdvBpIyHZ.AiVF0Wc6T it decodes nothing and returns the one fixed placeholder.
public static class L
{
	public static string _(string id)
	{
		return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0);
	}
}
