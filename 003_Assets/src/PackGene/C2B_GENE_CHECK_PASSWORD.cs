/*
 * Carries the same two fields as B2C_GENE_CHECK_PASSWORD, field 1 cross_id and field 2 code, under
 * the message name C2B_GENE_CHECK_PASSWORD with its own cached descriptor. GetPBMsgInfo builds
 * that descriptor once and returns it on each call. The properties store values per instance.
 */
namespace PackGene
{
    using System.Runtime.CompilerServices;
    using PBBase;

    public class C2B_GENE_CHECK_PASSWORD : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _cross_id;
        private string _code;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_GENE_CHECK_PASSWORD()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // All instances share the descriptor, so this setup runs once per type, not once per
            // message.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "CG.Pack";
                gs_PBMsgInfo.strMsgName = "C2B_GENE_CHECK_PASSWORD";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GENE_CHECK_PASSWORD);
                CPBFieldInfo set = new CPBFieldInfo(1, "cross_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(set);
                set = new CPBFieldInfo(2, "code", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(set);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int cross_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._cross_id.Value;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._cross_id = new int?(value);
        }

        public string code
        {
            // Returns null until set; unlike cross_id, an unset read does not throw.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._code;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._code = value;
        }
    }
}
