public static class DLL_VERSION
{
    public static int DLL_SVN_VERSION = 65606;
    public static string DLL_SVN_VERSION_DT = "unknown";
}
