/*
 * Reports that whole-body strengthening reached a level, carrying a type, the old level and the
 * new level. Each getter unwraps its nullable field with .Value, so reading a value the message
 * did not set throws InvalidOperationException. GetPBMsgInfo registers the three int fields as
 * numbers 1 to 3 once, reusing one local for each field info, and caches the result.
 */
using System.Collections.Generic;
using PBBase;

namespace PackChItemBar
{    
	/// <summary>
	/// 强化全身达到某等级的通知 (type 类型, old_value 原等级, new_value 新等级)
	/// </summary>
	public class M2C_CHITEM_BAR_FULL_REACH_NOTICE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
         
		/// <summary>
		/// A freshly constructed notice has all three values unset, so each one must be assigned
		/// before any getter is read.
		/// </summary>
		public int type 
        {
            get { return _type.Value; }
            set	{ _type = value; }
        }
        private int? _type;

		public int old_value 
        {
            get { return _old_value.Value; }
            set	{ _old_value = value; }
        }
        private int? _old_value;

		public int new_value 
        {
            get { return _new_value.Value; }
            set	{ _new_value = value; }
        }
        private int? _new_value;

		public M2C_CHITEM_BAR_FULL_REACH_NOTICE(){}
        
		public static CPBMessageInfo GetPBMsgInfo() 
        {
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo();

				gs_PBMsgInfo.strPkgName 				= "PackChItemBar";    
				gs_PBMsgInfo.strMsgName 				= "M2C_CHITEM_BAR_FULL_REACH_NOTICE";
				gs_PBMsgInfo.tpCreateMsg 				= typeof(M2C_CHITEM_BAR_FULL_REACH_NOTICE);
				CPBFieldInfo gsls_PBFldInfo;
				
				gsls_PBFldInfo = new CPBFieldInfo(
					1, "type",   
					false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				gsls_PBFldInfo = new CPBFieldInfo(
					2, "old_value",   
					false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				gsls_PBFldInfo = new CPBFieldInfo(
					3, "new_value",   
					false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false, false
					);
				gs_PBMsgInfo.AddFldInfo(gsls_PBFldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
    }    
}
