/*
 * Defines three relive messages for the PBBase message layer. Each class keeps its values in
 * private fields. On the first call to its static GetPBMsgInfo, each class builds one shared
 * CPBMessageInfo that names the package and message, records the type to create, and lists each
 * field by number, name and data type. M2C_RELIVE_RELIVE carries six fields, C2M_RELIVE_PK_RELIVE
 * carries none, and M2C_RELIVE_PK_RELIVE carries one string.
 */
using PBBase;
namespace PackRelive
{
	//msg define
	//////////////////////////////////////////////////
	public class M2C_RELIVE_RELIVE : IPBData
    {
	   /// <summary>
	   /// Reading any int or ulong property here before it is set calls Value on a null nullable
	   /// and throws InvalidOperationException; the nullable backing field records whether a value
	   /// was ever assigned.
	   /// </summary>
	   public int scene_ins_id{get {return _scene_ins_id.Value;} set{_scene_ins_id = value;}}
      private static CPBMessageInfo gs_PBMsgInfo;
      private int? _scene_ins_id;
	   public int aoi_id{get {return _aoi_id.Value;} set{_aoi_id = value;}}
      private int? _aoi_id;
	   public int hp{get {return _hp.Value;} set{_hp = value;}}
      private int? _hp;
	   public int hp2{get {return _hp2.Value;} set{_hp2 = value;}}
      private int? _hp2;
	   public int hp3{get {return _hp3.Value;} set{_hp3 = value;}}
      private int? _hp3;
	   public ulong protect_expire{get {return _protect_expire.Value;} set{_protect_expire = value;}}
      private ulong? _protect_expire;
		public M2C_RELIVE_RELIVE()
		{
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// The info is built once and cached in the static field, so later calls return the
			// same instance; field numbers 1 to 6 follow the property order.
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackRelive";
				gs_PBMsgInfo.strMsgName = "M2C_RELIVE_RELIVE";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_RELIVE_RELIVE);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "scene_ins_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "hp", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, "hp2", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, "hp3", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false));
				// protect_expire is registered as unsigned 64-bit to match its ulong property,
				// while the other five fields are signed 32-bit.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(6, "protect_expire", false, false, null, typeof(ulong), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}    };
	//////////////////////////////////////////////////
	public class C2M_RELIVE_PK_RELIVE : IPBData
    {
      private static CPBMessageInfo gs_PBMsgInfo;
		public C2M_RELIVE_PK_RELIVE()
		{
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackRelive";
				gs_PBMsgInfo.strMsgName = "C2M_RELIVE_PK_RELIVE";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_RELIVE_PK_RELIVE);
				// The info is finished at once with no fields added, matching a class with no
				// properties.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}    };
	//////////////////////////////////////////////////
	public class M2C_RELIVE_PK_RELIVE : IPBData
    {
	   /// <summary>
	   /// This string property has no nullable wrapper, so reading it unset gives null rather than
	   /// throwing.
	   /// </summary>
	   public string token{get {return _token;} set{_token = value;}}
      private static CPBMessageInfo gs_PBMsgInfo;
      private string _token;
		public M2C_RELIVE_PK_RELIVE()
		{
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackRelive";
				gs_PBMsgInfo.strMsgName = "M2C_RELIVE_PK_RELIVE";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_RELIVE_PK_RELIVE);
				// Unlike every int field above, this string field passes true as the fourth
				// argument.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "token", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}    };
}
