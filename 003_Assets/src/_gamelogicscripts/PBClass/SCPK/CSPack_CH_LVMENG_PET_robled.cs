/*
 * Defines six PBBase.IPBData message classes in the PackChPetBaowuChip package. Each class pairs
 * typed property storage with a static CPBMessageInfo descriptor that lists its fields by number,
 * name, CLR type and PBBase wire type. A descriptor is built on the first GetPBMsgInfo call: the
 * code names the package and message, registers each field in order, then calls
 * AddFldInfoFinished. Later calls return that same object. A list-of-messages field passes the
 * element class's own descriptor into its field info, so building the outer descriptor also builds
 * the inner one. Scalar values live in nullable backing fields, so a new instance starts with
 * every field unset.
 */
using System.Collections.Generic;
using PBBase;

namespace PackChPetBaowuChip
{   
    /// <summary>
    /// Message with one int32 field, baowu_equip_id, registered as number 1. Every member here and
    /// in the other classes is marked NoInlining, so the JIT never inlines these accessors or the
    /// descriptor builder.
    /// </summary>
    public class C2M_BAOWU_CHIP_BAOWU_MIXTURE : PBBase.IPBData 
    {   
		/// <summary>
		/// One descriptor per class, shared by all its instances; it stays null until GetPBMsgInfo
		/// first runs.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		
		/// <summary>
		/// Nullable so that "never assigned" is a distinct state from an assigned 0, even though
		/// the public getter hides that difference.
		/// </summary>
		private int? _baowu_equip_id;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public C2M_BAOWU_CHIP_BAOWU_MIXTURE() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
            // The build runs only while the static is null; after the first call every caller gets
            // the same finished descriptor.
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                // The package and message names are stored as literals, so renaming the class does
                // not change what the descriptor reports.
                gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip"; 
                gs_PBMsgInfo.strMsgName = "C2M_BAOWU_CHIP_BAOWU_MIXTURE"; 
                // Records the concrete type to instantiate for this message, which must match the
                // enclosing class.
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BAOWU_CHIP_BAOWU_MIXTURE);					 
                
				
				PBBase.CPBFieldInfo fldInfo = null;
				
				
				// Field 1 is a plain int32: both boolean flags are false, there is no nested
				// descriptor, and the CLR type is int.
				fldInfo = new PBBase.CPBFieldInfo(1, "baowu_equip_id",
                      	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				
			


                // Closes registration; all AddFldInfo calls for this message must come before this
                // call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

			return gs_PBMsgInfo;			
		}
			
		
		/// <summary>
		/// Reading before any assignment yields 0, the same as after assigning 0. Example: a new
		/// instance reads 0; after setting 7 it reads 7 and the backing field holds 7.
		/// </summary>
		public int baowu_equip_id 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			get{ return this._baowu_equip_id!=null?(int)this._baowu_equip_id:default(int);}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			set{ this._baowu_equip_id = value;}
		}
		
		
    }
    
    /// <summary>
    /// Pairs by name with C2M_BAOWU_CHIP_BAOWU_MIXTURE: it carries the same int32 field 1 plus
    /// field 2, a list of ChPetBaowuChip messages.
    /// </summary>
    public class M2C_BAOWU_CHIP_BAOWU_MIXTURE : PBBase.IPBData 
    {   
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		
		private int? _baowu_equip_id;
		
		/// <summary>
		/// Has no initializer, so the list is null until something assigns it.
		/// </summary>
		private List<ChPetBaowuChip> _arr_baowu_chip;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public M2C_BAOWU_CHIP_BAOWU_MIXTURE() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip"; 
                gs_PBMsgInfo.strMsgName = "M2C_BAOWU_CHIP_BAOWU_MIXTURE"; 
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BAOWU_CHIP_BAOWU_MIXTURE);					 
                
				
				PBBase.CPBFieldInfo fldInfo = null;
				
				
				fldInfo = new PBBase.CPBFieldInfo(1, "baowu_equip_id",
                      	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				
				
				// List fields set both boolean flags to true and pass
				// ChPetBaowuChip.GetPBMsgInfo() as the nested descriptor. That call builds the
				// element descriptor first if it does not exist yet, and the wire type is
				// PBDT_MESSAGE.
				fldInfo = new PBBase.CPBFieldInfo(2, "arr_baowu_chip",
				      	true, true, ChPetBaowuChip.GetPBMsgInfo(), typeof(List<ChPetBaowuChip>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				
			


                gs_PBMsgInfo.AddFldInfoFinished();
            }

			return gs_PBMsgInfo;			
		}
			
		
		public int baowu_equip_id 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			get{ return this._baowu_equip_id!=null?(int)this._baowu_equip_id:default(int);}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			set{ this._baowu_equip_id = value;}
		}
		
		
		
		/// <summary>
		/// Returns and stores the list reference as given, with no copy and no null replacement.
		/// Callers must check for null before iterating.
		/// </summary>
		public List<ChPetBaowuChip> arr_baowu_chip  
		{
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		    get{ return this._arr_baowu_chip;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			set{ this._arr_baowu_chip = value ; }
		}
		
    }
    
    /// <summary>
    /// Element message for arr_chip_trace_log. It has seven fields numbered 1 to 7 in registration
    /// order: four int32 values, two strings, and op_id.
    /// </summary>
    public class ChPetBaowuChipLog : PBBase.IPBData 
    {   
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		
		private int? _get_cid;
		
		/// <summary>
		/// Strings have no nullable wrapper; a null reference already means unset.
		/// </summary>
		private string _get_nick;
		
		private int? _lost_cid;
		
		private string _lost_nick;
		
		private int? _chip_equip_id;
		
		private int? _created;
		
		/// <summary>
		/// Kept nullable like the others, but unlike them the op_id property exposes this
		/// nullability directly.
		/// </summary>
		private int? _op_id;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public ChPetBaowuChipLog() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip"; 
                gs_PBMsgInfo.strMsgName = "ChPetBaowuChipLog"; 
                gs_PBMsgInfo.tpCreateMsg = typeof(ChPetBaowuChipLog);					 
                
				
				PBBase.CPBFieldInfo fldInfo = null;
				
				
				fldInfo = new PBBase.CPBFieldInfo(1, "get_cid",
                      	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				
				
				// String fields use typeof(string) and PBDT_STRING with the same false/false flags
				// as the int32 scalars.
				fldInfo = new PBBase.CPBFieldInfo(2, "get_nick",
                      	false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				
				
				fldInfo = new PBBase.CPBFieldInfo(3, "lost_cid",
                      	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				
				
				fldInfo = new PBBase.CPBFieldInfo(4, "lost_nick",
                      	false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				
				
				fldInfo = new PBBase.CPBFieldInfo(5, "chip_equip_id",
                      	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				
				
				// created is registered as a 32-bit int, like the other numeric fields.
				fldInfo = new PBBase.CPBFieldInfo(6, "created",
                      	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				
				
				// op_id is the only scalar field in this file registered with the second boolean
				// flag true. The two list fields set that flag too.
				fldInfo = new PBBase.CPBFieldInfo(7, "op_id",
                      	false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				
			


                gs_PBMsgInfo.AddFldInfoFinished();
            }

			return gs_PBMsgInfo;			
		}
			
		
		public int get_cid 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			get{ return this._get_cid!=null?(int)this._get_cid:default(int);}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			set{ this._get_cid = value;}
		}
		
		
		/// <summary>
		/// Returns null when unset; there is no empty-string default, unlike the int getters, which
		/// fall back to 0.
		/// </summary>
		public string get_nick 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			get{ return this._get_nick;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			set{ this._get_nick = value;}
		}
		
		
		public int lost_cid 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			get{ return this._lost_cid!=null?(int)this._lost_cid:default(int);}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			set{ this._lost_cid = value;}
		}
		
		
		public string lost_nick 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			get{ return this._lost_nick;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			set{ this._lost_nick = value;}
		}
		
		
		public int chip_equip_id 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			get{ return this._chip_equip_id!=null?(int)this._chip_equip_id:default(int);}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			set{ this._chip_equip_id = value;}
		}
		
		
		public int created 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			get{ return this._created!=null?(int)this._created:default(int);}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			set{ this._created = value;}
		}
		
		
		/// <summary>
		/// Typed int? rather than int, so a reader can tell an unset op_id (null) from an op_id set
		/// to 0.
		/// </summary>
		public int? op_id 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			get{ return this._op_id;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			set{ this._op_id = value;}
		}
		
		
    }
    
    /// <summary>
    /// Message with no fields of its own, only a name and a descriptor.
    /// </summary>
    public class C2M_BAOWU_CHIP_ROB_LOG_GET : PBBase.IPBData 
    {   
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public C2M_BAOWU_CHIP_ROB_LOG_GET() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip"; 
                gs_PBMsgInfo.strMsgName = "C2M_BAOWU_CHIP_ROB_LOG_GET"; 
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BAOWU_CHIP_ROB_LOG_GET);					 
                
			


                // Finishing with zero registered fields is allowed here; the descriptor carries
                // only the package, name and type.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

			return gs_PBMsgInfo;			
		}
			
		
    }
    
    /// <summary>
    /// Holds field 1, a list of ChPetBaowuChipLog entries. Building its descriptor also builds
    /// ChPetBaowuChipLog's descriptor through the nested GetPBMsgInfo call.
    /// </summary>
    public class M2C_BAOWU_CHIP_ROB_LOG_GET : PBBase.IPBData 
    {   
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		
		private List<ChPetBaowuChipLog> _arr_chip_trace_log;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public M2C_BAOWU_CHIP_ROB_LOG_GET() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip"; 
                gs_PBMsgInfo.strMsgName = "M2C_BAOWU_CHIP_ROB_LOG_GET"; 
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BAOWU_CHIP_ROB_LOG_GET);					 
                
				
				PBBase.CPBFieldInfo fldInfo = null;
				
				
				// Same list pattern as arr_baowu_chip: both flags are true, the element descriptor
				// is nested, and the wire type is PBDT_MESSAGE.
				fldInfo = new PBBase.CPBFieldInfo(1, "arr_chip_trace_log",
				      	true, true, ChPetBaowuChipLog.GetPBMsgInfo(), typeof(List<ChPetBaowuChipLog>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				
			


                gs_PBMsgInfo.AddFldInfoFinished();
            }

			return gs_PBMsgInfo;			
		}
			
		
		/// <summary>
		/// Null until assigned; the setter keeps the caller's list reference, so later changes to
		/// that list show through this property.
		/// </summary>
		public List<ChPetBaowuChipLog> arr_chip_trace_log  
		{
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		    get{ return this._arr_chip_trace_log;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			set{ this._arr_chip_trace_log = value ; }
		}
		
    }
    
    /// <summary>
    /// Message with a single int32 field, use_num, registered as number 1.
    /// </summary>
    public class C2M_BAOWU_CHIP_OPEN_MIANZHAN : PBBase.IPBData 
    {   
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		
		
		private int? _use_num;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public C2M_BAOWU_CHIP_OPEN_MIANZHAN() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PackChPetBaowuChip"; 
                gs_PBMsgInfo.strMsgName = "C2M_BAOWU_CHIP_OPEN_MIANZHAN"; 
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BAOWU_CHIP_OPEN_MIANZHAN);					 
                
				
				PBBase.CPBFieldInfo fldInfo = null;
				
				
				fldInfo = new PBBase.CPBFieldInfo(1, "use_num",
                      	false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				
			


                gs_PBMsgInfo.AddFldInfoFinished();
            }

			return gs_PBMsgInfo;			
		}
			
		
		/// <summary>
		/// Reads 0 when never assigned; a caller that needs a nonzero value must set it explicitly.
		/// </summary>
		public int use_num 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			get{ return this._use_num!=null?(int)this._use_num:default(int);}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
			set{ this._use_num = value;}
		}
		
		
    }
}
