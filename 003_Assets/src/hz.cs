// Stand-in for the obfuscator's hidden-string routine hz.ib7rudf(segment).p57jbjf(id, check): it decodes
// nothing and looks nothing up; whatever its arguments, it returns one fixed placeholder.
public class hz
{
	public static object ib7rudf(int seg)
	{
		return new hz();
	}

	public string p57jbjf(int id, int check)
	{
		return "<hidden>";
	}
}
