/*
 * Holds the life counts of two camps for one message, and builds one shared descriptor that maps
 * field numbers 1 and 2 to them as unsigned 32-bit values. The descriptor is created on the first
 * GetPBMsgInfo call, and later calls return that same instance.
 */
using System.Runtime.InteropServices;
using PBBase;

namespace PackGangBattleChusai
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class PKM2C_GANG_CHUSAI_FIGHT_UPDATE : IPBData
    {
        /// <summary>
        /// The nullable backing fields tell an unset count apart from zero. Reading camp_1_lifes or
        /// camp_2_lifes before it is set throws InvalidOperationException from Nullable.Value.
        /// </summary>
        private uint? _camp_1_lifes;
        private uint? _camp_2_lifes;

        public PKM2C_GANG_CHUSAI_FIGHT_UPDATE()
        {
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangBattleChusai";

                gs_PBMsgInfo.strMsgName = "PKM2C_GANG_CHUSAI_FIGHT_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_GANG_CHUSAI_FIGHT_UPDATE);

                {
                    CPBFieldInfo field = new CPBFieldInfo(1, "camp_1_lifes", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(field);
                }

                {
                    CPBFieldInfo field = new CPBFieldInfo(2, "camp_2_lifes", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(field);
                }

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public uint camp_1_lifes
        {
            get { return _camp_1_lifes.Value; }
            set { _camp_1_lifes = value; }
        }
        public uint camp_2_lifes
        {
            get { return _camp_2_lifes.Value; }
            set { _camp_2_lifes = value; }
        }
    }
}
