/*
 * Describes the layout of a set of message classes for the PBBase serializer. Each class
 * implements PBBase.IPBData and has a static GetPBMsgInfo. On its first call, GetPBMsgInfo builds
 * one shared CPBMessageInfo that records the type, message name and package, adds one CPBFieldInfo
 * per property and then calls AddFldInfoFinished. Properties keep their values in private backing
 * members. Building the pets list reply's description calls OtherMatchPet.GetPBMsgInfo, so that
 * nested description is built first. Classes without fields are described by type, name and
 * package alone.
 */
using System;
using System.Collections.Generic;
namespace PackMatchEgg
{
    public class B2C_MATCH_EGG_PUT_PET : PBBase.IPBData
    {
        /// <summary>
        /// Cached description shared by all instances of this class; it stays null until
        /// GetPBMsgInfo first runs and is reused by every later call.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public B2C_MATCH_EGG_PUT_PET() {}

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Builds the description only when the cache is empty, so each call after the first
            // returns the same object and any change made to it is seen by every caller.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MATCH_EGG_PUT_PET);
                gs_PBMsgInfo.strMsgName = "B2C_MATCH_EGG_PUT_PET";
                gs_PBMsgInfo.strPkgName = "PackMatchEgg";
                // No AddFldInfo call comes before this, so the finished description lists no
                // fields and an instance of this class carries no data.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    public class C2B_MATCH_EGG_GET_OTHER_PETLIST : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public C2B_MATCH_EGG_GET_OTHER_PETLIST() {}

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_MATCH_EGG_GET_OTHER_PETLIST);
                gs_PBMsgInfo.strMsgName = "C2B_MATCH_EGG_GET_OTHER_PETLIST";
                gs_PBMsgInfo.strPkgName = "PackMatchEgg";
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    public class B2C_MATCH_EGG_GET_OTHER_PETLIST : PBBase.IPBData
    {
        public B2C_MATCH_EGG_GET_OTHER_PETLIST()
          {
            }
        /// <summary>
        /// Stays null until assigned; nothing in this class creates the list, so code reading pets
        /// must allow for null.
        /// </summary>
        private List<OtherMatchPet> _pets;
        public List<OtherMatchPet> pets
        {
            get { return this._pets; }
            set { this._pets = value; }
        }

        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MATCH_EGG_GET_OTHER_PETLIST);
                gs_PBMsgInfo.strMsgName = "B2C_MATCH_EGG_GET_OTHER_PETLIST";
                gs_PBMsgInfo.strPkgName = "PackMatchEgg";
                // Field number 1, named pets. Unlike the integer entries in the other classes, it
                // passes true for both flags, OtherMatchPet's own description and a List type.
                // Calling OtherMatchPet.GetPBMsgInfo here builds that nested description first if
                // it does not exist yet.
                var fldInfo = new PBBase.CPBFieldInfo(1, "pets", true, true, OtherMatchPet.GetPBMsgInfo(), typeof(List<OtherMatchPet>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                // Kept as the last step after every field is added, the same order every class
                // here uses.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    public class C2B_MATCH_EGG_MATCH : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public C2B_MATCH_EGG_MATCH() {}

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_MATCH_EGG_MATCH);
                gs_PBMsgInfo.strMsgName = "C2B_MATCH_EGG_MATCH";
                gs_PBMsgInfo.strPkgName = "PackMatchEgg";
                // Field numbers 1 to 5 follow the order of the properties below. Each entry is a
                // plain Int32 with no nested description.
                var fldInfo = new PBBase.CPBFieldInfo(1, "target_cid", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(2, "target_rolepet_id", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(3, "self_pet_id", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(4, "room_id", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(5, "chosed_equipid", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        /// <summary>
        /// A nullable backing member lets an unset field be told apart from a zero, because it
        /// starts as null rather than 0.
        /// </summary>
        private int? _target_cid;
        public int target_cid
        {
            // Reading before any assignment throws InvalidOperationException from Nullable.Value
            // instead of returning 0. For example, a new C2B_MATCH_EGG_MATCH with only room_id set
            // throws when target_cid is read.
            get { return this._target_cid.Value; }
            set { this._target_cid = value; }
        }
        private int? _target_rolepet_id;
        public int target_rolepet_id
        {
            get { return this._target_rolepet_id.Value; }
            set { this._target_rolepet_id = value; }
        }
        private int? _self_pet_id;
        public int self_pet_id
        {
            get { return this._self_pet_id.Value; }
            set { this._self_pet_id = value; }
        }
        private int? _room_id;
        public int room_id
        {
            get { return this._room_id.Value; }
            set { this._room_id = value; }
        }
        private int? _chosed_equipid;
        public int chosed_equipid
        {
            get { return this._chosed_equipid.Value; }
            set { this._chosed_equipid = value; }
        }
    }
    public class B2C_MATCH_EGG_MATCH : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public B2C_MATCH_EGG_MATCH() {}

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MATCH_EGG_MATCH);
                gs_PBMsgInfo.strMsgName = "B2C_MATCH_EGG_MATCH";
                gs_PBMsgInfo.strPkgName = "PackMatchEgg";
                // Like B2C_MATCH_EGG_PUT_PET, this message is finished with no fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    public class C2B_MATCH_EGG_QUICK : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public C2B_MATCH_EGG_QUICK() {}

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_MATCH_EGG_QUICK);
                gs_PBMsgInfo.strMsgName = "C2B_MATCH_EGG_QUICK";
                gs_PBMsgInfo.strPkgName = "PackMatchEgg";
                // equip_id is number 1 and room_id is number 2 here, while room_id is number 4 in
                // C2B_MATCH_EGG_MATCH. Numbers therefore belong to each message and cannot be
                // copied between classes.
                var fldInfo = new PBBase.CPBFieldInfo(1, "equip_id", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(2, "room_id", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        /// <summary>
        /// Both properties must be assigned before they are read, since each getter goes through
        /// Value on a member that starts as null.
        /// </summary>
        private int? _equip_id;
        public int equip_id
        {
            get { return this._equip_id.Value; }
            set { this._equip_id = value; }
        }
        private int? _room_id;
        public int room_id
        {
            get { return this._room_id.Value; }
            set { this._room_id = value; }
        }
    }
    public class B2C_MATCH_EGG_QUICK : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public B2C_MATCH_EGG_QUICK() {}

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MATCH_EGG_QUICK);
                gs_PBMsgInfo.strMsgName = "B2C_MATCH_EGG_QUICK";
                gs_PBMsgInfo.strPkgName = "PackMatchEgg";
                // Another field-less description; the cached object returned below is the same for
                // every call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    public class C2B_MATCH_EGG_GET_RESULT : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public C2B_MATCH_EGG_GET_RESULT() {}

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_MATCH_EGG_GET_RESULT);
                gs_PBMsgInfo.strMsgName = "C2B_MATCH_EGG_GET_RESULT";
                gs_PBMsgInfo.strPkgName = "PackMatchEgg";
                // The only field is room_id at number 1, so an instance describes nothing beyond
                // that one integer.
                var fldInfo = new PBBase.CPBFieldInfo(1, "room_id", false, false, null, typeof(System.Int32), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        private int? _room_id;
        public int room_id
        {
            // Throws if room_id was never set, as with the other nullable-backed properties in
            // this namespace.
            get { return this._room_id.Value; }
            set { this._room_id = value; }
        }
    }
}
