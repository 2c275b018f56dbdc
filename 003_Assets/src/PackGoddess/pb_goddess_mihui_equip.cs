/*
 * Defines two message types with the same shape, each holding equip_id and equip_num as int fields
 * 1 and 2. Each type caches its own CPBMessageInfo in a static field that is built on the first
 * GetPBMsgInfo call. The two descriptions differ only in message name and in the type recorded in
 * tpCreateMsg. Both integer properties throw when read before being set, because their getters
 * cast nullable backing fields.
 */
namespace PackGoddess
{
    using System.Runtime.CompilerServices;
    using PBBase;

    /// <summary>
    /// Pairs equip_id with equip_num; the setters store any int, including zero or negative values.
    /// </summary>
    public class C2M_GODDESS_MIHUI_GIFT : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_GODDESS_MIHUI_GIFT()
        {
        }

        public int equip_id {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The cast throws InvalidOperationException if equip_id was never set; after
                // equip_id = 3 it returns 3.
                return (int) this._equip_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._equip_id = new int?(value);
            }
        }

        public int equip_num {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Tracked apart from equip_id, so setting only one of them leaves the other
                // throwing on read.
                return (int) this._equip_num;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._equip_num = new int?(value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public new static CPBMessageInfo GetPBMsgInfo()
        {
            // The first call builds and stores the description; later calls skip this block and
            // return it.
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(103362);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_MIHUI_GIFT);
                // Fields are added in number order, 1 then 2, each as int with 12 and no nested
                // description.
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16654), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Ends field registration and is reached once, after both fields are added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo result = gs_PBMsgInfo;
            return result;
        }

        private int? _equip_id;

        private int? _equip_num;

        private static CPBMessageInfo gs_PBMsgInfo;
    }

    /// <summary>
    /// Same fields and numbers as C2M_GODDESS_MIHUI_GIFT, but a separate class whose builder
    /// creates its own CPBMessageInfo, so the two types never share one instance.
    /// </summary>
    public class M2C_GODDESS_MIHUI_GIFT : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_GODDESS_MIHUI_GIFT()
        {
        }

        public int equip_id {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (int) this._equip_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._equip_id = new int?(value);
            }
        }

        public int equip_num {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (int) this._equip_num;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._equip_num = new int?(value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public new static CPBMessageInfo GetPBMsgInfo()
        {
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                // Together with tpCreateMsg below, the message name is what separates this
                // description from the other gift type's.
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(103410);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_MIHUI_GIFT);
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16654), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo result = gs_PBMsgInfo;
            return result;
        }

        private int? _equip_id;

        private int? _equip_num;

        private static CPBMessageInfo gs_PBMsgInfo;
    }
}
