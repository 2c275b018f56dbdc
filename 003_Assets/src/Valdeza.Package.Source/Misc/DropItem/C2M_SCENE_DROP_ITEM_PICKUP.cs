/*
 * Describes a pickup request carrying two ints, scene_ins_id and aoi_id, as fields 1 and 2.
 * GetPBMsgInfo fills in the package name, message name, creation type and field list once, then
 * returns the cached descriptor. Each property stores its value in a nullable backing field, and
 * reading it before it is set throws InvalidOperationException.
 */
#pragma warning disable 1591

namespace PackDropItem
{
    
    public class C2M_SCENE_DROP_ITEM_PICKUP : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        public C2M_SCENE_DROP_ITEM_PICKUP()
        {
        }
        
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if ((gs_PBMsgInfo == null))
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackDropItem";
                gs_PBMsgInfo.strMsgName = "C2M_SCENE_DROP_ITEM_PICKUP";
                // As in every message here, tpCreateMsg is set to this class's own type, which
                // links the descriptor back to C2M_SCENE_DROP_ITEM_PICKUP.
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENE_DROP_ITEM_PICKUP);
                PBBase.CPBFieldInfo tmpFldInfo;
                tmpFldInfo = new PBBase.CPBFieldInfo(1, "scene_ins_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                // aoi_id is field 2 here but field 1 in M2C_SCENE_DROP_ITEM_BC, because each
                // message numbers its fields on its own.
                tmpFldInfo = new PBBase.CPBFieldInfo(2, "aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            PBBase.CPBMessageInfo ret;
            ret = gs_PBMsgInfo;
            return ret;
        }
        
        private System.Nullable<int> _scene_ins_id;
        
        public int scene_ins_id
        {
            get
            {
                return this._scene_ins_id.Value;
            }
            set
            {
                this._scene_ins_id = new System.Nullable<int>(value);;
            }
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
    }
}
#pragma warning restore 1591
