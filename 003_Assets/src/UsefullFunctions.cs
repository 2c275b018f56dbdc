// Stand-in for the obfuscator's hidden-string routine (a string by its encoded key): it decodes nothing
// and looks nothing up; whatever the key, it returns one fixed placeholder.
public static class UsefullFunctions
{
	public static string Encode(string key)
	{
		return "<hidden>";
	}
}
