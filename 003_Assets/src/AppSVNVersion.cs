/*
 * Holds two writable public static fields that the whole program shares.
 */
using System.Runtime.CompilerServices;
public static class AppSVNVersion
{
    public static int APP_SVN_VERSION;
    public static string APP_SVN_VERSION_DT;
    [MethodImpl(MethodImplOptions.NoInlining)]
    static AppSVNVersion()
    {
        // These are only starting values; any code may overwrite them later.
        AppSVNVersion.APP_SVN_VERSION = 0;
        AppSVNVersion.APP_SVN_VERSION_DT = "";
    }
}
