/*
 * Declares wire-message classes for the PackBestTeam package, each implementing PBBase.IPBData and
 * describing its own layout to the PBBase serializer. Each class keeps one static CPBMessageInfo,
 * built lazily on the first GetPBMsgInfo call. That build sets the package name, the message name
 * and the type to instantiate, registers each field with its tag number, name, CLR type and
 * PBMSG_DATATYPE, and then calls AddFldInfoFinished. Properties are thin wrappers over private
 * backing fields, and integer fields are stored as nullable ints. Five of the eight classes
 * register no fields at all, so their descriptors carry only a name and a type.
 */
using System;

namespace PackBestTeam
{
    #region GC
    /// <summary>
    /// Carries four nested time_info values plus an int level; time_info's own descriptor is pulled
    /// in while this one is built.
    /// </summary>
    public class B2C_BEST_TEAM_GET_TIME_INFO : PBBase.IPBData
    {

        /// <summary>
        /// Null until GetPBMsgInfo first runs; from then on the same descriptor object is returned
        /// to every caller.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        private time_info _baoming;
        private time_info _chusai;
        private time_info _juesai;
        private time_info _show;
        /// <summary>
        /// Nullable so an unassigned level stays null rather than 0; the level getter depends on
        /// this through .Value.
        /// </summary>
        private int? _level;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_BEST_TEAM_GET_TIME_INFO()
        {
        }
        /// <summary>
        /// Builds the descriptor once and returns the cached instance afterwards; nested time_info
        /// fields call time_info.GetPBMsgInfo during the build.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            
            // The null check is the only guard, so the field registration below runs just on the
            // first call that finds the cache empty.
            if (gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.strMsgName = "B2C_BEST_TEAM_GET_TIME_INFO";
				// Stores the concrete type of this class on the descriptor alongside its package
				// and message names.
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_BEST_TEAM_GET_TIME_INFO);

                // Tags 1 to 4 are message-typed fields: each passes time_info's descriptor and
                // typeof(time_info) with PBDT_MESSAGE, and the tag numbers follow declaration
                // order.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo((int)1, "baoming", 
								false, false, time_info.GetPBMsgInfo(), typeof(time_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
				gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo((int)2, "chusai", 
								false, false, time_info.GetPBMsgInfo(), typeof(time_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
				gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo((int)3, "juesai", 
								false, false, time_info.GetPBMsgInfo(), typeof(time_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
				gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo((int)4, "show", 
								false, false, time_info.GetPBMsgInfo(), typeof(time_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
				// Tag 5 is a scalar, so the nested-descriptor argument is null and the type pair
				// is int with PBDT_INT32.
				gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo((int)5, "level", 
								false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));

				// Closes registration and must follow every AddFldInfo call for this message;
				// adding a field after it would put that field outside the finished set.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

        public time_info baoming
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _baoming; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _baoming = value; }
        }

        public time_info chusai
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _chusai; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _chusai = value; }
        }

        public time_info juesai
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _juesai; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _juesai = value; }
        }

        public time_info show
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _show; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _show = value; }
        }

        /// <summary>
        /// Returns a plain int even though storage is nullable, which makes an unset level
        /// impossible to detect through this property.
        /// </summary>
        public int level
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _level.Value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _level = value; }
        }
    }
	/// <summary>
	/// Holds an int sort_id and two strings, code and title, under tags 1, 2 and 3.
	/// </summary>
	public class C2M_BEST_TEAM_CREATE_TEAM : PBBase.IPBData
    {

        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Nullable backing again; sort_id reads through .Value and throws until assigned.
        /// </summary>
        private int? _sort_id;
        private string _code;
        private string _title;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_BEST_TEAM_CREATE_TEAM()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            
            if (gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.strMsgName = "C2M_BEST_TEAM_CREATE_TEAM";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BEST_TEAM_CREATE_TEAM);

                // Scalar field at tag 1: no nested descriptor, int with PBDT_INT32.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo((int)1, "sort_id", 
								false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				// code is registered with its second boolean flag set to true, while title below
				// uses false for both flags; that flag is the only difference between the two
				// string registrations.
				gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo((int)2, "code", 
								false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
				gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo((int)3, "title", 
								false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

        /// <summary>
        /// The getter throws InvalidOperationException if _sort_id was never set, because it reads
        /// .Value on a null nullable.
        /// </summary>
        public int sort_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _sort_id.Value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _sort_id = value; }
        }

        /// <summary>
        /// Plain reference field: reading it before assignment yields null and does not throw,
        /// unlike sort_id.
        /// </summary>
        public string code
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _code; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _code = value; }
        }

        public string title
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _title; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _title = value; }
        }
    }
	/// <summary>
	/// Has no fields of its own; an instance is identified solely by the message name and type
	/// stored on its descriptor.
	/// </summary>
	public class M2C_BEST_TEAM_CREATE_TEAM : PBBase.IPBData
    {

        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_BEST_TEAM_CREATE_TEAM()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            
            if (gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.strMsgName = "M2C_BEST_TEAM_CREATE_TEAM";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BEST_TEAM_CREATE_TEAM);


				// Called with zero registered fields, so registration is still formally closed for
				// this message.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

    }
	/// <summary>
	/// Holds an int team_id and a string code under tags 1 and 2.
	/// </summary>
	public class C2M_BEST_TEAM_JOIN_TEAM : PBBase.IPBData
    {

        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Null until assigned; team_id's getter reads .Value and throws InvalidOperationException
        /// while it is null.
        /// </summary>
        private int? _team_id;
        private string _code;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_BEST_TEAM_JOIN_TEAM()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            
            if (gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.strMsgName = "C2M_BEST_TEAM_JOIN_TEAM";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BEST_TEAM_JOIN_TEAM);

                // team_id is an int32 scalar at tag 1 with no nested descriptor.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo((int)1, "team_id", 
								false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				// Uses the same flag pair (false, true) as code in C2M_BEST_TEAM_CREATE_TEAM, so
				// both messages register code identically apart from its tag.
				gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo((int)2, "code", 
								false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

        /// <summary>
        /// Reading team_id on an instance whose backing field was never written throws
        /// InvalidOperationException instead of returning 0.
        /// </summary>
        public int team_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _team_id.Value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _team_id = value; }
        }

        public string code
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _code; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _code = value; }
        }
    }
	/// <summary>
	/// Field-less message paired by name with C2M_BEST_TEAM_JOIN_TEAM; its descriptor registers no
	/// fields.
	/// </summary>
	public class M2C_BEST_TEAM_JOIN_TEAM : PBBase.IPBData
    {

        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_BEST_TEAM_JOIN_TEAM()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            
            if (gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.strMsgName = "M2C_BEST_TEAM_JOIN_TEAM";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BEST_TEAM_JOIN_TEAM);


				// Called with no AddFldInfo calls before it, as in the other empty messages here.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

    }
	/// <summary>
	/// Declares no properties or backing fields, so the instance carries no data beyond its type.
	/// </summary>
	public class C2M_BEST_TEAM_QUIT_TEAM : PBBase.IPBData
    {

        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_BEST_TEAM_QUIT_TEAM()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            
            if (gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.strMsgName = "C2M_BEST_TEAM_QUIT_TEAM";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BEST_TEAM_QUIT_TEAM);


				// Closes an empty field list, and the descriptor is cached after the first call
				// like the others.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

    }
	/// <summary>
	/// Field-less message whose descriptor carries only the package name, message name and type.
	/// </summary>
	public class M2C_BEST_TEAM_QUIT_TEAM : PBBase.IPBData
    {

        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_BEST_TEAM_QUIT_TEAM()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            
            if (gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.strMsgName = "M2C_BEST_TEAM_QUIT_TEAM";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BEST_TEAM_QUIT_TEAM);


				// Reached only on the first call, once the empty descriptor has been created and
				// named.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

    }
	/// <summary>
	/// Last class in the region; like the quit messages, it declares no fields.
	/// </summary>
	public class C2M_BEST_TEAM_DISBAND_TEAM : PBBase.IPBData
    {

        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_BEST_TEAM_DISBAND_TEAM()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            
            if (gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.strMsgName = "C2M_BEST_TEAM_DISBAND_TEAM";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BEST_TEAM_DISBAND_TEAM);


				// Finishes a descriptor with no fields, and later calls skip straight to the
				// return below.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

    }
	#endregion
}
