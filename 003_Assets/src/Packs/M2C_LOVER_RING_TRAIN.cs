/*
 * Describes a reply with five fields: exp_multi, add_exp, cur_level, cur_exp and had_tupo. The
 * last three carry the same names as in M2C_LOVER_RING_INFO, but here they are numbered 3 to 5
 * rather than 1 to 3. GetPBMsgInfo registers all five once into a cached static descriptor and
 * closes it with AddFldInfoFinished.
 */
using System;
using PBBase;


namespace PackLoverRing
{
	/// <summary>
	/// 训练lover戒指反馈
	/// </summary>
	public class M2C_LOVER_RING_TRAIN : IPBData
	{
		//pb 描述
		private static CPBMessageInfo gs_PBMsgInfo;
		
		//data前端定义
		private int? _exp_multi;
		/// <summary>
		/// Each backing field stays null until its setter runs, so the getter of any field left
		/// unset throws.
		/// </summary>
		private int? _add_exp;
		private int? _cur_level;
		private int? _cur_exp;
		private bool? _had_tupo;

		//constructor
		public M2C_LOVER_RING_TRAIN()
		{
		}
	
		//pb描述初始化
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// One variable is reassigned for each field, so every CPBFieldInfo is created and then
			// added in turn.
			CPBFieldInfo pblstFlds = null;
			
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				
				gs_PBMsgInfo.strPkgName = "PackLoverRing";
				gs_PBMsgInfo.strMsgName = "M2C_LOVER_RING_TRAIN";
				
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LOVER_RING_TRAIN);
				
				pblstFlds = new CPBFieldInfo(1, "exp_multi", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pblstFlds);

				pblstFlds = new CPBFieldInfo(2, "add_exp", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pblstFlds);

				pblstFlds = new CPBFieldInfo(3, "cur_level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pblstFlds);

				pblstFlds = new CPBFieldInfo(4, "cur_exp", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pblstFlds);

				pblstFlds = new CPBFieldInfo(5, "had_tupo", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(pblstFlds);

				// Runs after all five AddFldInfo calls, and only on the first call.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		//data属性设置
		public int exp_multi
		{
			get { return _exp_multi.Value; }
			set { _exp_multi = value; }
		}
		
		public int add_exp
		{
			get { return _add_exp.Value; }
			set { _add_exp = value; }
		}
		
		public int cur_level
		{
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
