// Stand-in for the obfuscator's hidden-string routine that reads the byte arrays hiding field names:
// it decodes nothing; whatever bytes it gets, it returns one fixed placeholder.
public static class StringHelper
{
    public static string ASCIIBytesToString(byte[] bytes)
    {
        return "<hidden>";
    }
}
