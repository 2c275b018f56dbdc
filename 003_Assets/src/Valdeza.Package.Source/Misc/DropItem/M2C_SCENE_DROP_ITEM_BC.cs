/*
 * Describes a message carrying one aoi_id and a list of int ids named dropitem_aoi_ids. The first
 * GetPBMsgInfo call registers aoi_id as field 1 and the list as field 2, and every later call
 * returns the static cache. The scalar property reads through a Nullable and throws if it is
 * unset. The list property returns the held reference, which is null until assigned.
 */
#pragma warning disable 1591

namespace PackDropItem
{
    
    public class M2C_SCENE_DROP_ITEM_BC : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        public M2C_SCENE_DROP_ITEM_BC()
        {
        }
        
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if ((gs_PBMsgInfo == null))
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackDropItem";
                gs_PBMsgInfo.strMsgName = "M2C_SCENE_DROP_ITEM_BC";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_DROP_ITEM_BC);
                PBBase.CPBFieldInfo tmpFldInfo;
                tmpFldInfo = new PBBase.CPBFieldInfo(1, "aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // Like the ranks entries elsewhere, this list entry sets both flags to true, but
                // it uses the INT32 code and a null nested descriptor because its elements are
                // plain ints.
                tmpFldInfo = new PBBase.CPBFieldInfo(2, "dropitem_aoi_ids", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            PBBase.CPBMessageInfo ret;
            ret = gs_PBMsgInfo;
            return ret;
        }
        
        private System.Nullable<int> _aoi_id;
        
        public int aoi_id
        {
            get
            {
                return this._aoi_id.Value;
            }
            set
            {
                this._aoi_id = new System.Nullable<int>(value);;
            }
        }
        
        private System.Collections.Generic.List<int> _dropitem_aoi_ids;
        
        public System.Collections.Generic.List<int> dropitem_aoi_ids
        {
            get
            {
                return this._dropitem_aoi_ids;
            }
            set
            {
                this._dropitem_aoi_ids = value;
            }
        }
    }
}
#pragma warning restore 1591
