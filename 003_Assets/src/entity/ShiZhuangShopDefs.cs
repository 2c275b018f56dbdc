/*
 * Holds the VMALL_ID and VMALL_ACCU_MAX constants; changing them means rebuilding any code that
 * uses them.
 */
namespace entity
{
    using System.Runtime.CompilerServices;

    public class ShiZhuangShopDefs
    {
        public const int VMALL_ID = 500;
        public const int VMALL_ACCU_MAX = 12;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShiZhuangShopDefs()
        {
        }
    }
}
