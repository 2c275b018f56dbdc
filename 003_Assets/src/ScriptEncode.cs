// Stand-in for the obfuscator's hidden-string routine ScriptEncode.Get("cipher text"): it decodes nothing and
// looks nothing up; whatever its argument, it returns one fixed placeholder.
public static class ScriptEncode
{
	public static string Get(string enc)
	{
		return "<hidden>";
	}
}
