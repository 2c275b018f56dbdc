/*
 * Defines one message type that carries a single integer, goddess_yifu, in a nullable backing
 * field, and a static GetPBMsgInfo that builds a CPBMessageInfo describing it as int field number
 * 1 on the first call and caches it for every later call.
 */
namespace PackGoddess
{
    using System.Runtime.CompilerServices;
    using PBBase;

    public class C2M_GODDESS_MIHUI_CHOOSE_PARTY : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_GODDESS_MIHUI_CHOOSE_PARTY()
        {
        }

        public int goddess_yifu {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Casting the nullable field throws InvalidOperationException when nothing was
                // set, so an unset value is never read back as 0.
                return (int) this._goddess_yifu;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._goddess_yifu = new int?(value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Null only before the first call; the block below then runs once and each later call
            // returns the same instance.
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(103458);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_MIHUI_CHOOSE_PARTY);
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(103522), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo cPBMessageInfo = gs_PBMsgInfo;
            return cPBMessageInfo;
        }

        private int? _goddess_yifu;

        private static CPBMessageInfo gs_PBMsgInfo;
    }
}
