/*
 * Describes a gang member record for the PBBase message layer. On its first call, GetPBMsgInfo
 * builds a static CPBMessageInfo that records the type, message name, package and ten fields, and
 * later calls return that cached object. Each instance keeps one backing field per registered
 * field under the same name. Only id is exposed as a plain int whose getter unwraps nullable
 * storage. The other scalars are exposed as nullable, nick is a string, and heti_pet_ids is a
 * List<int>.
 */
namespace PackSlave
{
    using System;
    using System.Collections.Generic;
    using PBBase;
    
    public class GangMemberData : PBBase.IPBData
    {
        public GangMemberData() { }
        
        /// <summary>
        /// Shared by every instance and null until the first GetPBMsgInfo call fills it, so the
        /// description is built at most once per successful first call.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        /// <summary>
        /// Each field is added with AddFldInfo in ascending field-number order, and
        /// AddFldInfoFinished closes the list, so any new field entry belongs before that final
        /// call.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(GangMemberData);
                gs_PBMsgInfo.strMsgName = "GangMemberData";
                gs_PBMsgInfo.strPkgName = "PackSlave";
                PBBase.CPBFieldInfo _fld;
                // This is the only entry whose second flag is false, which matches id being the
                // one property exposed as a non-nullable int. The code 12 recurs with every
                // int-typed field here, including the list of ints.
                _fld = new PBBase.CPBFieldInfo(1, "id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                _fld = new PBBase.CPBFieldInfo(2, "player_id", false, true, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                // The field numbers jump from 2 to 4 and no entry uses 3. Keep each existing
                // number paired with its name when editing this list.
                _fld = new PBBase.CPBFieldInfo(4, "nick", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                // Gender, prof and slave_type are all byte fields and share the code 14, while
                // level as a ushort gets 15.
                _fld = new PBBase.CPBFieldInfo(5, "gender", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                _fld = new PBBase.CPBFieldInfo(6, "level", false, true, null, typeof(ushort), 15, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                _fld = new PBBase.CPBFieldInfo(7, "prof", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                _fld = new PBBase.CPBFieldInfo(8, "slave_type", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                _fld = new PBBase.CPBFieldInfo(9, "top_fight_capacity", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                _fld = new PBBase.CPBFieldInfo(10, "fight_pet_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                // The first flag is true only for this entry, the single List<int> field. Its
                // trailing code 12 is the same one the plain int fields carry.
                _fld = new PBBase.CPBFieldInfo(11, "heti_pet_ids", true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(_fld);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        
        #region _id properties
        
        /// <summary>
        /// Stays null until the setter runs, so reading id on a freshly constructed instance throws
        /// InvalidOperationException from Nullable.Value.
        /// </summary>
        private Nullable<int> _id;
        public int id
        {
            get
            {
                return _id.Value;
            }
            set
            {
                _id = value;
            }
        }
        #endregion

        #region _player_id properties
        
        private Nullable<uint> _player_id;
        /// <summary>
        /// Returned as nullable, so a caller can tell an unset value (null) from a real zero.
        /// </summary>
        public Nullable<uint> player_id
        {
            get
            {
                return _player_id;
            }
            set
            {
                _player_id = value;
            }
        }
        #endregion

        #region _nick properties
        
        /// <summary>
        /// Starts null, and a null here is indistinguishable from never having been set.
        /// </summary>
        private System.String _nick;
        public System.String nick
        {
            get
            {
                return _nick;
            }
            set
            {
                _nick = value;
            }
        }
        #endregion
        
        #region _gender properties
        
        private Nullable<byte> _gender;
        public Nullable<byte> gender
        {
            get
            {
                return _gender;
            }
            set
            {
                _gender = value;
            }
        }
        #endregion
        
        #region _level properties
        
        private Nullable<ushort> _level;
        public Nullable<ushort> level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }
        #endregion
        
        #region _prof properties
        
        private Nullable<byte> _prof;
        public Nullable<byte> prof
        {
            get
            {
                return _prof;
            }
            set
            {
                _prof = value;
            }
        }
        #endregion
        
        #region _slave_type properties
        
        private Nullable<byte> _slave_type;
        public Nullable<byte> slave_type
        {
            get
            {
                return _slave_type;
            }
            set
            {
                _slave_type = value;
            }
        }
        #endregion
        
        #region _top_fight_capacity properties
        
        private Nullable<int> _top_fight_capacity;
        public Nullable<int> top_fight_capacity
        {
            get
            {
                return _top_fight_capacity;
            }
            set
            {
                _top_fight_capacity = value;
            }
        }
        #endregion
        
        #region _fight_pet_id properties
        
        private Nullable<int> _fight_pet_id;
        public Nullable<int> fight_pet_id
        {
            get
            {
                return _fight_pet_id;
            }
            set
            {
                _fight_pet_id = value;
            }
        }
        #endregion
        
        #region _heti_pet_ids properties
        
        /// <summary>
        /// Starts null. The getter hands back the stored list reference itself, so adding to or
        /// removing from the returned list changes this object's contents.
        /// </summary>
        private List<int> _heti_pet_ids;
        public List<int> heti_pet_ids
        {
            get
            {
                return _heti_pet_ids;
            }
            set
            {
                _heti_pet_ids = value;
            }
        }
        #endregion
    }
}
