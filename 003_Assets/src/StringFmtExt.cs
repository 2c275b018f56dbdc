// "{0}/{1}".Fmt(a, b): string.Format on the format string itself.
public static class StringFmtExt
{
    public static string Fmt(this string format, params object[] args)
    {
        return string.Format(format, args);
    }
}
