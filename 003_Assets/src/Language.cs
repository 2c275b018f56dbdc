// Stand-in for the routine that gives the text (child names) the gang battle panels ask for by key:
// the text is not in the tree, so whatever the key, it returns one fixed placeholder.
public static class Language
{
	public static string __c(string key)
	{
		return "<hidden>";
	}
}
