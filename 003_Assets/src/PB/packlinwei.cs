/*
 * Declares message classes that implement IPBData. Each pairs its backing fields with properties
 * and a static GetPBMsgInfo that builds a CPBMessageInfo on first use. That descriptor records the
 * package name, message name, creatable type and numbered fields, and is then cached in a static
 * field. When a field holds another message, the class asks the nested class for its descriptor
 * while building its own: linweiTask pulls in linweiTaskArray and linweiTaskBase, and
 * PKM2C_LINWEI_TASK_GET pulls in linweiTask. Most scalar properties read through Value, so reading
 * one that was never set throws InvalidOperationException; the two uint? properties on
 * PKM2C_LINWEI_TASK_GET are the exceptions.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;
namespace PackLinwei
{
    /// <summary>
    /// Message with two uint counters and a list of uint values; the list is field 3.
    /// </summary>
    public class linweiTaskArray : IPBData
    {
        /// <summary>
        /// Descriptor shared by all instances of this class; it stays null until the first
        /// GetPBMsgInfo call fills it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Null means never assigned, and the property getter does not test for that before reading
        /// Value.
        /// </summary>
        private uint? _arr_total_steps;
        private uint? _arr_now_step;
        /// <summary>
        /// May stay null, since neither the constructor nor the getter creates a list.
        /// </summary>
        private List<uint> _task_list;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public linweiTaskArray()
        {
        }
        /// <summary>
        /// Builds the descriptor on the first call and returns the same cached object on later
        /// calls. Fields are added in ascending number order, and AddFldInfoFinished is called only
        /// after the last field has been added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118120);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118376);
                gs_PBMsgInfo.tpCreateMsg = typeof(linweiTaskArray);
                // Arguments are the field number, a name from the lookup call, two flags, a nested
                // descriptor (null for scalars), the CLR type, a type code and two more flags; the
                // uint and List<uint> fields of this class all use code 16.
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo((int)1u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118410), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo((int)2u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118444), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Unlike fields 1 and 2, both leading flags are true here and the CLR type is
                // List<uint>, so this entry describes the list field.
                cPBFieldInfo = new CPBFieldInfo((int)3u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118472), true, true, null, typeof(List<uint>), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
		/// <summary>
		/// Reads Value from the nullable field, so it throws InvalidOperationException when nothing
		/// was assigned.
		/// </summary>
		public uint arr_total_steps
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _arr_total_steps.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _arr_total_steps = value;
            }
        }
		public uint arr_now_step
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _arr_now_step.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _arr_now_step = value;
            }
        }
        /// <summary>
        /// Hands back the stored list reference itself, so adding to the returned list changes this
        /// message's contents.
        /// </summary>
        public List<uint> task_list
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _task_list;
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _task_list = value;
            }
        }
	}
	/// <summary>
	/// Message with three uint scalars (fields 1 to 3) and two nested messages (fields 4 and 5).
	/// </summary>
	public class linweiTask : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private uint? _task_id;
        private uint? _task_type;
        private uint? _task_pos;
        private linweiTaskArray _arr_task;
        private linweiTaskBase _base_task;
		[MethodImpl(MethodImplOptions.NoInlining)]
        public linweiTask()
        {
        }
		/// <summary>
		/// Calls the nested classes' GetPBMsgInfo while building, so their descriptors exist before
		/// this one is finished; a nested descriptor that is already cached is reused, not rebuilt.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118120);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118494);
                gs_PBMsgInfo.tpCreateMsg = typeof(linweiTask);
                // Field 1 uses the same name lookup argument as field 1 of both accept messages.
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo((int)1u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114942), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo((int)2u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114960), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo((int)3u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118518), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Fields holding nested messages pass the nested descriptor and use type code 21
                // instead of 16; field 4 sets the second flag while field 5 leaves it false.
                cPBFieldInfo = new CPBFieldInfo((int)4u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118538), false, true, linweiTaskArray.GetPBMsgInfo(), typeof(linweiTaskArray), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo((int)5u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118558), false, false, linweiTaskBase.GetPBMsgInfo(), typeof(linweiTaskBase), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
		/// <summary>
		/// Same nullable pattern as linweiTaskArray, so the getter throws when the value is unset.
		/// </summary>
		public uint task_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _task_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _task_id = value;
            }
        }
		public uint task_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _task_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _task_type = value;
            }
        }
		public uint task_pos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _task_pos.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _task_pos = value;
            }
        }
		/// <summary>
		/// Reference-typed properties return null when unset, without throwing.
		/// </summary>
		public linweiTaskArray arr_task
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _arr_task;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_arr_task = value;
			}
		}
		public linweiTaskBase base_task
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _base_task;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_base_task = value;
			}
		}
	}
	/// <summary>
	/// Message with no fields: the descriptor gets only its names and type, and AddFldInfoFinished
	/// follows right after.
	/// </summary>
	public class C2PKM_LINWEI_TASK_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2PKM_LINWEI_TASK_GET()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118120);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118580);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_LINWEI_TASK_GET);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    /// <summary>
    /// Message with one uint, one nested linweiTask, and two uints that are exposed as uint?,
    /// unlike the other scalars in this file.
    /// </summary>
    public class PKM2C_LINWEI_TASK_GET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private uint? _is_in_task;
        private linweiTask _task;
        private uint? _next_task_time;
        private uint? _next_task_pos;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_LINWEI_TASK_GET()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118120);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118626);
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LINWEI_TASK_GET);
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo((int)1u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118672), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Embeds linweiTask, so building this descriptor also builds linweiTask's and,
                // through it, those of linweiTaskArray and linweiTaskBase.
                cPBFieldInfo = new CPBFieldInfo((int)2u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(63662), false, true, linweiTask.GetPBMsgInfo(), typeof(linweiTask), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                // Fields 3 and 4 set the second flag, and their properties below are typed uint?.
                cPBFieldInfo = new CPBFieldInfo((int)3u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118696), false, true, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new CPBFieldInfo((int)4u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118728), false, true, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
		/// <summary>
		/// Throws InvalidOperationException if read before a value is assigned.
		/// </summary>
		public uint is_in_task
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _is_in_task.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _is_in_task = value;
            }
        }
		public linweiTask task
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _task;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_task = value;
			}
		}
		/// <summary>
		/// Returns the nullable field as is, so a caller sees null when no value was set, with no
		/// exception.
		/// </summary>
		public uint? next_task_time
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _next_task_time;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_next_task_time = value;
			}
		}
		public uint? next_task_pos
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _next_task_pos;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_next_task_pos = value;
			}
		}
	}
	/// <summary>
	/// Message carrying a single task_id as field 1.
	/// </summary>
	public class C2PKM_LINWEI_TASK_ACCEPT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private uint? _task_id;
		[MethodImpl(MethodImplOptions.NoInlining)]
        public C2PKM_LINWEI_TASK_ACCEPT()
        {
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118120);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118758);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_LINWEI_TASK_ACCEPT);
                // Same field number, name lookup argument and type code as field 1 of linweiTask.
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo((int)1u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114942), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
		public uint task_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _task_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _task_id = value;
            }
        }
	}
	/// <summary>
	/// Same single-field layout as C2PKM_LINWEI_TASK_ACCEPT; only the message name lookup and the
	/// creatable type differ.
	/// </summary>
	public class PKM2C_LINWEI_TASK_ACCEPT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private uint? _task_id;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_LINWEI_TASK_ACCEPT()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118120);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(118810);
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LINWEI_TASK_ACCEPT);
                CPBFieldInfo cPBFieldInfo = new CPBFieldInfo((int)1u, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(114942), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
		/// <summary>
		/// Throws InvalidOperationException if read before a value is assigned.
		/// </summary>
		public uint task_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _task_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _task_id = value;
            }
        }
	}
}
