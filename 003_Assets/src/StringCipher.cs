// Stand-in for the obfuscator's hidden-string routine (a string by its cipher text): it decodes nothing;
// whatever the text, it returns one fixed placeholder.
public static class StringCipher
{
    public static string Decrypt(string cipher_text)
    {
        return "<hidden>";
    }
}
