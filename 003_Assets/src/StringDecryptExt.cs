// Stand-in for the obfuscator's hidden-string routine that reads a string from an encrypted Base64 text:
// it decodes nothing; whatever the text, it returns one fixed placeholder.
public static class StringDecryptExt
{
    public static string DecryptBase64(this string text)
    {
        return "<hidden>";
    }
}
