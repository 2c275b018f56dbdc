/*
 * Defines a message with a required win flag, an optional defeated-owner flag and an optional
 * string. GetPBMsgInfo builds the schema once and caches it statically, registering fields 1 to 3
 * as bool, bool and string, then closes the list with AddFldInfoFinished. is_win throws if it was
 * never set, while the other two properties return null when absent.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackMineralWar
{
public class C2M_MINERAL_WAR_ATTACK_RESULT : IPBData
{
    private static CPBMessageInfo gs_PBMsgInfo;
    private bool? _is_win;
    private bool? _is_defeated_owner;
    /// <summary>
    /// A string is a reference type, so null already means absent and no Nullable wrapper is
    /// needed.
    /// </summary>
    private string _attrib_check;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public C2M_MINERAL_WAR_ATTACK_RESULT()
    {
        this.OnCreate();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
		{
            gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(131764);
			gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(129334);
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MINERAL_WAR_ATTACK_RESULT);
			CPBFieldInfo a_PBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24076), false,false, null,
															typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
			gs_PBMsgInfo.AddFldInfo(a_PBFieldInfo);
			// Fields 2 and 3 pass true as the fourth argument, which matches the two properties
			// that may be null. Field 1 passes false, and is_win is read through Value.
			a_PBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(131826), false,true, null,
															typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
			gs_PBMsgInfo.AddFldInfo(a_PBFieldInfo);
			a_PBFieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(24092), false,true, null,
															typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
			gs_PBMsgInfo.AddFldInfo(a_PBFieldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
        return gs_PBMsgInfo;
    }

    public bool is_win
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // On a freshly constructed instance this throws InvalidOperationException until is_win
            // has been assigned.
            return  _is_win.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this._is_win = value;
        }
    }
    public bool? is_defeated_owner
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return  this._is_defeated_owner;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this._is_defeated_owner = value;
        }
    }
    public string attrib_check
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return  this._attrib_check;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this._attrib_check = value;
        }
    }
}
}
