/*
 * Describes a message with two fields: a single mineral_owner under number 1 and a list of help
 * entries under number 2. GetPBMsgInfo builds and caches one descriptor on its first call.
 * Building it pulls in the nested mineral_owner and help descriptors, and help in turn pulls in
 * appear. Both properties are plain pass-through accessors that return null until they are set.
 */
using System.Collections.Generic;
using PBBase;

namespace PackMineralWar
{
    public class PKB2C_MINERAL_WAR_HELP_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private mineral_owner _helped_ch;
        private List<help> _help_reqs;
        public PKB2C_MINERAL_WAR_HELP_INFO()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMineralWar";
                gs_PBMsgInfo.strMsgName = "PKB2C_MINERAL_WAR_HELP_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_MINERAL_WAR_HELP_INFO);
                CPBFieldInfo lvFieldInfo;
                // helped_ch passes false as the third argument where help_reqs passes true, which
                // matches its single-object type rather than a List.
                lvFieldInfo = new CPBFieldInfo(1, "helped_ch", false, true, mineral_owner.GetPBMsgInfo(), typeof(mineral_owner), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(lvFieldInfo);
                lvFieldInfo = new CPBFieldInfo(2, "help_reqs", true, true, help.GetPBMsgInfo(), typeof(List<help>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(lvFieldInfo);
                // This is called only after both fields have been added to the descriptor.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
#region Get/Set 方法列表
        public mineral_owner helped_ch
        {
            get
            {
                return _helped_ch;
            }
            set
            {
                _helped_ch = value;
            }
        }
        public List<help> help_reqs
        {
            get
            {
                return _help_reqs;
            }
            set
            {
                _help_reqs = value;
            }
        }
#endregion
   }
}
