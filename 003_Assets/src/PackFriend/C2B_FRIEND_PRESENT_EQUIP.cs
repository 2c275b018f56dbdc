/*
 * Defines a message with five fields: the string friend_unique_key, three integers (equip_id,
 * equip_num and ch_equip_id) and the string content. GetPBMsgInfo registers them in field-number
 * order, 1 to 5, on the first call and caches the result in gs_PBMsgInfo. The integers are kept in
 * nullable backing fields but exposed as plain int properties, so each must be set before it is
 * read.
 */
namespace PackFriend
{
	public class C2B_FRIEND_PRESENT_EQUIP : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private string _friend_unique_key;

		/// <summary>
		/// Null means the value was never assigned. The property setter stores a value, and the
		/// getter unwraps it with .Value.
		/// </summary>
		private int? _equip_id;

		private int? _equip_num;

		private int? _ch_equip_id;

		private string _content;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2B_FRIEND_PRESENT_EQUIP()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FRIEND_PRESENT_EQUIP);
				gs_PBMsgInfo.strMsgName = "C2B_FRIEND_PRESENT_EQUIP";
				gs_PBMsgInfo.strPkgName = "PackFriend";
				fieldInfo = new PBBase.CPBFieldInfo(1, "friend_unique_key", false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// The integer fields are registered with typeof(int), not int?, so the descriptor
				// names the unwrapped type that the equip_id, equip_num and ch_equip_id properties
				// expose.
				fieldInfo = new PBBase.CPBFieldInfo(2, "equip_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(3, "equip_num", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(4, "ch_equip_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// content is the only field in this message whose fourth argument is true;
				// friend_unique_key, which is also a string, passes false there.
				fieldInfo = new PBBase.CPBFieldInfo(5, "content", false, true, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public string friend_unique_key
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _friend_unique_key;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_friend_unique_key = value;
			}
		}

		public int equip_id
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// If equip_id has never been set, _equip_id is null and .Value throws
				// InvalidOperationException. For example, reading equip_id on a fresh instance
				// fails, but after equip_id = 7 it returns 7.
				return _equip_id.Value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_equip_id = value;
			}
		}

		public int equip_num
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Same rule as equip_id: reading before any assignment throws
				// InvalidOperationException.
				return _equip_num.Value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_equip_num = value;
			}
		}

		public int ch_equip_id
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Same rule again. Although ch_equip_id is exposed as int, it has no default of 0.
				return _ch_equip_id.Value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_ch_equip_id = value;
			}
		}

		public string content
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Returns null until set, whereas the integer properties throw.
				return _content;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_content = value;
			}
		}
	}
}
