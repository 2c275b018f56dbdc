/*
 * Describes a skill entry of an arena message for the PBBase serializer and holds its two values.
 * GetPBMsgInfo builds the static description on its first call, registering tag 1 as int32 and tag
 * 2 as uint8, and returns the same cached object afterwards. Each instance stores its values in
 * nullable fields.
 */
using PBBase;

namespace PackArena
{
    public class ChSkillArena : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo msgInfo = null;
            CPBFieldInfo fldInfo = null;
            bool inited = (gs_PBMsgInfo != null);
            if (!inited)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = StringHelper.ASCIIBytesToString(new byte[]{0x43,0x68,0x53,0x6B,0x69,0x6C,0x6C,0x41,0x72,0x65,0x6E,0x61});
                gs_PBMsgInfo.strPkgName = StringHelper.ASCIIBytesToString(new byte[]{0x50,0x61,0x63,0x6B,0x41,0x72,0x65,0x6E,0x61});
                gs_PBMsgInfo.tpCreateMsg = typeof(ChSkillArena);
                fldInfo = new CPBFieldInfo(1, StringHelper.ASCIIBytesToString(new byte[]{0x73,0x6B,0x69,0x6C,0x6C,0x5F,0x69,0x64}), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Level is registered as byte with PBDT_UINT8, which limits it to 0 to 255.
                fldInfo = new CPBFieldInfo(2, StringHelper.ASCIIBytesToString(new byte[]{0x6C,0x65,0x76,0x65,0x6C}), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false); gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            msgInfo = gs_PBMsgInfo;
            return msgInfo;
        }

        public ChSkillArena() {
        }

        private int? _skill_id;
        public int skill_id
        {
            set { _skill_id = value; }
            // Reading skill_id or level before it is set casts a null nullable and throws
            // InvalidOperationException. After skill_id = 12, the getter returns 12.
            get { return (int)_skill_id; }
        }

        private byte? _level;
        public byte level
        {
            set { _level = value; }
            get { return (byte)_level; }
        }
    }
}
