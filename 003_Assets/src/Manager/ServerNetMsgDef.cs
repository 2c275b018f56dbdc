/*
 * Declares the arena messages for the PBBase serializer: a ranking entry, an empty luck-ranks
 * request, a reply that carries two lists of entries, and a cid-based rank request with its reply.
 * Each class keeps one static descriptor. Its constructor or its static GetPBMsgInfo fills that
 * descriptor on first call with numbered, named, typed fields and then seals it with
 * AddFldInfoFinished. The list reply embeds the entry descriptor through
 * ArenaLuckRank.GetPBMsgInfo, so building the reply's table also builds the entry table if it does
 * not exist yet. Values live in nullable or reference backing fields that start null.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using PBBase;

namespace PackArena
{
    public class ArenaLuckRank : PBBase.IPBData
    {
        /// <summary>
        /// Belongs to the class, not to an instance. The first constructor call or GetPBMsgInfo
        /// call creates it, and every later call finds it non-null and skips the setup.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public ArenaLuckRank ()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                CPBFieldInfo mFldInfo = null;

                // Fields 1 to 3 pass false as the second flag and are exposed as plain Int32
                // properties. Fields 4 and 5 pass true and are exposed as Nullable<Int32> and
                // String. As a result, reading cid or nick while unset returns null, whereas
                // reading rank, jie_id or reward_gold while unset throws.
                mFldInfo = new CPBFieldInfo (1, "rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (2, "jie_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (3, "reward_gold", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (4, "cid", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (5, "nick", false, true, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);

                // The constructor sets the type and names after the fields, the reverse of
                // GetPBMsgInfo. In both paths AddFldInfoFinished is the last call on the table.
                gs_PBMsgInfo.tpCreateMsg = typeof(ArenaLuckRank);
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "ArenaLuckRank";
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
        }

        /// <summary>
        /// Builds the same five-field table as the constructor when none exists yet, so the
        /// descriptor can be obtained without an instance, as M2C_ARENA_LUCK_RANKS_GET does when
        /// nesting it.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "ArenaLuckRank";
                gs_PBMsgInfo.tpCreateMsg = typeof(ArenaLuckRank);

                CPBFieldInfo mFldInfo = null;
                mFldInfo = new CPBFieldInfo (1, "rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (2, "jie_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (3, "reward_gold", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (4, "cid", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (5, "nick", false, true, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }

        public Int32   rank
        {
            // Throws InvalidOperationException if rank was never assigned, because the backing
            // nullable is still null. jie_id and reward_gold behave the same way.
            get { return _rank.Value; }
            set { _rank = value; }
        }
        private System.Nullable<Int32>   _rank = null;
        public Int32   jie_id
        {
            get { return _jie_id.Value; }
            set { _jie_id = value; }
        }
        private System.Nullable<Int32>   _jie_id = null;
        public Int32   reward_gold
        {
            get { return _reward_gold.Value; }
            set { _reward_gold = value; }
        }
        private System.Nullable<Int32>   _reward_gold = null;
        public System.Nullable<Int32>   cid
        {
            // Returns the nullable as it is, so null means cid was never set.
            get { return _cid; }
            set { _cid = value; }
        }
        private System.Nullable<Int32>   _cid = null;
        /// <summary>
        /// A plain reference that is null until set, declared with typeof(String) and PBDT_STRING.
        /// </summary>
        public String   nick
        {
            get { return _nick; }
            set { _nick = value; }
        }
        private String   _nick = null;
    }
    /// <summary>
    /// Request with no fields. Its descriptor holds only the type, package name and message name
    /// before it is sealed.
    /// </summary>
    public class C2M_ARENA_LUCK_RANKS_GET : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public C2M_ARENA_LUCK_RANKS_GET ()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                CPBFieldInfo mFldInfo = null;

                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ARENA_LUCK_RANKS_GET);
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "C2M_ARENA_LUCK_RANKS_GET";
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
        }

        /// <summary>
        /// Returns the field-less table, creating it if neither this method nor the constructor has
        /// run yet.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "C2M_ARENA_LUCK_RANKS_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ARENA_LUCK_RANKS_GET);
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
    }
    public class M2C_ARENA_LUCK_RANKS_GET : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public M2C_ARENA_LUCK_RANKS_GET ()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                CPBFieldInfo mFldInfo = null;

                // Both list fields pass true for the first two flags, use PBDT_MESSAGE with
                // ArenaLuckRank's descriptor as the nested message info, and take numbers 1 and 2.
                // Both receive the same descriptor object, since ArenaLuckRank.GetPBMsgInfo
                // returns its single static instance.
                mFldInfo = new CPBFieldInfo (1, "front_luck_ranks", true, true, ArenaLuckRank.GetPBMsgInfo(), typeof(List<ArenaLuckRank>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (2, "now_luck_ranks", true, true, ArenaLuckRank.GetPBMsgInfo(), typeof(List<ArenaLuckRank>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);

                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ARENA_LUCK_RANKS_GET);
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "M2C_ARENA_LUCK_RANKS_GET";
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
        }

        /// <summary>
        /// Adds the same two list fields as the constructor. If ArenaLuckRank.GetPBMsgInfo has to
        /// build the entry descriptor here, it seals that descriptor before returning it, so the
        /// entry table is finished before it is attached.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "M2C_ARENA_LUCK_RANKS_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ARENA_LUCK_RANKS_GET);

                CPBFieldInfo mFldInfo = null;
                mFldInfo = new CPBFieldInfo (1, "front_luck_ranks", true, true, ArenaLuckRank.GetPBMsgInfo(), typeof(List<ArenaLuckRank>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (2, "now_luck_ranks", true, true, ArenaLuckRank.GetPBMsgInfo(), typeof(List<ArenaLuckRank>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }

        public List<ArenaLuckRank>   front_luck_ranks
        {
            // Both lists start as null, not empty, so a reply whose lists were never set needs a
            // null check before it is iterated.
            get { return _front_luck_ranks; }
            set { _front_luck_ranks = value; }
        }
        private List<ArenaLuckRank>   _front_luck_ranks = null;
        public List<ArenaLuckRank>   now_luck_ranks
        {
            get { return _now_luck_ranks; }
            set { _now_luck_ranks = value; }
        }
        private List<ArenaLuckRank>   _now_luck_ranks = null;
    }
    /// <summary>
    /// Request carrying a single Int32 field, cid, numbered 1 and declared with the second flag
    /// false.
    /// </summary>
    public class C2B_ARENA_GET_RANK : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public C2B_ARENA_GET_RANK ()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                CPBFieldInfo mFldInfo = null;

                mFldInfo = new CPBFieldInfo (1, "cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);

                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_ARENA_GET_RANK);
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "C2B_ARENA_GET_RANK";
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
        }

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "C2B_ARENA_GET_RANK";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_ARENA_GET_RANK);

                CPBFieldInfo mFldInfo = null;
                mFldInfo = new CPBFieldInfo (1, "cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The getter takes .Value of the backing nullable, so reading cid on a new request before
        /// assigning it throws InvalidOperationException.
        /// </summary>
        public Int32   cid
        {
            get { return _cid.Value; }
            set { _cid = value; }
        }
        private System.Nullable<Int32>   _cid = null;
    }
    public class M2C_ARENA_GET_RANK : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// The descriptor lists cid as field 1 and rank as field 2. Both are plain Int32 with the
        /// second flag false, matching the properties below, which throw when read while unset.
        /// </summary>
        public M2C_ARENA_GET_RANK ()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                CPBFieldInfo mFldInfo = null;

                mFldInfo = new CPBFieldInfo (1, "cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (2, "rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);

                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ARENA_GET_RANK);
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "M2C_ARENA_GET_RANK";
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
        }

        /// <summary>
        /// Creates the same two-field table as the constructor if it is still null; otherwise it
        /// returns the existing table, whichever path built it.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "M2C_ARENA_GET_RANK";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ARENA_GET_RANK);

                CPBFieldInfo mFldInfo = null;
                mFldInfo = new CPBFieldInfo (1, "cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);
                mFldInfo = new CPBFieldInfo (2, "rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo (mFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }

        public Int32   cid
        {
            get { return _cid.Value; }
            set { _cid = value; }
        }
        private System.Nullable<Int32>   _cid = null;
        public Int32   rank
        {
            get { return _rank.Value; }
            set { _rank = value; }
        }
        private System.Nullable<Int32>   _rank = null;
    }
}
