/*
 * Declares two message classes in the PackHorseRace package. Each has a static CPBMessageInfo
 * descriptor, built lazily, that lists its numbered fields with their names, CLR types and wire
 * types. Each also has properties that hold the field values. The first class carries three int
 * fields. The second carries one list of HorseRaceHorseResult, and its descriptor nests that
 * type's own descriptor.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackHorseRace {
public class B2C_HORSE_RACE_BET : IPBData {
	static CPBMessageInfo gs_PBMsgInfo ;

	public B2C_HORSE_RACE_BET () { } 
	 /// <summary>
	 /// Builds the descriptor only on the first call and returns the cached instance after that;
	 /// fields are added in number order 1 to 3, then the type to create is set, and
	 /// AddFldInfoFinished comes last.
	 /// </summary>
	 public static CPBMessageInfo GetPBMsgInfo() {
		CPBFieldInfo fldInfo ;
		if ( gs_PBMsgInfo == null ) {
			gs_PBMsgInfo = new CPBMessageInfo() ;
			gs_PBMsgInfo.strPkgName = "PackHorseRace" ;
			gs_PBMsgInfo.strMsgName = "B2C_HORSE_RACE_BET" ;
			fldInfo = new CPBFieldInfo( 1 , "session_id" , false , false , null , typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			fldInfo = new CPBFieldInfo( 2 , "horse_id" , false , false , null , typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			fldInfo = new CPBFieldInfo( 3 , "bet_num" , false , false , null , typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			gs_PBMsgInfo.tpCreateMsg = typeof( B2C_HORSE_RACE_BET ) ;
			gs_PBMsgInfo.AddFldInfoFinished() ;
		}
		return gs_PBMsgInfo ;
	} 

	/// <summary>
	/// Each int getter reads Nullable.Value, so reading a property that was never assigned throws
	/// InvalidOperationException.
	/// </summary>
	Nullable<int> _session_id;
	public int session_id {
		set { _session_id = value ; }
		get { return _session_id.Value; }
	}
	Nullable<int> _horse_id;
	public int horse_id {
		set { _horse_id = value ; }
		get { return _horse_id.Value; }
	}
	Nullable<int> _bet_num;
	public int bet_num {
		set { _bet_num = value ; }
		get { return _bet_num.Value; }
	}
}
public class B2C_HORSE_RACE_RESULT_HISTORY : IPBData {
	static CPBMessageInfo gs_PBMsgInfo ;

	public B2C_HORSE_RACE_RESULT_HISTORY () { } 
	 public static CPBMessageInfo GetPBMsgInfo() {
		CPBFieldInfo fldInfo ;
		if ( gs_PBMsgInfo == null ) {
			gs_PBMsgInfo = new CPBMessageInfo() ;
			gs_PBMsgInfo.strPkgName = "PackHorseRace" ;
			gs_PBMsgInfo.strMsgName = "B2C_HORSE_RACE_RESULT_HISTORY" ;
			// Building this descriptor also builds or fetches HorseRaceHorseResult's descriptor;
			// this list field is the only one here that passes true for both flags and a nested
			// descriptor.
			fldInfo = new CPBFieldInfo( 1 , "data" , true , true , HorseRaceHorseResult.GetPBMsgInfo() , typeof(List<HorseRaceHorseResult>) , (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			gs_PBMsgInfo.tpCreateMsg = typeof( B2C_HORSE_RACE_RESULT_HISTORY ) ;
			gs_PBMsgInfo.AddFldInfoFinished() ;
		}
		return gs_PBMsgInfo ;
	} 

	List<HorseRaceHorseResult> _data;
	public List<HorseRaceHorseResult> data {
		set { _data = value ; }
		get { return _data ; }
	}
}
}
