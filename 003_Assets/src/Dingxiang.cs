// Stand-in for the obfuscator's hidden-string routine (a string by its encoded text): it decodes nothing;
// whatever the text, it returns one fixed placeholder.
public static class Dingxiang
{
    public static string KtBegin(string encoded)
    {
        return "<hidden>";
    }
}
