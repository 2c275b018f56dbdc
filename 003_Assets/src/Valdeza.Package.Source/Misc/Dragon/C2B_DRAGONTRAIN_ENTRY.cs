/*
 * Describes a one-field message carrying a dragon id, built like the other messages here:
 * GetPBMsgInfo builds a descriptor once and caches it, and the property keeps its value in a
 * nullable backing field so that an unset value can be told apart from zero.
 */
#pragma warning disable 1591

namespace PackDragonTrain
{
    
    public class C2B_DRAGONTRAIN_ENTRY : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        public C2B_DRAGONTRAIN_ENTRY()
        {
        }
        
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if ((gs_PBMsgInfo == null))
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackDragonTrain";
                gs_PBMsgInfo.strMsgName = "C2B_DRAGONTRAIN_ENTRY";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_DRAGONTRAIN_ENTRY);
                PBBase.CPBFieldInfo tmpFldInfo;
                // The descriptor gives the field number 1, the same name as the property below,
                // the CLR type int and the INT32 data type code.
                tmpFldInfo = new PBBase.CPBFieldInfo(1, "selected_train_dragon_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            PBBase.CPBMessageInfo ret;
            ret = gs_PBMsgInfo;
            return ret;
        }
        
        private System.Nullable<int> _selected_train_dragon_id;
        
        public int selected_train_dragon_id
        {
            get
            {
                // Reading this before any set throws InvalidOperationException, because Value is
                // read from an empty Nullable.
                return this._selected_train_dragon_id.Value;
            }
            set
            {
                this._selected_train_dragon_id = new System.Nullable<int>(value);;
            }
        }
    }
}
#pragma warning restore 1591
