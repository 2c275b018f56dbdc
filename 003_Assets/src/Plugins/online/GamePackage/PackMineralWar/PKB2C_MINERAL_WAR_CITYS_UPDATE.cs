/*
 * Describes a message that carries a list of city entries. GetPBMsgInfo builds one shared
 * descriptor that maps field number 1, "update_citys", to the update_citys property, and the
 * property just stores whatever list it is given.
 */
using System.Collections.Generic;
using PBBase;

namespace PackMineralWar
{
    public class PKB2C_MINERAL_WAR_CITYS_UPDATE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<city> _update_citys;
        public PKB2C_MINERAL_WAR_CITYS_UPDATE()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built on the first call only, and every later call returns the
            // same cached instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMineralWar";
                gs_PBMsgInfo.strMsgName = "PKB2C_MINERAL_WAR_CITYS_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_MINERAL_WAR_CITYS_UPDATE);
                CPBFieldInfo lvFieldInfo;
                // Calling city.GetPBMsgInfo() here means the nested city descriptor is built
                // before this repeated message field is registered.
                lvFieldInfo = new CPBFieldInfo(1, "update_citys", true, true, city.GetPBMsgInfo(), typeof(List<city>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(lvFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
#region Get/Set 方法列表
        public List<city> update_citys
        {
            get
            {
                return _update_citys;
            }
            set
            {
                _update_citys = value;
            }
        }
#endregion
   }
}
