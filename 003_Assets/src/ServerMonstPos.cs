/*
 * Two static helpers on the nested class return fixed results, one true, one false.
 */
using UnityEngine;

internal partial class ObjectModel : Model
{
    public partial class ServerMonstPos
    {
        internal static bool AlwaysTrue() => true;

        internal static bool AlwaysFalse() => false;

    }
}
