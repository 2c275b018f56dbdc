/*
 * Defines the PackRedGodd message classes, which pair typed properties with a lazily built, cached
 * PBBase.CPBMessageInfo descriptor. Each class keeps its values in private backing fields: int and
 * byte fields are nullable, and the nested-message and list fields are plain references. Each
 * class's static GetPBMsgInfo records the package name, the message name, the concrete type and
 * one CPBFieldInfo per field, then calls AddFldInfoFinished. Classes that hold RedGoddLog or
 * EquipIdNum values pass those classes' own descriptors into their field entries, so building an
 * outer descriptor first builds the inner ones.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackRedGodd
{
	#region class EquipIdNum

	/// <summary>
	/// Pairs an int id with an int num; M2C_CH_PET_REFRESH_REDGODD_PRAY carries a list of these in
	/// equip_ids.
	/// </summary>
	public class EquipIdNum:  PBBase.IPBData {
	    public EquipIdNum() {
	    }

	    /// <summary>
	    /// The getter reads Nullable.Value, so reading id before it has been set throws
	    /// InvalidOperationException; the setter wraps the int implicitly.
	    /// </summary>
	    public int id
	    {
	        get { return _id.Value; }
	        set { _id = value;}

	    }
	
	    public int num
	    {
	        get { return _num.Value; }
	        set { _num = value;}

	    }
	

	    /// <summary>
	    /// The first call builds the descriptor and stores it in gs_PBMsgInfo, and later calls
	    /// return that same cached instance. For example, two calls return one object, and
	    /// AddFldInfo runs only during the first.
	    /// </summary>
	    public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
	    {
	        if( gs_PBMsgInfo == null ) {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackRedGodd";
			gs_PBMsgInfo.strMsgName = "EquipIdNum";
			gs_PBMsgInfo.tpCreateMsg = typeof(EquipIdNum);
            
            // Field numbers 1 and 2 follow the order of the properties above, and both int fields
            // pass typeof(int) with type code 12, as every int field in this file does.
            PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo( 1, "id", false, false, null, typeof(int), 12, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo( 2, "num", false, false, null, typeof(int), 12, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            // AddFldInfoFinished runs after the last AddFldInfo, so any new field entry must be
            // added above this call.
            gs_PBMsgInfo.AddFldInfoFinished() ;
			}
	        return gs_PBMsgInfo ;
	
	    }
	    /// <summary>
	    /// The cache is shared by every instance of the class and stays null until GetPBMsgInfo
	    /// first runs.
	    /// </summary>
	    private static CPBMessageInfo gs_PBMsgInfo = null;
	
	    // private data.
	    private System.Nullable<int> _id;
	    private System.Nullable<int> _num;
	}// class EquipIdNum

	#endregion

	#region class RedGoddLog

	/// <summary>
	/// Holds six int counters and values, each behind a nullable backing field whose getter throws
	/// if the field was never assigned.
	/// </summary>
	public class RedGoddLog:  PBBase.IPBData {
	    public RedGoddLog() {
	    }

	    public int today_pray_num
	    {
	        get { return _today_pray_num.Value; }
	        set { _today_pray_num = value;}

	    }
	
	    public int free_pray_num_max
	    {
	        get { return _free_pray_num_max.Value; }
	        set { _free_pray_num_max = value;}

	    }
	
	    public int remain_free_pray_num
	    {
	        get { return _remain_free_pray_num.Value; }
	        set { _remain_free_pray_num = value;}

	    }
	
	    public int total_pray_num
	    {
	        get { return _total_pray_num.Value; }
	        set { _total_pray_num = value;}

	    }
	
	    public int last_pray_date
	    {
	        get { return _last_pray_date.Value; }
	        set { _last_pray_date = value;}

	    }
	
	    public int next_free_pray_date
	    {
	        get { return _next_free_pray_date.Value; }
	        set { _next_free_pray_date = value;}

	    }
	

	    public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
	    {
	        if( gs_PBMsgInfo == null ) {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackRedGodd";
			gs_PBMsgInfo.strMsgName = "RedGoddLog";
			gs_PBMsgInfo.tpCreateMsg = typeof(RedGoddLog);
            
            // The fields are numbered 1 to 6 in the same order as the properties, and each uses
            // the int type code 12 with no nested descriptor.
            PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo( 1, "today_pray_num", false, false, null, typeof(int), 12, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo( 2, "free_pray_num_max", false, false, null, typeof(int), 12, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo( 3, "remain_free_pray_num", false, false, null, typeof(int), 12, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo( 4, "total_pray_num", false, false, null, typeof(int), 12, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo( 5, "last_pray_date", false, false, null, typeof(int), 12, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo( 6, "next_free_pray_date", false, false, null, typeof(int), 12, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            gs_PBMsgInfo.AddFldInfoFinished() ;
			}
	        return gs_PBMsgInfo ;
	
	    }
	    private static CPBMessageInfo gs_PBMsgInfo = null;
	
	    // private data.
	    private System.Nullable<int> _today_pray_num;
	    private System.Nullable<int> _free_pray_num_max;
	    private System.Nullable<int> _remain_free_pray_num;
	    private System.Nullable<int> _total_pray_num;
	    private System.Nullable<int> _last_pray_date;
	    private System.Nullable<int> _next_free_pray_date;
	}// class RedGoddLog

	#endregion

	#region class C2B_CH_PET_REFRESH_GET_REDGODD_INFO

	/// <summary>
	/// Carries no fields, so its descriptor holds only the package name, the message name and the
	/// type.
	/// </summary>
	public class C2B_CH_PET_REFRESH_GET_REDGODD_INFO:  PBBase.IPBData {
	    public C2B_CH_PET_REFRESH_GET_REDGODD_INFO() {
	    }


	    public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
	    {
	        if( gs_PBMsgInfo == null ) {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackRedGodd";
			gs_PBMsgInfo.strMsgName = "C2B_CH_PET_REFRESH_GET_REDGODD_INFO";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CH_PET_REFRESH_GET_REDGODD_INFO);
            
            // AddFldInfoFinished is called here even though no field was added.
            gs_PBMsgInfo.AddFldInfoFinished() ;
			}
	        return gs_PBMsgInfo ;
	
	    }
	    private static CPBMessageInfo gs_PBMsgInfo = null;
	}// class C2B_CH_PET_REFRESH_GET_REDGODD_INFO

	#endregion

	#region class M2C_CH_PET_REFRESH_GET_REDGODD_INFO

	public class M2C_CH_PET_REFRESH_GET_REDGODD_INFO:  PBBase.IPBData {
	    public M2C_CH_PET_REFRESH_GET_REDGODD_INFO() {
	    }

	    /// <summary>
	    /// Because this is a reference-typed property, reading it when unset returns null instead
	    /// of throwing, unlike the int properties below it.
	    /// </summary>
	    public PackRedGodd.RedGoddLog redgodd_log
	    {
	        get { return _redgodd_log; }
	        set { _redgodd_log = value;}

	    }
	
	    public int redgodd_pet_id
	    {
	        get { return _redgodd_pet_id.Value; }
	        set { _redgodd_pet_id = value;}

	    }
	
	    public int redgodd_baodi_score
	    {
	        get { return _redgodd_baodi_score.Value; }
	        set { _redgodd_baodi_score = value;}

	    }
	

	    public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
	    {
	        if( gs_PBMsgInfo == null ) {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackRedGodd";
			gs_PBMsgInfo.strMsgName = "M2C_CH_PET_REFRESH_GET_REDGODD_INFO";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_REFRESH_GET_REDGODD_INFO);
            
            // The nested field passes RedGoddLog.GetPBMsgInfo(), which builds and caches that
            // descriptor first if needed, and it uses type code 21, the code this file gives to
            // message-typed fields.
            PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo( 1, "redgodd_log", false, false, RedGoddLog.GetPBMsgInfo(), typeof(PackRedGodd.RedGoddLog), 21, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo( 2, "redgodd_pet_id", false, false, null, typeof(int), 12, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            fldInfo = new PBBase.CPBFieldInfo( 3, "redgodd_baodi_score", false, false, null, typeof(int), 12, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            gs_PBMsgInfo.AddFldInfoFinished() ;
			}
	        return gs_PBMsgInfo ;
	
	    }
	    private static CPBMessageInfo gs_PBMsgInfo = null;
	
	    // private data.
	    private PackRedGodd.RedGoddLog _redgodd_log;
	    private System.Nullable<int> _redgodd_pet_id;
	    private System.Nullable<int> _redgodd_baodi_score;
	}// class M2C_CH_PET_REFRESH_GET_REDGODD_INFO

	#endregion

	#region class C2B_CH_PET_REFRESH_REDGODD_PRAY

	public class C2B_CH_PET_REFRESH_REDGODD_PRAY:  PBBase.IPBData {
	    public C2B_CH_PET_REFRESH_REDGODD_PRAY() {
	    }

	    /// <summary>
	    /// Holds a byte rather than an int, so its descriptor entry pairs typeof(byte) with type
	    /// code 14, and the getter throws if the value was never set.
	    /// </summary>
	    public byte multi
	    {
	        get { return _multi.Value; }
	        set { _multi = value;}

	    }
	

	    public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
	    {
	        if( gs_PBMsgInfo == null ) {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackRedGodd";
			gs_PBMsgInfo.strMsgName = "C2B_CH_PET_REFRESH_REDGODD_PRAY";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CH_PET_REFRESH_REDGODD_PRAY);
            
            PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo( 1, "multi", false, false, null, typeof(byte), 14, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            gs_PBMsgInfo.AddFldInfoFinished() ;
			}
	        return gs_PBMsgInfo ;
	
	    }
	    private static CPBMessageInfo gs_PBMsgInfo = null;
	
	    // private data.
	    private System.Nullable<byte> _multi;
	}// class C2B_CH_PET_REFRESH_REDGODD_PRAY

	#endregion

	#region class M2C_CH_PET_REFRESH_REDGODD_PRAY

	public class M2C_CH_PET_REFRESH_REDGODD_PRAY:  PBBase.IPBData {
	    public M2C_CH_PET_REFRESH_REDGODD_PRAY() {
	    }

	    /// <summary>
	    /// The list stays null until it is assigned, because the constructor creates no list.
	    /// </summary>
	    public List<PackRedGodd.EquipIdNum> equip_ids
	    {
	        get { return _equip_ids; }
	        set { _equip_ids = value;}

	    }
	
	    public PackRedGodd.RedGoddLog redgodd_log
	    {
	        get { return _redgodd_log; }
	        set { _redgodd_log = value;}

	    }
	

	    public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
	    {
	        if( gs_PBMsgInfo == null ) {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackRedGodd";
			gs_PBMsgInfo.strMsgName = "M2C_CH_PET_REFRESH_REDGODD_PRAY";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_REFRESH_REDGODD_PRAY);
            
            // This is the only entry in the file whose two leading boolean flags are both true and
            // whose type is a List. It uses EquipIdNum's descriptor for its elements.
            PBBase.CPBFieldInfo fldInfo = new PBBase.CPBFieldInfo( 1, "equip_ids", true, true, EquipIdNum.GetPBMsgInfo(), typeof(List<PackRedGodd.EquipIdNum>), 21, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            // The second field reuses RedGoddLog's cached descriptor, so RedGoddLog and
            // M2C_CH_PET_REFRESH_GET_REDGODD_INFO share one RedGoddLog descriptor instance.
            fldInfo = new PBBase.CPBFieldInfo( 2, "redgodd_log", false, false, RedGoddLog.GetPBMsgInfo(), typeof(PackRedGodd.RedGoddLog), 21, false, false ) ;
            gs_PBMsgInfo.AddFldInfo(fldInfo);
            gs_PBMsgInfo.AddFldInfoFinished() ;
			}
	        return gs_PBMsgInfo ;
	
	    }
	    /// <summary>
	    /// This static cache is kept separately from the cache of every other message class, even
	    /// where the fields are the same.
	    /// </summary>
	    private static CPBMessageInfo gs_PBMsgInfo = null;
	
	    // private data.
	    private List<PackRedGodd.EquipIdNum> _equip_ids;
	    private PackRedGodd.RedGoddLog _redgodd_log;
	}// class M2C_CH_PET_REFRESH_REDGODD_PRAY

	#endregion
}
