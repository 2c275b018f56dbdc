// Stand-in for the obfuscator's hidden-string routine AliasIndecor.Deobf_String(segment, offset): it decodes
// nothing and looks nothing up; whatever its arguments, it returns one fixed placeholder.
public static class AliasIndecor
{
	public static string Deobf_String(int seg, int offset)
	{
		return "<hidden>";
	}
}
