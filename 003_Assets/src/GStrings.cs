// Stand-in for the obfuscator's hidden-string routine (a string by its key): it decodes nothing and
// looks nothing up; whatever the key, it returns one fixed placeholder.
public static class GStrings
{
	public static string UpCoorSymbol(string key)
	{
		return "<hidden>";
	}
}
