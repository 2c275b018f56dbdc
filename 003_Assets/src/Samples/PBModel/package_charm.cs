/*
 * Describes a single message, CharmRecord, in the "PackCharm" package: seven numbered fields and a
 * GetPBMsgInfo that builds its CPBMessageInfo on the first call and returns the cached object
 * afterwards. Field 1, type, is a byte exposed through a non-nullable property. The other six
 * fields are nullable ints or strings that stay null until assigned.
 */
using System;
using PBBase;

namespace PackCharm {
    public class CharmRecord : IPBData
    {
        public CharmRecord() { }

        private static CPBMessageInfo gs_PBMsgInfo = null;
        /// <summary>
        /// Fields 1 through 7 are added in number order before the single AddFldInfoFinished call.
        /// Each entry's name and CLR type must match its property below.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackCharm";
                gs_PBMsgInfo.strMsgName = "CharmRecord";
                gs_PBMsgInfo.tpCreateMsg = typeof(CharmRecord);
                CPBFieldInfo FldInfo = null;
                // type pairs System.Byte with PBDT_UINT8, which limits its values to 0 through
                // 255. It is also the only field here passed false as the fourth argument.
                FldInfo = new CPBFieldInfo(1, "type", false, false, null,
                            typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(2, "nick", false, true, null,
                            typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(3, "num", false, true, null,
                            typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(4, "change", false, true, null,
                            typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(5, "time", false, true, null,
                            typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(6, "voicekey", false, true, null,
                            typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                FldInfo = new CPBFieldInfo(7, "itemid", false, true, null,
                            typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(FldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return (gs_PBMsgInfo);
        }

        private byte? _type;
        public byte type
        {
            // Reading type before it has been set throws InvalidOperationException from .Value.
            get { return _type.Value; }
            set { _type = value; }
        }
        private string _nick;
        public string nick
        {
            get { return _nick; }
            set { _nick = value; }
        }
        private int? _num;
        /// <summary>
        /// num, change, time and itemid are all nullable ints declared as PBDT_INT32, so null here
        /// means the value was never assigned, and 0 is a real value.
        /// </summary>
        public int? num
        {
            get { return _num; }
            set { _num = value; }
        }
        private int? _change;
        public int? change
        {
            get { return _change; }
            set { _change = value; }
        }
        private int? _time;
        public int? time
        {
            get { return _time; }
            set { _time = value; }
        }
        private string _voicekey;
        public string voicekey
        {
            get { return _voicekey; }
            set { _voicekey = value; }
        }
        private int? _itemid;
        public int? itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
    }
}
