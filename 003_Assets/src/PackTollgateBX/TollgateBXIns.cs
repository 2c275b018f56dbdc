/*
 * Describes a message with three int fields and one string field. It is registered under a
 * different package-name lookup than the PackTollgate messages. GetPBMsgInfo builds the schema on
 * its first call and keeps it in a static, and every later call returns that same instance. It has
 * no nested messages, so no other schema is built along with it.
 */
namespace PackTollgateBX
{
	public class TollgateBXIns : PBBase.IPBData
	{
		// 获取PB消息
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181956);
				gs_PBMsgInfo.tpCreateMsg = typeof(TollgateBXIns);
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181924);	
				{
					PBBase.CPBFieldInfo pBFldInfo = new PBBase.CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122),false,false,null,typeof(int),(short)12,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
					
					pBFldInfo = new PBBase.CPBFieldInfo(2,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110184),false,false,null,typeof(int),(short)12,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
					
					pBFldInfo = new PBBase.CPBFieldInfo(3,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19548),false,false,null,typeof(int),(short)12,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
					
					// Field 4 is the only string field and uses type code 20; fields 1 to 3 are
					// ints with code 12.
					pBFldInfo = new PBBase.CPBFieldInfo(4,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181986),false,false,null,typeof(string),(short)20,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
				}
				gs_PBMsgInfo.AddFldInfoFinished();	
			}		
			return gs_PBMsgInfo;
		}
		
		
		/// <summary>
		/// The int properties use nullable backing fields. Reading id, chapter_id or hp before it
		/// is set throws InvalidOperationException, while discover_nick reads back as null.
		/// </summary>
		private int? _id = null;
		public int id
		{
			get { return (int)this._id; }
			set { _id = value; }
		}
		
		private int? _chapter_id = null;
		public int chapter_id
		{
			get { return (int)this._chapter_id; }
			set { _chapter_id = value; }
		}
		
		private int? _hp = null;
		public int hp
		{
			get { return (int)this._hp; }
			set { _hp = value; }
		}
		
		private string _discover_nick = null;
		public string discover_nick
		{
			get { return this._discover_nick; }
			set { _discover_nick = value; }
		}
	}
}
