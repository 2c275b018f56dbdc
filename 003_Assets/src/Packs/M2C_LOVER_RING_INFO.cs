/*
 * Describes a reply with three fields, cur_level, cur_exp and had_tupo, numbered 1 to 3. On the
 * first call GetPBMsgInfo adds the fields in number order, then calls AddFldInfoFinished, and it
 * returns the cached static instance after that. Each property reads and writes a nullable backing
 * field.
 */
using System;
using PBBase;


namespace PackLoverRing
{
	/// <summary>
	/// LoverRingPanel请求lover戒指信息反馈
	/// </summary>
	public class M2C_LOVER_RING_INFO : IPBData
	{
		//pb 描述
		private static CPBMessageInfo gs_PBMsgInfo;
	
		//data前端定义
		private int? _cur_level;
		private int? _cur_exp;
		private bool? _had_tupo;

		//constructor
		public M2C_LOVER_RING_INFO()
		{
		}
	
		//pb描述初始化
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo pblstFlds = null;
			
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackLoverRing";
				gs_PBMsgInfo.strMsgName = "M2C_LOVER_RING_INFO";
				
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LOVER_RING_INFO);
				
				pblstFlds = new CPBFieldInfo(1, "cur_level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pblstFlds);

				pblstFlds = new CPBFieldInfo(2, "cur_exp", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pblstFlds);

				// had_tupo is the only bool field, so it pairs typeof(bool) with PBDT_BOOL, while
				// the int fields pair typeof(int) with PBDT_INT32.
				pblstFlds = new CPBFieldInfo(3, "had_tupo", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(pblstFlds);

				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		//data属性设置
		public int cur_level
		{
			// Throws if read while unset, as Value does on an empty nullable.
			get { return _cur_level.Value; }
			set { _cur_level = value; }
		}
		
		public int cur_exp
		{
			get { return _cur_exp.Value; }
			set { _cur_exp = value; }
		}
		
		public bool had_tupo
		{
			get { return _had_tupo.Value; }
			set { _had_tupo = value; }
		}
	}
}
