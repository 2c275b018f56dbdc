/*
 * Declares an internal class with no fields and an empty constructor.
 */
using System.Runtime.CompilerServices;
internal class VoiceRecordParams
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public VoiceRecordParams()
    {
    }
}
