/*
 * Declares three nested message classes for the PackHeroWay package. PKM2C_HERO_WAY_FINISH holds a
 * list of camp_result, and each camp_result holds a list of member_result. Scalar values sit in
 * nullable backing fields behind properties. Where the property type is not nullable, reading a
 * value that was never set throws InvalidOperationException, while nick and the lists simply read
 * as null. Each class's static GetPBMsgInfo builds a CPBMessageInfo describing its fields on first
 * call and caches it. An outer class's description asks for the inner one while being built, so
 * descriptions are built from the inside out and then shared.
 */
using PBBase;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace PackHeroWay
{	
	/// <summary>
	/// One member's entry within a camp_result. Of its six properties, only nick and head_id can be
	/// read safely when unset: nick returns a null reference, and head_id passes its nullable
	/// through instead of calling Value.
	/// </summary>
	public class member_result : IPBData
	{
		/// <summary>
		/// Shared by all instances and null until GetPBMsgInfo first runs; after that it keeps the
		/// same CPBMessageInfo object for every later call.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo = null;

		private string _nick;
		public string nick
		{
			get { return _nick; }
			set { _nick = value; }
		}
		
		private int? _prof;
		public int prof
		{
			// Value throws InvalidOperationException if prof was never assigned, so callers must
			// know it was set before reading it; gender, honour and is_full behave the same way.
			get { return _prof.Value; }
			set { _prof = value; }
		}
		
		private int? _gender;
		public int gender
		{
			get { return _gender.Value; }
			set { _gender = value; }
		}
		
		private int? _honour;
		public int honour
		{
			get { return _honour.Value; }
			set { _honour = value; }
		}
		
		private bool? _is_full;
		public bool is_full
		{
			get { return _is_full.Value; }
			set { _is_full = value; }
		}
		
		private int? _head_id;
		public int? head_id
		{
			get { return _head_id; }
			set { _head_id = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public member_result()
		{
		}
		
		
		/// <summary>
		/// Returns the cached description, building it only while the cache is null. It sets the
		/// message and package names, records member_result as the type to create, adds one
		/// CPBFieldInfo per property in declaration order, and ends with AddFldInfoFinished.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public static CPBMessageInfo GetPBMsgInfo()
		{
			if (member_result.gs_PBMsgInfo == null)
			{
				member_result.gs_PBMsgInfo = new CPBMessageInfo();
				CPBFieldInfo pbFldInfo;
				
				member_result.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108612);
				// The package argument 107278 is the same in every class of these files, so all of
				// them share one package name.
				member_result.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
				member_result.gs_PBMsgInfo.tpCreateMsg = typeof(member_result);
				
				// The leading integers of these entries run 1, 3, 4, 5, 6, 7, so no entry here
				// carries 2. Each entry's CLR type and PBMSG_DATATYPE match its property, for
				// example string with PBDT_STRING for nick.
				pbFldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), false, false, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				member_result.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				pbFldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22938), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				member_result.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				pbFldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19036), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				member_result.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				pbFldInfo = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37132), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				member_result.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				pbFldInfo = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108642), false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				member_result.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				// Unlike the other five entries, this one passes true as its fourth argument, the
				// same flag the list fields pass. Its property is also the only nullable one in
				// the class.
				pbFldInfo = new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19416), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				member_result.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				// Runs after the last AddFldInfo and before the description is returned; later
				// calls skip the whole block because the static field is no longer null.
				member_result.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return member_result.gs_PBMsgInfo;
		}
		
	}
}
namespace PackHeroWay
{	
	/// <summary>
	/// Result for one camp: a win flag, its members, zhenying, get_score and is_decrease. The
	/// members list stays null unless assigned, and the other four throw when read unset.
	/// </summary>
	public class camp_result : IPBData
	{		
		private static CPBMessageInfo gs_PBMsgInfo = null;

		private bool? _is_win;
		public bool is_win
		{
			get { return _is_win.Value; }
			set { _is_win = value; }
		}
		
		private List<member_result> _members;
		public List<member_result> members
		{
			get { return _members; }
			set { _members = value; }
		}
		
		private int? _zhenying;
		public int zhenying
		{
			get { return _zhenying.Value; }
			set { _zhenying = value; }
		}
		
		private int? _get_score;
		public int get_score
		{
			get { return _get_score.Value; }
			set { _get_score = value; }
		}
		
		private bool? _is_decrease;
		public bool is_decrease
		{
			get { return _is_decrease.Value; }
			set { _is_decrease = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public camp_result()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public static CPBMessageInfo GetPBMsgInfo()
		{
			if (camp_result.gs_PBMsgInfo == null)
			{
				camp_result.gs_PBMsgInfo = new CPBMessageInfo();
				CPBFieldInfo pbFldInfo;
				
				camp_result.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(86654);
				camp_result.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
				camp_result.gs_PBMsgInfo.tpCreateMsg = typeof(camp_result);
				
				pbFldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24076), false, false, null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				camp_result.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				// The only entry in camp_result with true as both its third and fourth arguments
				// and a nested description. Calling member_result.GetPBMsgInfo here builds or
				// reuses that inner description before this entry is added.
				pbFldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28182), true, true, member_result.GetPBMsgInfo(), typeof(List<member_result>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				camp_result.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				// The name argument 19514 matches the one camp_update passes for its own zhenying
				// entry.
				pbFldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19514), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				camp_result.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				pbFldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108660), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				camp_result.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				pbFldInfo = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108682), false, false, null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				camp_result.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				camp_result.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return camp_result.gs_PBMsgInfo;
		}
		
	}
}
namespace PackHeroWay
{
	/// <summary>
	/// Top-level finish message, which only wraps the list of camp_result values.
	/// </summary>
	public class PKM2C_HERO_WAY_FINISH : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo = null;

		private List<camp_result> _camps;
		public List<camp_result> camps
		{
			get { return _camps; }
			set { _camps = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)] public PKM2C_HERO_WAY_FINISH()
		{
		}
		

		
		/// <summary>
		/// Same lazy build-and-cache pattern as the two inner classes, with a single entry.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public static CPBMessageInfo GetPBMsgInfo()
		{
			if (PKM2C_HERO_WAY_FINISH.gs_PBMsgInfo == null)
			{
				PKM2C_HERO_WAY_FINISH.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				PBBase.CPBFieldInfo pbFldInfo;
				
				PKM2C_HERO_WAY_FINISH.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(108708);
				PKM2C_HERO_WAY_FINISH.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
				PKM2C_HERO_WAY_FINISH.gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_HERO_WAY_FINISH);
				
				// Builds camp_result's description, and through it member_result's, if neither
				// exists yet. The name argument 32000 is also used for the camps entry of
				// PKM2C_HERO_WAY_VS_INFO.
				pbFldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32000), true, true, camp_result.GetPBMsgInfo(), typeof(List<camp_result>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				PKM2C_HERO_WAY_FINISH.gs_PBMsgInfo.AddFldInfo(pbFldInfo);
				
				PKM2C_HERO_WAY_FINISH.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PKM2C_HERO_WAY_FINISH.gs_PBMsgInfo;
		}
		
	}
}
