/*
 * Defines two outdoor messages for the PBBase message layer: one carries a task type plus linwei
 * and jiebiao task payloads, the other carries a scene id. Each class keeps its values in private
 * backing fields behind properties. Its static GetPBMsgInfo builds a CPBMessageInfo schema that
 * lists every field's number, name lookup, CLR type and wire data type, and caches it in
 * gs_PBMsgInfo. Message-typed fields take their schema from the nested class's own GetPBMsgInfo.
 */
using PBBase;

namespace PackOutdoor
{
	public class M2C_OUTDOOR_GET_TASK_INFO : IPBData
	{
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Nullable so an unset value stays distinct from 0; the task_type getter reads .Value, so
        /// reading it before any assignment throws InvalidOperationException.
        /// </summary>
        private int? _task_type;

        /// <summary>
        /// Reference-typed payloads start as null because the constructor is empty; they are
        /// registered below as fields 2 and 3 with wire type PBDT_MESSAGE.
        /// </summary>
        private PackLinwei.PKM2C_LINWEI_TASK_GET _linwei;

        private PackJb.JBTask _jiebiao;
        public int task_type
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._task_type.Value; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._task_type = value; }
        }


        public PackLinwei.PKM2C_LINWEI_TASK_GET linwei
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._linwei; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._linwei = value; }
        }


        public PackJb.JBTask jiebiao
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._jiebiao; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._jiebiao = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
		public M2C_OUTDOOR_GET_TASK_INFO()
		{
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo fldInfo;
			// Lazy build: the schema is created only while the cache is null, so the first call
			// constructs it and every later call returns that same instance.
			bool is_create_msg = (gs_PBMsgInfo == null);
			if (is_create_msg)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142226);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142588);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_OUTDOOR_GET_TASK_INFO);
				// Arguments run: field number, name lookup, two flags, nested schema (null for a
				// scalar), CLR type, wire type and two more flags; here field 1 is a plain int32.
				fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114960), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Message fields pass the nested class's GetPBMsgInfo(), which returns that
				// class's cached schema or builds it first; the fourth argument is true here,
				// unlike the int field 1.
				fldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142642), false, true, PackLinwei.PKM2C_LINWEI_TASK_GET.GetPBMsgInfo(), typeof(PackLinwei.PKM2C_LINWEI_TASK_GET), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142658), false, true, PackJb.JBTask.GetPBMsgInfo(), typeof(PackJb.JBTask), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Called last, after all three fields are added, so any new field must be
				// registered before this line.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
	public class C2M_OUTDOOR_TREASURE_POS : IPBData
	{
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Same pattern as task_type: the scene_id getter throws InvalidOperationException if it is
        /// read before it is set.
        /// </summary>
        private int? _scene_id;
        public int scene_id
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._scene_id.Value; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._scene_id = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
		public C2M_OUTDOOR_TREASURE_POS()
		{
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo fldInfo;
			bool is_create_msg = (gs_PBMsgInfo == null);
			if (is_create_msg)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				// Both classes in this file pass 142226 for the package name; only the
				// message-name argument differs per class.
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142226);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142676);
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_OUTDOOR_TREASURE_POS);
				fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18052), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
