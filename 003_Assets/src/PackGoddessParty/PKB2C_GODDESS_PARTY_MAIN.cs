/*
 * Represents one message made of fifteen 32-bit integers. On the first call to GetPBMsgInfo it
 * builds a static CPBMessageInfo that names its package and message, records this class as the
 * type to create, and registers the fifteen fields under numbers 1 to 15. The description is
 * cached in gs_PBMsgInfo and shared by all instances. Each value lives in an int? backing field.
 * The first six are exposed as int properties that unwrap the nullable, and the remaining nine are
 * exposed as int?, so an absent value stays null.
 */
using System.Runtime.CompilerServices;
using System.Text;
using PBBase;

namespace PackGoddessParty
{
	public class PKB2C_GODDESS_PARTY_MAIN : IPBData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PKB2C_GODDESS_PARTY_MAIN()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Only the first call enters this block; once gs_PBMsgInfo is non-null the method
			// skips to the return, so the fields are registered once for the life of the static
			// field.
			if (gs_PBMsgInfo == null)
			{
				PBBase.CPBFieldInfo fieldInfo;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(103862);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104020);
				gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_GODDESS_PARTY_MAIN);
				// Every field here is registered with typeof(int) and PBDT_INT32. Only the field
				// number, the name argument and the fourth flag vary across the fifteen calls.
				fieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17676), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18052), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Field 3 passes the same name argument, 20172, as field 1 of
				// C2PKB_GODDESS_PARTY_ACT_JOIN.
				fieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20172), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104072), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16142), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// From field 7 onward the fourth argument switches to true, while fields 1 to 6
				// pass false. This lines up with the six int properties and the nine int?
				// properties declared below.
				fieldInfo = new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104094), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104134), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104172), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104202), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(11, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104232), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(12, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104262), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(13, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104292), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(14, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104338), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new CPBFieldInfo(15, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(104378), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// AddFldInfoFinished is called once, after all fifteen AddFldInfo calls and before
				// the cached description is first returned.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public int begin_time
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// While _begin_time is still null this getter throws InvalidOperationException.
				// The same holds for scene_id, sort_id, total_num, order_by and end_time, so those
				// six must be set or received before they are read.
				return this._begin_time.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Assigning any int, including 0, makes the backing field non-null; for example,
				// begin_time = 0 then reads back 0 instead of throwing.
				this._begin_time = new int?(value);
			}
		}
		public int scene_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._scene_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._scene_id = new int?(value);
			}
		}
		public int sort_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._sort_id.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._sort_id = new int?(value);
			}
		}
		public int total_num
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._total_num.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._total_num = new int?(value);
			}
		}
		public int order_by
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._order_by.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._order_by = new int?(value);
			}
		}
		public int end_time
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._end_time.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._end_time = new int?(value);
			}
		}
		/// <summary>
		/// From here on the properties pass the nullable through unchanged. A reader can test
		/// HasValue instead of catching an exception, and assigning null clears the value.
		/// </summary>
		public int? answer_question_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._answer_question_id;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._answer_question_id = value;
			}
		}
		public int? throw_value_total
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._throw_value_total;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._throw_value_total = value;
			}
		}
		public int? throw_value_1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._throw_value_1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._throw_value_1 = value;
			}
		}
		public int? throw_value_2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._throw_value_2;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._throw_value_2 = value;
			}
		}
		public int? throw_value_3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._throw_value_3;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._throw_value_3 = value;
			}
		}
		public int? throw_value_4
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._throw_value_4;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._throw_value_4 = value;
			}
		}
		public int? guess_number_order_by
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._guess_number_order_by;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._guess_number_order_by = value;
			}
		}
		public int? guess_number_value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._guess_number_value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._guess_number_value = value;
			}
		}
		public int? guess_number_real_value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._guess_number_real_value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._guess_number_real_value = value;
			}
		}
		/// <summary>
		/// gs_PBMsgInfo is static, so one description serves every instance, while the int? fields
		/// below belong to each instance and all start as null.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _begin_time;
		private int? _scene_id;
		private int? _sort_id;
		private int? _total_num;
		private int? _order_by;
		private int? _end_time;
		/// <summary>
		/// The nine backing fields from here down sit behind the int? properties and are returned
		/// exactly as stored, null included.
		/// </summary>
		private int? _answer_question_id;
		private int? _throw_value_total;
		private int? _throw_value_1;
		private int? _throw_value_2;
		private int? _throw_value_3;
		private int? _throw_value_4;
		private int? _guess_number_order_by;
		private int? _guess_number_value;
		private int? _guess_number_real_value;
	}
}
