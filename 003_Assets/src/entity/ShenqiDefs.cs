/*
 * Two int constants and an empty constructor that the JIT will not inline.
 */
namespace entity
{
    using System.Runtime.CompilerServices;

    public class ShenqiDefs
    {
        public const int SHENJI_FC_ADD = 0x2710;
        public const int BAODI_CNT = 5;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShenqiDefs()
        {
        }
    }
}
