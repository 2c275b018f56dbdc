/*
 * Defines three message types in the PackTianmo package. The first carries a winning team id and
 * two byte layer values, the second carries a single door_type byte, and the third carries team,
 * layer, status, expiry and boss-room figures. All three share one pattern: public properties wrap
 * nullable fields, so reading an unset value throws, and a static GetPBMsgInfo builds a
 * CPBMessageInfo of field numbers, names and wire types on first use. Each class caches its own
 * descriptor in its own static field, so the three never share state.
 */
using System;
using PBBase;

namespace PackTianmo
{
    public class PKM2C_TIANMO_PASS_GATE : IPBData
    {
        /// <summary>
        /// This cache belongs to this class alone, and the other classes in the namespace keep
        /// their own.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo = null;

        public int win_team_id
        {
            get { return _win_team_id.Value; }
            set { _win_team_id = value; }
        }

        public byte lay
        {
            // The property is a byte, so it only takes values from 0 to 255. Reading it before it
            // is set throws InvalidOperationException, as it does for every property in this file.
            get { return _lay.Value; }
            set { _lay = value; }
        }

        public byte go_lay_num
        {
            get { return _go_lay_num.Value; }
            set { _go_lay_num = value; }
        }

        public PKM2C_TIANMO_PASS_GATE()
        {
        }

        /// <summary>
        /// The first call builds the descriptor and stores it, and every later call returns the
        /// same object unchanged.
        /// </summary>
        static public CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackTianmo";
                gs_PBMsgInfo.strMsgName = "PKM2C_TIANMO_PASS_GATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_TIANMO_PASS_GATE);

                CPBFieldInfo pBFieldInfo;

                pBFieldInfo = new CPBFieldInfo(1, "win_team_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                // Byte properties pair typeof(System.Byte) with PBDT_UINT8, which matches their
                // unsigned range of 0 to 255.
                pBFieldInfo = new CPBFieldInfo(2, "lay", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                pBFieldInfo = new CPBFieldInfo(3, "go_lay_num", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        System.Nullable<System.Int32> _win_team_id = null;
        System.Nullable<System.Byte> _lay = null;
        System.Nullable<System.Byte> _go_lay_num = null;
    }

    public class C2PKB_TIANMO_ENTRY : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo = null;

        public byte door_type
        {
            get { return _door_type.Value; }
            set { _door_type = value; }
        }

        public C2PKB_TIANMO_ENTRY()
        {
        }

        /// <summary>
        /// Builds a descriptor with only one entry, door_type as field 1, and caches it in the same
        /// way as the other classes.
        /// </summary>
        static public CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackTianmo";
                gs_PBMsgInfo.strMsgName = "C2PKB_TIANMO_ENTRY";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_TIANMO_ENTRY);

                CPBFieldInfo pBFieldInfo;

                pBFieldInfo = new CPBFieldInfo(1, "door_type", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Stays null until door_type is assigned, so a freshly constructed message has no door
        /// value.
        /// </summary>
        System.Nullable<System.Byte> _door_type = null;
    }

    public class PKM2C_TIANMO_INFO_GET : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo = null;

        public int team_id
        {
            get { return _team_id.Value; }
            set { _team_id = value; }
        }

        public byte cur_lay
        {
            get { return _cur_lay.Value; }
            set { _cur_lay = value; }
        }

        public byte status
        {
            get { return _status.Value; }
            set { _status = value; }
        }

        public int status_expire
        {
            get { return _status_expire.Value; }
            set { _status_expire = value; }
        }

        public byte boss_room_team_num
        {
            get { return _boss_room_team_num.Value; }
            set { _boss_room_team_num = value; }
        }

        public byte boss_room_status
        {
            get { return _boss_room_status.Value; }
            set { _boss_room_status = value; }
        }

        public byte boss_room_rank
        {
            get { return _boss_room_rank.Value; }
            set { _boss_room_rank = value; }
        }

        /// <summary>
        /// Because this is a long, it can hold values beyond the int range, such as 3000000000. It
        /// is described with typeof(System.Int64) and PBDT_INT64 to match.
        /// </summary>
        public long boss_room_harm
        {
            get { return _boss_room_harm.Value; }
            set { _boss_room_harm = value; }
        }

        public PKM2C_TIANMO_INFO_GET()
        {
        }

        /// <summary>
        /// Registers eight fields, whose numbers are not contiguous. Any change to a number or type
        /// here must stay consistent with the property and its backing field below.
        /// </summary>
        static public CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackTianmo";
                gs_PBMsgInfo.strMsgName = "PKM2C_TIANMO_INFO_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_TIANMO_INFO_GET);

                CPBFieldInfo pBFieldInfo;

                pBFieldInfo = new CPBFieldInfo(1, "team_id", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                pBFieldInfo = new CPBFieldInfo(2, "cur_lay", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                // Field numbers jump from 2 to 4 here, so a field's number is not its position in
                // this list. status is the third field added but carries number 4, and the fields
                // after it carry 5 to 9.
                pBFieldInfo = new CPBFieldInfo(4, "status", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                pBFieldInfo = new CPBFieldInfo(5, "status_expire", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                pBFieldInfo = new CPBFieldInfo(6, "boss_room_team_num", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                pBFieldInfo = new CPBFieldInfo(7, "boss_room_status", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                pBFieldInfo = new CPBFieldInfo(8, "boss_room_rank", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                // This is the only 64-bit field in the file. It is the last field added before
                // AddFldInfoFinished closes the list.
                pBFieldInfo = new CPBFieldInfo(9, "boss_room_harm", false, false, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false); gs_PBMsgInfo.AddFldInfo(pBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Each backing field starts as null. The nullable type matches the CLR type registered for
        /// it above: Int32, Byte or Int64.
        /// </summary>
        System.Nullable<System.Int32> _team_id = null;
        System.Nullable<System.Byte> _cur_lay = null;
        System.Nullable<System.Byte> _status = null;
        System.Nullable<System.Int32> _status_expire = null;
        System.Nullable<System.Byte> _boss_room_team_num = null;
        System.Nullable<System.Byte> _boss_room_status = null;
        System.Nullable<System.Byte> _boss_room_rank = null;
        System.Nullable<System.Int64> _boss_room_harm = null;
    }
}
