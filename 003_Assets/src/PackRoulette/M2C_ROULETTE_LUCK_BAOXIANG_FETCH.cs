/*
 * Describes a message carrying two 32-bit integers, start_times and end_times, plus the field
 * metadata PBBase uses to create and map it. GetPBMsgInfo builds one shared static description and
 * reuses it; the properties hold each instance's values.
 */
using ProtoBuf;
using PBBase;
using System.Runtime.CompilerServices;

namespace PackRoulette
{
	///  request lucky baoxiang
	public class M2C_ROULETTE_LUCK_BAOXIANG_FETCH :  PBBase.IPBData
	{
		private static  PBBase.CPBMessageInfo gs_PBMsgInfo;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_ROULETTE_LUCK_BAOXIANG_FETCH() {}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo field;

			// Later calls return the cached description, so fields are registered only once.
			if (gs_PBMsgInfo != null) 
			{
				return gs_PBMsgInfo;
			}

			gs_PBMsgInfo = new PBBase.CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackRoulette";
			gs_PBMsgInfo.strMsgName = "M2C_ROULETTE_LUCK_BAOXIANG_FETCH";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ROULETTE_LUCK_BAOXIANG_FETCH);
            
			// Numbers 1 and 2 are the tags each value travels under.
			field = new PBBase.CPBFieldInfo((int)1, 

                @"start_times",

                false, false, null,


				typeof(int),

                (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
			gs_PBMsgInfo.AddFldInfo(field);

			field = new PBBase.CPBFieldInfo((int)2, 

                @"end_times",

                false, false, null,


				typeof(int),

                (int)PBBase.PBMSG_DATATYPE.PBDT_INT32);
			gs_PBMsgInfo.AddFldInfo(field);
			// Runs after every field is added, closing the description.
			gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// Null until set, so reading start_times first throws InvalidOperationException from
		/// Nullable.Value.
		/// </summary>
		private int? _start_times = null;
		public int start_times
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get { return _start_times.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]set { _start_times = value; }
		}

		private int? _end_times = null;
		public int end_times
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get { return _end_times.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]set { _end_times = value; }
		}
	}

}
