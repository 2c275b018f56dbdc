/*
 * Defines the advertising message classes under package key 18220. B2C_ADVERTISING_INFO carries an
 * ad id, a list of PackChristmas.DayAwardInfo entries and four int values, and its descriptor
 * registers six fields. C2B_ADVERTISING_AWARD and B2C_ADVERTISING_AWARD carry no data, and their
 * descriptors hold only a package name, a message name and a type. Each class builds its
 * CPBMessageInfo on the first GetPBMsgInfo call and returns the cached instance after that.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PBBase;
namespace PackAdvertising
{
    public class B2C_ADVERTISING_INFO : PBBase.IPBData
    {	
        private static CPBMessageInfo gs_PBMsgInfo;

        public B2C_ADVERTISING_INFO()
        {
        }

        /// <summary>
        /// This is a plain reference with no default, so ad_id reads back as null until it is set,
        /// unlike the int properties below.
        /// </summary>
        private string _ad_id;
        public string ad_id
        {
            set { this._ad_id = value; }
            get { return this._ad_id; }
        }
        /// <summary>
        /// The getter returns the stored reference as it is, which is null until a list is
        /// assigned; no empty list is created.
        /// </summary>
        private List<PackChristmas.DayAwardInfo> _equips;
        public  List<PackChristmas.DayAwardInfo>  equips
        {
            set { _equips = value;}
            get {return  _equips;}
        }
		/// <summary>
		/// Each of the four int properties is backed by a Nullable, so reading any of them before
		/// it is set throws InvalidOperationException.
		/// </summary>
		private Nullable<int> _act_begin_time;
		public int act_begin_time
        {
            set { 
                _act_begin_time = value;
            }
            get { return _act_begin_time.Value;}
        }
		private Nullable<int> _act_end_time;
		public int act_end_time
        {
            set { 
                _act_end_time = value;
            }
            get { return _act_end_time.Value;}
        }
		private Nullable<int> _character_level_min;
		public int character_level_min
        {
            set { 
                _character_level_min = value;
            }
            get { return _character_level_min.Value;}
        }
		private Nullable<int> _character_level_max;
		public int character_level_max
        {
            set { 
                _character_level_max = value;
            }
            get { return _character_level_max.Value;}
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18220);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18254);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ADVERTISING_INFO);
                // Fields are numbered 1 to 6 in the order the properties are declared, and each
                // CPBFieldInfo type matches a property: string, then the list, then four ints.
                CPBFieldInfo gComFdInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18298), false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(gComFdInfo);
                // The list field has both leading flags set to true, where the scalar fields have
                // false. It also passes DayAwardInfo's own descriptor, so the first call here also
                // triggers that descriptor's lazy build if it has not run yet, and it is tagged
                // PBDT_MESSAGE with the List type.
                gComFdInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16720), true, true, PackChristmas.DayAwardInfo.GetPBMsgInfo(), typeof(List<PackChristmas.DayAwardInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(gComFdInfo);
                // Fields 3 to 6 all use the same int, PBDT_INT32 and all-false shape; they differ
                // only by number and name key.
                gComFdInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18312), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(gComFdInfo);
                gComFdInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18344), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(gComFdInfo);
                gComFdInfo = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17778), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(gComFdInfo);
                gComFdInfo = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17820), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(gComFdInfo);
                // Called once, after all six fields have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    /// <summary>
    /// A message with no fields: its descriptor has only package, name and type before
    /// AddFldInfoFinished is called.
    /// </summary>
    public class C2B_ADVERTISING_AWARD : PBBase.IPBData
    {	
        private static CPBMessageInfo gs_PBMsgInfo;

        public C2B_ADVERTISING_AWARD()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18220);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18372);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_ADVERTISING_AWARD);
                // AddFldInfoFinished is still called even though no field was added, matching the
                // order used by the classes that do have fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    /// <summary>
    /// Has the same empty layout as C2B_ADVERTISING_AWARD under the same package key; only the
    /// message name key and the created type differ.
    /// </summary>
    public class B2C_ADVERTISING_AWARD : PBBase.IPBData
    {	
        private static CPBMessageInfo gs_PBMsgInfo;

        public B2C_ADVERTISING_AWARD()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18220);
                // The message name key 18418 is the only descriptor value that separates this
                // class from the request above.
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18418);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ADVERTISING_AWARD);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
