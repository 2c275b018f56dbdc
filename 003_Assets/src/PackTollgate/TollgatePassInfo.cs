/*
 * Describes a message with five optional scalar fields, four ints and one string. GetPBMsgInfo
 * builds the schema on its first call and keeps it in a static. TollgatePassInfoEx embeds this
 * message as its field 1, so this schema is also built when that class builds its own. Each int
 * has a nullable backing field, so a value that was never set stays distinct from zero.
 */
namespace PackTollgate
{
	public class TollgatePassInfo : PBBase.IPBData
	{
		// 获取PB消息
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181474);
				gs_PBMsgInfo.tpCreateMsg = typeof(TollgatePassInfo);
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(179312);	
				{
					// Scalar fields pass false for the two flags that the list fields in this
					// package set to true. They also pass null for the nested schema.
					PBBase.CPBFieldInfo pBFldInfo = new PBBase.CPBFieldInfo(1,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18052),false,false,null,typeof(int),(short)12,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
					
					pBFldInfo = new PBBase.CPBFieldInfo(2,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181510),false,false,null,typeof(int),(short)12,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
					
					// Type code 20 marks the one string field; the int fields use 12.
					pBFldInfo = new PBBase.CPBFieldInfo(3,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181544),false,false,null,typeof(string),(short)20,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
					
					pBFldInfo = new PBBase.CPBFieldInfo(4,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181580),false,false,null,typeof(int),(short)12,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
					
					pBFldInfo = new PBBase.CPBFieldInfo(5,JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(181606),false,false,null,typeof(int),(short)12,false,false);
					gs_PBMsgInfo.AddFldInfo(pBFldInfo);
				}
				// This is called once, after every field has been added and before the cached
				// schema is returned.
				gs_PBMsgInfo.AddFldInfoFinished();	
			}		
			return gs_PBMsgInfo;
		}
		
		
		
		/// <summary>
		/// Reading scene_id before a value is set casts a null int? to int and throws
		/// InvalidOperationException. The same holds for every int property in this class.
		/// </summary>
		private int? _scene_id = null;
		public int scene_id
		{
			get { return (int)this._scene_id; }
			set { _scene_id = value; }
		}
		
		private int? _pass_min_fc_cid = null;
		public int pass_min_fc_cid
		{
			get { return (int)this._pass_min_fc_cid; }
			set { _pass_min_fc_cid = value; }
		}
		
		/// <summary>
		/// The string needs no cast, so an unset nick reads back as null instead of throwing.
		/// </summary>
		private string _pass_min_fc_nick = null;
		public string pass_min_fc_nick
		{
			get { return this._pass_min_fc_nick; }
			set { _pass_min_fc_nick = value; }
		}
		
		private int? _pass_min_fc = null;
		public int pass_min_fc
		{
			get { return (int)this._pass_min_fc; }
			set { _pass_min_fc = value; }
		}
		
		private int? _pass_min_fc_level = null;
		public int pass_min_fc_level
		{
			get { return (int)this._pass_min_fc_level; }
			set { _pass_min_fc_level = value; }
		}
	}
}
