/*
 * Defines a chat message whose values sit in nullable or reference backing fields, with its field
 * layout described by one shared CPBMessageInfo. GetPBMsgInfo builds that descriptor on the first
 * call: it records the package name, the message name, the type to instantiate and one
 * CPBFieldInfo per field, then calls AddFldInfoFinished. Later calls return the same cached
 * object. Each descriptor field name matches a property name, and the two CHAT_PERSON fields
 * attach that type's own descriptor. The properties read and write their backing fields directly,
 * with no checks.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackChat
{
	public class B2C_CHAT : IPBData
	{
		/// <summary>
		/// Descriptor cache for this type; it stays null until the first GetPBMsgInfo call and is
		/// shared by every instance after that.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;

		private string _chat_content;
		/// <summary>
		/// Nullable so that an unset value can be told apart from zero; the chat_type getter
		/// unwraps it.
		/// </summary>
		private byte? _chat_type;
		private CHAT_PERSON _sender;
		private CHAT_PERSON _receiver;
		private bool? _bLeaveWord;
		private bool? _bGangCmd;
		private bool? _bItemProhibit;
		private string _voice_id;
		private bool? _bTeamInvite;
		private bool? _isonline_send;
		private string _langid;
		private List<string> _langparams;
		private string _langid_new;
		private int? _hongbao_id;
		private int? _hongbao_gold;
		private int? _hongbao_expire_sec;
		private int? _chat_timestamp;
		private int? _hongbao_sort_id;
		private int? _hongbao_equip_id;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_CHAT()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "Chat";
				gs_PBMsgInfo.strMsgName = "B2C_CHAT";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHAT);
				// Each entry gives the field number, the name, two flags, a nested descriptor or
				// null, the CLR type, a numeric code and two more flags. In this list the code
				// always pairs with the CLR type: string 20, byte 14, CHAT_PERSON 21, bool 17, int
				// 12.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "chat_content", false, false, null, typeof(string), 20, false, false));
				// Fields 1 and 2 are the only entries here whose second flag is false, and their
				// properties are the only ones that expose non-nullable values.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "chat_type", false, false, null, typeof(byte), 14, false, false));
				// The nested CHAT_PERSON descriptor is fetched here and attached to this field;
				// receiver fetches it again.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "sender", false, true, CHAT_PERSON.GetPBMsgInfo(), typeof(CHAT_PERSON), 21, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, "receiver", false, true, CHAT_PERSON.GetPBMsgInfo(), typeof(CHAT_PERSON), 21, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, "bLeaveWord", false, true, null, typeof(bool), 17, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(6, "bGangCmd", false, true, null, typeof(bool), 17, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(7, "bItemProhibit", false, true, null, typeof(bool), 17, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(8, "voice_id", false, true, null, typeof(string), 20, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(9, "bTeamInvite", false, true, null, typeof(bool), 17, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(10, "isonline_send", false, true, null, typeof(bool), 17, false, false));
				// Numbering jumps from 10 to 13 here, so a field's number is the value passed, not
				// its position in this list; keep existing numbers when adding fields.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(13, "langid", false, true, null, typeof(string), 20, false, false));
				// This is the only entry with the first flag true and the only one whose CLR type
				// is a List; its string elements use the same code, 20, as the other string
				// fields.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(14, "langparams", true, true, null, typeof(List<string>), 20, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(15, "langid_new", false, true, null, typeof(string), 20, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(16, "hongbao_id", false, true, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(17, "hongbao_gold", false, true, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(18, "hongbao_expire_sec", false, true, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(19, "chat_timestamp", false, true, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(20, "hongbao_sort_id", false, true, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(21, "hongbao_equip_id", false, true, null, typeof(int), 12, false, false));
				// Called once, after every field has been added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public string chat_content
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _chat_content; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _chat_content = value; }
		}

		public byte chat_type
		{
			// Reading chat_type before it has been assigned throws InvalidOperationException. The
			// setter always stores a value, so the property can never reset it to null.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _chat_type.Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _chat_type = value; }
		}

		public CHAT_PERSON sender
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _sender; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _sender = value; }
		}

		public CHAT_PERSON receiver
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _receiver; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _receiver = value; }
		}

		/// <summary>
		/// Like the other bool? properties, this returns null until it is set, so callers must
		/// handle null separately from false.
		/// </summary>
		public bool? bLeaveWord
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _bLeaveWord; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _bLeaveWord = value; }
		}

		public bool? bGangCmd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _bGangCmd; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _bGangCmd = value; }
		}

		public bool? bItemProhibit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _bItemProhibit; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _bItemProhibit = value; }
		}

		public string voice_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _voice_id; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _voice_id = value; }
		}

		public bool? bTeamInvite
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _bTeamInvite; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _bTeamInvite = value; }
		}

		public bool? isonline_send
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _isonline_send; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _isonline_send = value; }
		}

		public string langid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _langid; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _langid = value; }
		}

		/// <summary>
		/// Returns the stored list itself, so a caller's changes alter this message's list; it is
		/// null until assigned.
		/// </summary>
		public List<string> langparams
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _langparams; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _langparams = value; }
		}

		public string langid_new
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _langid_new; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _langid_new = value; }
		}

		/// <summary>
		/// This and the following int? properties return null while unset, unlike chat_type.
		/// </summary>
		public int? hongbao_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _hongbao_id; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _hongbao_id = value; }
		}

		public int? hongbao_gold
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _hongbao_gold; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _hongbao_gold = value; }
		}

		public int? hongbao_expire_sec
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _hongbao_expire_sec; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _hongbao_expire_sec = value; }
		}

		public int? chat_timestamp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _chat_timestamp; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _chat_timestamp = value; }
		}

		public int? hongbao_sort_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _hongbao_sort_id; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _hongbao_sort_id = value; }
		}

		public int? hongbao_equip_id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _hongbao_equip_id; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _hongbao_equip_id = value; }
		}
	}
}
