/*
 * Defines seven message classes in PackChPet, each implementing IPBData and wrapping one or two
 * nullable backing fields behind int or byte properties. Each class builds a static CPBMessageInfo
 * on its first GetPBMsgInfo call, recording the package name, its own message name, its own Type
 * and one CPBFieldInfo per property in field-number order, then calls AddFldInfoFinished. Later
 * calls return that cached descriptor, so all instances of a class share it. Getters read the
 * nullable's Value, so reading a property that was never assigned throws
 * InvalidOperationException.
 */
using System.Runtime.CompilerServices;
using PBBase;
namespace PackChPet
{
	public class C2M_CH_PET_UPGRADE : IPBData
	{
        
		/// <summary>
		/// Null until the first GetPBMsgInfo call; from then on it holds the descriptor shared by
		/// every instance of this class.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		/// <summary>
		/// Nullable so that "never set" stays distinct from a set value of 0; only the setter moves
		/// it off null.
		/// </summary>
		private int? _ch_pet_id;

	
			[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_CH_PET_UPGRADE()
{
        
}
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
{
  // Lazy build: only the first call constructs the descriptor, and later calls skip straight to
  // the return and get the same object.
  if( gs_PBMsgInfo == null )
  {
    gs_PBMsgInfo = new CPBMessageInfo();
    gs_PBMsgInfo.strPkgName = @"PackChPet";
    gs_PBMsgInfo.strMsgName = @"C2M_CH_PET_UPGRADE";
    // Stores this class's own Type, so the descriptor points back at the class that owns it.
    gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_UPGRADE);
    // Field 1 carries the ch_pet_id name and is typed int to match the backing field.
    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, @"ch_pet_id", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fieldInfo);
    // Called once, after the last AddFldInfo, which closes the field list for this descriptor.
    gs_PBMsgInfo.AddFldInfoFinished();
  }
  return gs_PBMsgInfo;
}
		
		public int ch_pet_id
{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
{
 // Reads .Value, so if the setter never ran this throws InvalidOperationException instead of
 // returning 0.
 return _ch_pet_id.Value; 
}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
{
// Any int, 0 included, marks the field as set from here on.
_ch_pet_id = value;
}
}
	}
}
namespace PackChPet
{
	public class M2C_CH_PET_UPGRADE : IPBData
	{
        
		/// <summary>
		/// A separate static from the C2M class of the same name suffix, so each class keeps its
		/// own descriptor even though the field layouts match.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		private int? _ch_pet_id;
		
	    
			[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CH_PET_UPGRADE()
{
        
}
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
{
  if( gs_PBMsgInfo == null )
  {
    gs_PBMsgInfo = new CPBMessageInfo();
    gs_PBMsgInfo.strPkgName = @"PackChPet";
    gs_PBMsgInfo.strMsgName = @"M2C_CH_PET_UPGRADE";
    gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_UPGRADE);
    // Same field number, name and type as in C2M_CH_PET_UPGRADE.
    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, @"ch_pet_id", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fieldInfo);
    gs_PBMsgInfo.AddFldInfoFinished();
  }
  return gs_PBMsgInfo;
}
		
		public int ch_pet_id
{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
{
 // Throws if ch_pet_id was never assigned on this instance.
 return _ch_pet_id.Value; 
}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
{
_ch_pet_id = value;
}
}
	}
}
namespace PackChPet
{
	public class C2M_CH_PET_CHAOS : IPBData
	{
        
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		private int? _ch_pet_id;
		/// <summary>
		/// Nullable like _ch_pet_id, so each field is tracked as set or unset on its own.
		/// </summary>
		private byte? _chaos_num;
		
	    
			[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_CH_PET_CHAOS()
{
        
}
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
{
  if( gs_PBMsgInfo == null )
  {
    gs_PBMsgInfo = new CPBMessageInfo();
    gs_PBMsgInfo.strPkgName = @"PackChPet";
    gs_PBMsgInfo.strMsgName = @"C2M_CH_PET_CHAOS";
    gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_CHAOS);
    // Fields are added in field-number order: 1 for ch_pet_id here, then 2 for chaos_num below.
    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, @"ch_pet_id", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fieldInfo);
    // chaos_num is declared with typeof(byte), matching its byte backing field.
    fieldInfo = new CPBFieldInfo(2, @"chaos_num", false, false, null, typeof(byte), 14, false, false);
    gs_PBMsgInfo.AddFldInfo(fieldInfo);
    gs_PBMsgInfo.AddFldInfoFinished();
  }
  return gs_PBMsgInfo;
}
		
		public int ch_pet_id
{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
{
 return _ch_pet_id.Value; 
}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
{
_ch_pet_id = value;
}
}
		
		public byte chaos_num
{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
{
 // Throws if chaos_num was never set; once set it holds a value from 0 to 255.
 return _chaos_num.Value; 
}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
{
_chaos_num = value;
}
}
	}
	
	public class M2C_CH_PET_CHAOS : IPBData
	{
        
		/// <summary>
		/// Descriptor for M2C_CH_PET_CHAOS only, separate from the one in C2M_CH_PET_CHAOS.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		private int? _ch_pet_id;
		private byte? _chaos_num;
		
	    
			[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CH_PET_CHAOS()
{
        
}
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
{
  if( gs_PBMsgInfo == null )
  {
    gs_PBMsgInfo = new CPBMessageInfo();
    gs_PBMsgInfo.strPkgName = @"PackChPet";
    gs_PBMsgInfo.strMsgName = @"M2C_CH_PET_CHAOS";
    gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_CHAOS);
    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, @"ch_pet_id", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fieldInfo);
    // Same two-field layout as C2M_CH_PET_CHAOS, in the same order.
    fieldInfo = new CPBFieldInfo(2, @"chaos_num", false, false, null, typeof(byte), 14, false, false);
    gs_PBMsgInfo.AddFldInfo(fieldInfo);
    gs_PBMsgInfo.AddFldInfoFinished();
  }
  return gs_PBMsgInfo;
}
		
		public int ch_pet_id
{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
{
 return _ch_pet_id.Value; 
}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
{
_ch_pet_id = value;
}
}
		
		public byte chaos_num
{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
{
 // Throws if chaos_num was never assigned on this instance.
 return _chaos_num.Value; 
}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
{
_chaos_num = value;
}
}
	}
}
namespace PackChPet
{
	public class C2M_CH_PET_CHAOS_CONFIRM : IPBData
	{
        
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		private int? _ch_pet_id;
		/// <summary>
		/// Held as a nullable byte rather than a bool, so the property takes any value from 0 to
		/// 255.
		/// </summary>
		private byte? _is_replace;
		
	    
				[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_CH_PET_CHAOS_CONFIRM()
{
        
}
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
{
  if( gs_PBMsgInfo == null )
  {
    gs_PBMsgInfo = new CPBMessageInfo();
    gs_PBMsgInfo.strPkgName = @"PackChPet";
    gs_PBMsgInfo.strMsgName = @"C2M_CH_PET_CHAOS_CONFIRM";
    gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_CHAOS_CONFIRM);
    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, @"ch_pet_id", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fieldInfo);
    // is_replace is field 2 and typed byte, following ch_pet_id as field 1.
    fieldInfo = new CPBFieldInfo(2, @"is_replace", false, false, null, typeof(byte), 14, false, false);
    gs_PBMsgInfo.AddFldInfo(fieldInfo);
    gs_PBMsgInfo.AddFldInfoFinished();
  }
  return gs_PBMsgInfo;
}
		
		public int ch_pet_id
{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
{
 return _ch_pet_id.Value; 
}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
{
_ch_pet_id = value;
}
}
		
		public byte is_replace
{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
{
 // Throws if is_replace was never set; reading it does not default to 0.
 return _is_replace.Value; 
}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
{
_is_replace = value;
}
}
	}
}
namespace PackChPet
{
	public class M2C_CH_PET_BREAK_LEVEL : IPBData
	{
        
		/// <summary>
		/// Null until GetPBMsgInfo first runs for M2C_CH_PET_BREAK_LEVEL.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		private int? _ch_pet_id;
		
	    
				[MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_CH_PET_BREAK_LEVEL()
{
        
}
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
{
  if( gs_PBMsgInfo == null )
  {
    gs_PBMsgInfo = new CPBMessageInfo();
    gs_PBMsgInfo.strPkgName = @"PackChPet";
    gs_PBMsgInfo.strMsgName = @"M2C_CH_PET_BREAK_LEVEL";
    gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_BREAK_LEVEL);
    // Single-field layout, the same as in the upgrade messages.
    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, @"ch_pet_id", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fieldInfo);
    gs_PBMsgInfo.AddFldInfoFinished();
  }
  return gs_PBMsgInfo;
}
		
		public int ch_pet_id
{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
{
 // Throws InvalidOperationException when ch_pet_id was not assigned.
 return _ch_pet_id.Value; 
}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
{
_ch_pet_id = value;
}
}
	}
}
namespace PackChPet
{
	public class C2M_CH_PET_BREAK_LEVEL : IPBData
	{
        
		/// <summary>
		/// Its own cached descriptor, separate from the one in M2C_CH_PET_BREAK_LEVEL.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo = null;
		
		private int? _ch_pet_id;
		
	
			[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_CH_PET_BREAK_LEVEL()
{
        
}
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
{
  if( gs_PBMsgInfo == null )
  {
    gs_PBMsgInfo = new CPBMessageInfo();
    gs_PBMsgInfo.strPkgName = @"PackChPet";
    gs_PBMsgInfo.strMsgName = @"C2M_CH_PET_BREAK_LEVEL";
    gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_BREAK_LEVEL);
    // Field 1, ch_pet_id, typed int; this is the only field added before AddFldInfoFinished.
    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, @"ch_pet_id", false, false, null, typeof(int), 12, false, false);
    gs_PBMsgInfo.AddFldInfo(fieldInfo);
    gs_PBMsgInfo.AddFldInfoFinished();
  }
  return gs_PBMsgInfo;
}
		
		public int ch_pet_id
{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
{
 // Like the other getters, this throws if the setter was never called on this instance.
 return _ch_pet_id.Value; 
}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
{
_ch_pet_id = value;
}
}
	}
}
