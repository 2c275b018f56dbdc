/*
 * Declares five more PackHorseRace message classes that follow the same pattern. Each has a static
 * descriptor, built once on first request, that records the package name, message name, numbered
 * fields and the concrete type to create. Each also has properties backed by nullable fields or
 * lists. One class holds seven fields: int values, a byte and a nested list of HorseRaceHorseInfo.
 * Two classes register no fields at all, and one repeats the three int fields session_id, horse_id
 * and bet_num.
 */
using System;
using System.Collections.Generic;
using PBBase;
namespace PackHorseRace {
public class B2C_HORSE_RACE_MAIN : IPBData {
	static CPBMessageInfo gs_PBMsgInfo ;

	public B2C_HORSE_RACE_MAIN () { } 
	 /// <summary>
	 /// Registers fields 1 to 7 in number order; field 5 is a list whose entry calls
	 /// HorseRaceHorseInfo.GetPBMsgInfo, so the first call here also builds that nested descriptor.
	 /// </summary>
	 public static CPBMessageInfo GetPBMsgInfo() {
		CPBFieldInfo fldInfo ;
		if ( gs_PBMsgInfo == null ) {
			gs_PBMsgInfo = new CPBMessageInfo() ;
			gs_PBMsgInfo.strPkgName = "PackHorseRace" ;
			gs_PBMsgInfo.strMsgName = "B2C_HORSE_RACE_MAIN" ;
			fldInfo = new CPBFieldInfo( 1 , "bet_begin_time" , false , false , null , typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			fldInfo = new CPBFieldInfo( 2 , "bet_end_time" , false , false , null , typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			fldInfo = new CPBFieldInfo( 3 , "game_begin_time" , false , false , null , typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			fldInfo = new CPBFieldInfo( 4 , "game_end_time" , false , false , null , typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			fldInfo = new CPBFieldInfo( 5 , "horses" , true , true , HorseRaceHorseInfo.GetPBMsgInfo() , typeof(List<HorseRaceHorseInfo>) , (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			fldInfo = new CPBFieldInfo( 6 , "session_id" , false , false , null , typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			// is_game_time is registered with an unsigned 8-bit wire type backed by a byte, unlike
			// every other scalar field in this class, which is int32.
			fldInfo = new CPBFieldInfo( 7 , "is_game_time" , false , false , null , typeof(byte) , (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8 , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			gs_PBMsgInfo.tpCreateMsg = typeof( B2C_HORSE_RACE_MAIN ) ;
			gs_PBMsgInfo.AddFldInfoFinished() ;
		}
		return gs_PBMsgInfo ;
	} 

	/// <summary>
	/// These properties are declared in a different order from the field numbers registered above;
	/// each scalar getter throws InvalidOperationException if its value was never set, while horses
	/// returns null when unassigned.
	/// </summary>
	Nullable<byte> _is_game_time;
	public byte is_game_time {
		set { _is_game_time = value ; }
		get { return _is_game_time.Value; }
	}
	Nullable<int> _session_id;
	public int session_id {
		set { _session_id = value ; }
		get { return _session_id.Value; }
	}
	Nullable<int> _bet_begin_time;
	public int bet_begin_time {
		set { _bet_begin_time = value ; }
		get { return _bet_begin_time.Value; }
	}
	Nullable<int> _bet_end_time;
	public int bet_end_time {
		set { _bet_end_time = value ; }
		get { return _bet_end_time.Value; }
	}
	List<HorseRaceHorseInfo> _horses;
	public List<HorseRaceHorseInfo> horses {
		set { _horses = value ; }
		get { return _horses ; }
	}
	Nullable<int> _game_begin_time;
	public int game_begin_time {
		set { _game_begin_time = value ; }
		get { return _game_begin_time.Value; }
	}
	Nullable<int> _game_end_time;
	public int game_end_time {
		set { _game_end_time = value ; }
		get { return _game_end_time.Value; }
	}
}
public class B2C_HORSE_RACE_UPDATE : IPBData {
	static CPBMessageInfo gs_PBMsgInfo ;

	public B2C_HORSE_RACE_UPDATE () { } 
	 /// <summary>
	 /// No fields are added here, so no fldInfo local is declared; the descriptor still gets its
	 /// names and creatable type and is finished with an empty field list.
	 /// </summary>
	 public static CPBMessageInfo GetPBMsgInfo() {
		if ( gs_PBMsgInfo == null ) {
			gs_PBMsgInfo = new CPBMessageInfo() ;
			gs_PBMsgInfo.strPkgName = "PackHorseRace" ;
			gs_PBMsgInfo.strMsgName = "B2C_HORSE_RACE_UPDATE" ;
			gs_PBMsgInfo.tpCreateMsg = typeof( B2C_HORSE_RACE_UPDATE ) ;
			gs_PBMsgInfo.AddFldInfoFinished() ;
		}
		return gs_PBMsgInfo ;
	} 
}
public class C2B_HORSE_RACE_BET : IPBData {
	static CPBMessageInfo gs_PBMsgInfo ;

	public C2B_HORSE_RACE_BET () { } 
	 /// <summary>
	 /// Registers the same field numbers, names and types as B2C_HORSE_RACE_BET, in the same order.
	 /// </summary>
	 public static CPBMessageInfo GetPBMsgInfo() {
		CPBFieldInfo fldInfo ;
		if ( gs_PBMsgInfo == null ) {
			gs_PBMsgInfo = new CPBMessageInfo() ;
			gs_PBMsgInfo.strPkgName = "PackHorseRace" ;
			gs_PBMsgInfo.strMsgName = "C2B_HORSE_RACE_BET" ;
			fldInfo = new CPBFieldInfo( 1 , "session_id" , false , false , null , typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			fldInfo = new CPBFieldInfo( 2 , "horse_id" , false , false , null , typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			fldInfo = new CPBFieldInfo( 3 , "bet_num" , false , false , null , typeof(int) , (int)PBBase.PBMSG_DATATYPE.PBDT_INT32 , false , false ) ;
			gs_PBMsgInfo.AddFldInfo( fldInfo ) ;
			gs_PBMsgInfo.tpCreateMsg = typeof( C2B_HORSE_RACE_BET ) ;
			gs_PBMsgInfo.AddFldInfoFinished() ;
		}
		return gs_PBMsgInfo ;
	} 

	/// <summary>
	/// As with the other int properties, reading session_id, horse_id or bet_num before assignment
	/// throws, so all three need values before any of them is read.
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
public class C2B_HORSE_RACE_RESULT_HISTORY : IPBData {
	static CPBMessageInfo gs_PBMsgInfo ;

	public C2B_HORSE_RACE_RESULT_HISTORY () { } 
	 /// <summary>
	 /// Like B2C_HORSE_RACE_UPDATE, this builds a descriptor with no fields, and the class declares
	 /// no properties.
	 /// </summary>
	 public static CPBMessageInfo GetPBMsgInfo() {
		if ( gs_PBMsgInfo == null ) {
			gs_PBMsgInfo = new CPBMessageInfo() ;
			gs_PBMsgInfo.strPkgName = "PackHorseRace" ;
			gs_PBMsgInfo.strMsgName = "C2B_HORSE_RACE_RESULT_HISTORY" ;
			gs_PBMsgInfo.tpCreateMsg = typeof( C2B_HORSE_RACE_RESULT_HISTORY ) ;
			gs_PBMsgInfo.AddFldInfoFinished() ;
		}
		return gs_PBMsgInfo ;
	} 
}
}
