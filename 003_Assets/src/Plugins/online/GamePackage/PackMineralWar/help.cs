/*
 * Describes one help entry: an int id under field 1 and an appear record under field 2. Building
 * this descriptor calls appear.GetPBMsgInfo(). PKB2C_MINERAL_WAR_HELP_INFO nests a list of help
 * entries, so building its descriptor also builds this one and appear's, if they are not yet
 * cached.
 */
using PBBase;

namespace PackMineralWar
{
    public class help : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _id;
        private appear _ch_detail;
        public help()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMineralWar";
                gs_PBMsgInfo.strMsgName = "help";
                gs_PBMsgInfo.tpCreateMsg = typeof(help);
                CPBFieldInfo lvFieldInfo;
                lvFieldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(lvFieldInfo);
                lvFieldInfo = new CPBFieldInfo(2, "ch_detail", false, false, appear.GetPBMsgInfo(), typeof(appear), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(lvFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
#region Get/Set 方法列表
        public int id
        {
            get
            {
                // Reading id before it is set throws InvalidOperationException from the empty
                // nullable.
                return _id.Value;
            }
            set
            {
                _id = value;
            }
        }
        public appear ch_detail
        {
            get
            {
                // This returns null until a ch_detail is assigned.
                return _ch_detail;
            }
            set
            {
                _ch_detail = value;
            }
        }
#endregion
   }
}
