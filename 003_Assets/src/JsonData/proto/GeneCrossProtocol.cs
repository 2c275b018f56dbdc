/*
 * Defines the gene-cross protocol messages as plain data classes: each keeps its values in private
 * backing fields, exposes them through properties, and builds a static CPBMessageInfo describing
 * its type, package name, message name and numbered fields. GetPBMsgInfo builds that description
 * on its first call, registers each field with AddFldInfo, closes it with AddFldInfoFinished, and
 * returns the cached instance afterwards. M2C_GENE_CROSS_REWARD nests GeneReward, so building its
 * description also builds GeneReward's.
 */
namespace PackGene
{
	//查看交叉详细信息
	//M2C_GENE_CROSS
	public class M2C_GENE_CROSS : PBBase.IPBData
	{
		/// <summary>
		/// The getter unwraps the nullable backing field with Value, so reading ch_gene_id before
		/// it has been set throws InvalidOperationException instead of returning 0.
		/// </summary>
		public int ch_gene_id
		{
			get
			{
				return this._ch_gene_id.Value;
			}
			set
			{
				this._ch_gene_id = new int?(value);
			}
		}
		
		/// <summary>
		/// Unlike the other scalar properties in this file, cross_id is exposed as int? and passed
		/// through unchanged, so callers must handle null when the value was never set.
		/// </summary>
		public int? cross_id
		{
			get
			{
				return this._cross_id;
			}
			set
			{
				this._cross_id = value;
			}
		}
		
		public int error_id
		{
			get
			{
				return this._error_id.Value;
			}
			set
			{
				this._error_id = new int?(value);
			}
		}
		
		//构造函数
		public M2C_GENE_CROSS()
		{
			
		}
		
		//消息信息获取（自动生成）
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The description is built once per class and stored in the static field, so later
			// calls skip the block and return the same object.
			if( null == gs_PBMsgInfo )
			{
			
				PBBase.CPBFieldInfo pbFieldInfo;
			
				// The static field is assigned before any fields are added, so the cached object
				// already exists while its field list is still being filled.
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof( M2C_GENE_CROSS );
				gs_PBMsgInfo.strPkgName = "PackGene";
				gs_PBMsgInfo.strMsgName = "M2C_GENE_CROSS";
			
				// The first argument is the field number (1, 2, 3 here), and the name string
				// matches the property. Data type PBDT_INT32 pairs with typeof(int) for each
				// scalar int field.
				pbFieldInfo = new PBBase.CPBFieldInfo( 1, "ch_gene_id", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( pbFieldInfo );
			
				// This is the only field registration in the file whose fourth argument is true,
				// which sets cross_id apart from ch_gene_id and error_id.
				pbFieldInfo = new PBBase.CPBFieldInfo( 2, "cross_id", false, true, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( pbFieldInfo );
			
				pbFieldInfo = new PBBase.CPBFieldInfo( 3, "error_id", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( pbFieldInfo );
			
				// AddFldInfoFinished is called only after every AddFldInfo, ending the field list
				// for this message.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// The backing fields are nullable so that "never set" is kept apart from a real 0.
		/// </summary>
		private int? _ch_gene_id;
		private int? _cross_id;
		private int? _error_id;
	}
	
	//取消基因交叉
	//C2B_GENE_CROSS_CANCEL
	public class C2B_GENE_CROSS_CANCEL : PBBase.IPBData
	{
		/// <summary>
		/// This getter also unwraps with Value, so it throws if cross_id was never assigned before
		/// the message is read.
		/// </summary>
		public int cross_id
		{
			get
			{
				return this._cross_id.Value;
			}
			set
			{
				this._cross_id = new int?(value);
			}
		}
		
		//构造函数
		public C2B_GENE_CROSS_CANCEL()
		{
			
		}
		
		//消息信息获取（自动生成）
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if( null == gs_PBMsgInfo )
			{
			
				PBBase.CPBFieldInfo pbFieldInfo;
			
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof( C2B_GENE_CROSS_CANCEL );
				gs_PBMsgInfo.strPkgName = "PackGene";
				gs_PBMsgInfo.strMsgName = "C2B_GENE_CROSS_CANCEL";
			
				// The single field is registered as number 1 with type int, which is the same
				// layout as B2C_GENE_CROSS_CANCEL and C2M_GENE_CROSS_REWARD.
				pbFieldInfo = new PBBase.CPBFieldInfo( 1, "cross_id", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( pbFieldInfo );
			
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _cross_id;
	}
	
	//取消基因交叉应答
	//B2C_GENE_CROSS_CANCEL
	public class B2C_GENE_CROSS_CANCEL : PBBase.IPBData
	{
		public int cross_id
		{
			get
			{
				return this._cross_id.Value;
			}
			set
			{
				this._cross_id = new int?(value);
			}
		}
		
		//构造函数
		public B2C_GENE_CROSS_CANCEL()
		{
			
		}
		
		//消息信息获取（自动生成）
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if( null == gs_PBMsgInfo )
			{
			
				PBBase.CPBFieldInfo pbFieldInfo;
			
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof( B2C_GENE_CROSS_CANCEL );
				gs_PBMsgInfo.strPkgName = "PackGene";
				gs_PBMsgInfo.strMsgName = "B2C_GENE_CROSS_CANCEL";
			
				pbFieldInfo = new PBBase.CPBFieldInfo( 1, "cross_id", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( pbFieldInfo );
			
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _cross_id;
	}
	
	//领取基因交叉奖励
	//C2M_GENE_CROSS_REWARD
	public class C2M_GENE_CROSS_REWARD : PBBase.IPBData
	{
		public int cross_id
		{
			get
			{
				return this._cross_id.Value;
			}
			set
			{
				this._cross_id = new int?(value);
			}
		}
		
		//构造函数
		public C2M_GENE_CROSS_REWARD()
		{
			
		}
		
		//消息信息获取（自动生成）
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if( null == gs_PBMsgInfo )
			{
			
				PBBase.CPBFieldInfo pbFieldInfo;
			
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof( C2M_GENE_CROSS_REWARD );
				gs_PBMsgInfo.strPkgName = "PackGene";
				gs_PBMsgInfo.strMsgName = "C2M_GENE_CROSS_REWARD";
			
				pbFieldInfo = new PBBase.CPBFieldInfo( 1, "cross_id", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( pbFieldInfo );
			
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _cross_id;
	}
	
	//领取基因交叉奖励应答
	//M2C_GENE_CROSS_REWARD
	public class M2C_GENE_CROSS_REWARD : PBBase.IPBData
	{
		/// <summary>
		/// The reward is a reference type held directly, so an unset reward reads as null rather
		/// than throwing.
		/// </summary>
		public GeneReward reward
		{
			get
			{
				return this._reward;
			}
			set
			{
				this._reward = value;
			}
		}
		
		//构造函数
		public M2C_GENE_CROSS_REWARD()
		{
			
		}
		
		//消息信息获取（自动生成）
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if( null == gs_PBMsgInfo )
			{
			
				PBBase.CPBFieldInfo pbFieldInfo;
			
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof( M2C_GENE_CROSS_REWARD );
				gs_PBMsgInfo.strPkgName = "PackGene";
				gs_PBMsgInfo.strMsgName = "M2C_GENE_CROSS_REWARD";
			
				// Passing GeneReward.GetPBMsgInfo() links the nested message's description to this
				// field. That call builds GeneReward's description first if it does not exist yet,
				// and the type is marked PBDT_MESSAGE instead of a scalar.
				pbFieldInfo = new PBBase.CPBFieldInfo( 1, "reward", false, false, GeneReward.GetPBMsgInfo(), typeof( GeneReward ), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false );
				gs_PBMsgInfo.AddFldInfo( pbFieldInfo );
			
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private GeneReward _reward;
	}
	
	//领取基因变异奖励
	//C2M_GENE_CROSS_BIANYI_REWARD
	public class C2M_GENE_CROSS_BIANYI_REWARD : PBBase.IPBData
	{
		/// <summary>
		/// gene_id follows the same unwrap-on-read rule, so it must be set before the message is
		/// read.
		/// </summary>
		public int gene_id
		{
			get
			{
				return this._gene_id.Value;
			}
			set
			{
				this._gene_id = new int?(value);
			}
		}
		
		//构造函数
		public C2M_GENE_CROSS_BIANYI_REWARD()
		{
			
		}
		
		//消息信息获取（自动生成）
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if( null == gs_PBMsgInfo )
			{
			
				PBBase.CPBFieldInfo pbFieldInfo;
			
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof( C2M_GENE_CROSS_BIANYI_REWARD );
				gs_PBMsgInfo.strPkgName = "PackGene";
				gs_PBMsgInfo.strMsgName = "C2M_GENE_CROSS_BIANYI_REWARD";
			
				// gene_id is field number 1 and is stored as PBDT_INT32. The reply class
				// M2C_GENE_CROSS_BIANYI_REWARD registers the same field the same way.
				pbFieldInfo = new PBBase.CPBFieldInfo( 1, "gene_id", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( pbFieldInfo );
			
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _gene_id;
	}
	
	//领取基因变异奖励应答
	//M2C_GENE_CROSS_BIANYI_REWARD
	public class M2C_GENE_CROSS_BIANYI_REWARD : PBBase.IPBData
	{
		public int gene_id
		{
			get
			{
				return this._gene_id.Value;
			}
			set
			{
				this._gene_id = new int?(value);
			}
		}
		
		//构造函数
		public M2C_GENE_CROSS_BIANYI_REWARD()
		{
			
		}
		
		//消息信息获取（自动生成）
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if( null == gs_PBMsgInfo )
			{
			
				PBBase.CPBFieldInfo pbFieldInfo;
			
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof( M2C_GENE_CROSS_BIANYI_REWARD );
				gs_PBMsgInfo.strPkgName = "PackGene";
				gs_PBMsgInfo.strMsgName = "M2C_GENE_CROSS_BIANYI_REWARD";
			
				pbFieldInfo = new PBBase.CPBFieldInfo( 1, "gene_id", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false );
				gs_PBMsgInfo.AddFldInfo( pbFieldInfo );
			
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _gene_id;
	}
	
	//增加交叉次数
	//C2M_GENE_ADD_TIMES
	public class C2M_GENE_ADD_TIMES : PBBase.IPBData
	{
		//构造函数
		public C2M_GENE_ADD_TIMES()
		{
			
		}
		
		//消息信息获取（自动生成）
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// This message has no fields, so only its type and names are recorded before the field
			// list is closed.
			if( null == gs_PBMsgInfo )
			{
			
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof( C2M_GENE_ADD_TIMES );
				gs_PBMsgInfo.strPkgName = "PackGene";
				gs_PBMsgInfo.strMsgName = "C2M_GENE_ADD_TIMES";
			
				// AddFldInfoFinished is still called when no fields were added, so this empty
				// message follows the same finishing step as the others.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			
			return gs_PBMsgInfo;
		}
		
		/// <summary>
		/// Each class has its own static cache, so descriptions are never shared between message
		/// types.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	}
}
