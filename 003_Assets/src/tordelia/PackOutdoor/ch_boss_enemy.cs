/*
 * Describes a message that pairs a nick string (field 1) with a 64-bit harm value (field 2). Its
 * field table is built on the first GetPBMsgInfo call and cached statically.
 */
using PBBase;
using PackOutdoor;

namespace PackOutdoor
{
    public class ch_boss_enemy : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

		#region Fields
		
		private string _nick;
        private long? _harm;
		#endregion
		
		#region Constructor
		
		public ch_boss_enemy()
		{
		}
		
		#endregion
		
        
		#region Methods
		
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackOutdoor";
				gs_PBMsgInfo.strMsgName = "ch_boss_enemy";
				gs_PBMsgInfo.tpCreateMsg = typeof(ch_boss_enemy);		
				CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo(2, "harm", false, false, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	
		
		
		#endregion
		
		
		#region Property

        /// <summary>
        /// Because string is a reference type, nick is simply null when unset.
        /// </summary>
        public string nick
		{
			get
			{
                return this._nick;
			}
			set
			{
                this._nick = value;
			}
		}

        /// <summary>
        /// Unlike nick, harm throws InvalidOperationException if read before a value is set,
        /// because its long? backing field holds no value.
        /// </summary>
        public long harm
		{
			get
			{
				return this._harm.Value;
			}
			set
			{
                this._harm = value;
			}
		}


		#endregion
    }
}
