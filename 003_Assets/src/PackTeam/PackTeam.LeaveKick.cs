/*
 * Declares the PackTeam message classes for the team requests and replies: robot request, join,
 * leave, kick and password reset. Each class implements PBBase.IPBData and has a static
 * GetPBMsgInfo method. That method builds one CPBMessageInfo per class on its first call and
 * returns the same instance on every later call. The info holds the package name, the message
 * name, the type used to create instances, and one CPBFieldInfo per field, added in field-number
 * order before AddFldInfoFinished. Instances only hold values, and their getters read backing
 * fields that stay unset until assigned.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace PackTeam {

	#region Messages


	/// <summary>
	/// Has no fields, so its message info is finished with an empty field list.
	/// </summary>
	public class C2M_TEAM_REQ_ROBOT : PBBase.IPBData {

		/// <summary>
		/// Stays null until the first GetPBMsgInfo call. After that, every instance of this class
		/// shares the same object.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		public C2M_TEAM_REQ_ROBOT() {
		}

		/// <summary>
		/// Builds the info lazily: the null check makes only the first call create and fill it.
		/// Callers must take the result from here and not read the field directly.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTeam";
				gs_PBMsgInfo.strMsgName = "C2M_TEAM_REQ_ROBOT";
				gs_PBMsgInfo.tpCreateMsg = typeof( C2M_TEAM_REQ_ROBOT );
				// Called after all AddFldInfo calls, which here means after none, so the info is
				// closed even though it has no fields.
				gs_PBMsgInfo.AddFldInfoFinished( );
			}

			return gs_PBMsgInfo;
		}
	}


	public class M2C_TEAM_JOIN_TEAM : PBBase.IPBData {

		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// Nullable, so an unassigned id stays distinct from an assigned zero.
		/// </summary>
		private uint? _id;

		public M2C_TEAM_JOIN_TEAM() {
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTeam";
				gs_PBMsgInfo.strMsgName = "M2C_TEAM_JOIN_TEAM";
				gs_PBMsgInfo.tpCreateMsg = typeof( M2C_TEAM_JOIN_TEAM );
				PBBase.CPBFieldInfo tmpFldInfo = null;
				// Field 1 is named "id" and typed uint to match the property below. Keep the name
				// and type in step with the property if either changes.
				tmpFldInfo = new PBBase.CPBFieldInfo( 1, "id", false, false, null, typeof( uint ), 0x10, false, false );
				gs_PBMsgInfo.AddFldInfo( tmpFldInfo );
				gs_PBMsgInfo.AddFldInfoFinished( );
			}

			return gs_PBMsgInfo;
		}

		/// <summary>
		/// Reading before any assignment throws InvalidOperationException, because the getter takes
		/// .Value of an empty uint?.
		/// </summary>
		public uint id {
			get {
				return this._id.Value;
			}
			set {
				this._id = value;
			}
		}
	}


	/// <summary>
	/// Same single uint field layout as M2C_TEAM_JOIN_TEAM.
	/// </summary>
	public class C2M_TEAM_LEAVE_TEAM : PBBase.IPBData {

		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		private uint? _id;

		public C2M_TEAM_LEAVE_TEAM() {
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTeam";
				gs_PBMsgInfo.strMsgName = "C2M_TEAM_LEAVE_TEAM";
				gs_PBMsgInfo.tpCreateMsg = typeof( C2M_TEAM_LEAVE_TEAM );
				PBBase.CPBFieldInfo tmpFldInfo = null;
				tmpFldInfo = new PBBase.CPBFieldInfo( 1, "id", false, false, null, typeof( uint ), 0x10, false, false );
				gs_PBMsgInfo.AddFldInfo( tmpFldInfo );
				gs_PBMsgInfo.AddFldInfoFinished( );
			}

			return gs_PBMsgInfo;
		}

		public uint id {
			get {
				return this._id.Value;
			}
			set {
				this._id = value;
			}
		}
	}


	/// <summary>
	/// Holds the same single id field as C2M_TEAM_LEAVE_TEAM, under its own message name.
	/// </summary>
	public class M2C_TEAM_LEAVE_TEAM : PBBase.IPBData {

		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		private uint? _id;

		public M2C_TEAM_LEAVE_TEAM() {
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTeam";
				gs_PBMsgInfo.strMsgName = "M2C_TEAM_LEAVE_TEAM";
				gs_PBMsgInfo.tpCreateMsg = typeof( M2C_TEAM_LEAVE_TEAM );
				PBBase.CPBFieldInfo tmpFldInfo = null;
				tmpFldInfo = new PBBase.CPBFieldInfo( 1, "id", false, false, null, typeof( uint ), 0x10, false, false );
				gs_PBMsgInfo.AddFldInfo( tmpFldInfo );
				gs_PBMsgInfo.AddFldInfoFinished( );
			}

			return gs_PBMsgInfo;
		}

		public uint id {
			get {
				return this._id.Value;
			}
			set {
				this._id = value;
			}
		}
	}


	public class C2M_TEAM_KICK : PBBase.IPBData {

		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		private uint? _id;
		/// <summary>
		/// Like _id, stays empty until kick_gcid is set.
		/// </summary>
		private ulong? _kick_gcid;

		public C2M_TEAM_KICK() {
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTeam";
				gs_PBMsgInfo.strMsgName = "C2M_TEAM_KICK";
				gs_PBMsgInfo.tpCreateMsg = typeof( C2M_TEAM_KICK );
				PBBase.CPBFieldInfo tmpFldInfo = null;
				tmpFldInfo = new PBBase.CPBFieldInfo( 1, "id", false, false, null, typeof( uint ), 0x10, false, false );
				gs_PBMsgInfo.AddFldInfo( tmpFldInfo );
				// Field 2 is registered after field 1, so the descriptors are added in
				// field-number order. It is typed ulong to match kick_gcid.
				tmpFldInfo = new PBBase.CPBFieldInfo( 2, "kick_gcid", false, false, null, typeof( ulong ), 0x13, false, false );
				gs_PBMsgInfo.AddFldInfo( tmpFldInfo );
				gs_PBMsgInfo.AddFldInfoFinished( );
			}

			return gs_PBMsgInfo;
		}

		public uint id {
			get {
				return this._id.Value;
			}
			set {
				this._id = value;
			}
		}

		/// <summary>
		/// Throws InvalidOperationException if read before being set. A kick message therefore
		/// needs both id and kick_gcid assigned before either is read.
		/// </summary>
		public ulong kick_gcid {
			get {
				return this._kick_gcid.Value;
			}
			set {
				this._kick_gcid = value;
			}
		}
	}


	/// <summary>
	/// Same two fields and numbers as C2M_TEAM_KICK. Any change to one layout likely needs the same
	/// change in the other.
	/// </summary>
	public class M2C_TEAM_KICK : PBBase.IPBData {

		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		private uint? _id;
		private ulong? _kick_gcid;

		public M2C_TEAM_KICK() {
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTeam";
				gs_PBMsgInfo.strMsgName = "M2C_TEAM_KICK";
				gs_PBMsgInfo.tpCreateMsg = typeof( M2C_TEAM_KICK );
				PBBase.CPBFieldInfo tmpFldInfo = null;
				tmpFldInfo = new PBBase.CPBFieldInfo( 1, "id", false, false, null, typeof( uint ), 0x10, false, false );
				gs_PBMsgInfo.AddFldInfo( tmpFldInfo );
				tmpFldInfo = new PBBase.CPBFieldInfo( 2, "kick_gcid", false, false, null, typeof( ulong ), 0x13, false, false );
				gs_PBMsgInfo.AddFldInfo( tmpFldInfo );
				gs_PBMsgInfo.AddFldInfoFinished( );
			}

			return gs_PBMsgInfo;
		}

		public uint id {
			get {
				return this._id.Value;
			}
			set {
				this._id = value;
			}
		}

		public ulong kick_gcid {
			get {
				return this._kick_gcid.Value;
			}
			set {
				this._kick_gcid = value;
			}
		}
	}


	public class C2M_TEAM_RESET_PASSWD : PBBase.IPBData {

		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// A plain string reference, so it is null until assigned rather than empty.
		/// </summary>
		private string _code;

		public C2M_TEAM_RESET_PASSWD() {
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTeam";
				gs_PBMsgInfo.strMsgName = "C2M_TEAM_RESET_PASSWD";
				gs_PBMsgInfo.tpCreateMsg = typeof( C2M_TEAM_RESET_PASSWD );
				PBBase.CPBFieldInfo tmpFldInfo = null;
				// This descriptor passes true as its fourth argument, where every other field in
				// these classes passes false.
				tmpFldInfo = new PBBase.CPBFieldInfo( 1, "code", false, true, null, typeof( string ), 0x14, false, false );
				gs_PBMsgInfo.AddFldInfo( tmpFldInfo );
				gs_PBMsgInfo.AddFldInfoFinished( );
			}

			return gs_PBMsgInfo;
		}

		/// <summary>
		/// Unlike the numeric getters, this returns null when unset instead of throwing.
		/// </summary>
		public string code {
			get {
				return this._code;
			}
			set {
				this._code = value;
			}
		}
	}


	/// <summary>
	/// Has no fields, like C2M_TEAM_REQ_ROBOT.
	/// </summary>
	public class M2C_TEAM_RESET_PASSWD : PBBase.IPBData {

		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

		public M2C_TEAM_RESET_PASSWD() {
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo() {
			if ( gs_PBMsgInfo == null ) {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackTeam";
				gs_PBMsgInfo.strMsgName = "M2C_TEAM_RESET_PASSWD";
				gs_PBMsgInfo.tpCreateMsg = typeof( M2C_TEAM_RESET_PASSWD );
				gs_PBMsgInfo.AddFldInfoFinished( );
			}

			return gs_PBMsgInfo;
		}
	}

	#endregion

}

#endregion Designer generated code
