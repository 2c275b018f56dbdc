/*
 * Describes two message classes for a binary message layer, one with no fields and one carrying a
 * single nested Sign field. Each class builds its own descriptor lazily in a static field and
 * returns it from GetPBMsgInfo. The descriptor records the type to instantiate, a message name, a
 * package name and the field list. The second class builds its descriptor from
 * Sign.GetPBMsgInfo(), so fetching it also builds or fetches Sign's descriptor.
 */
using System;
using PBBase;

namespace PackSign
{
    public class C2M_SIGN_8DAY : IPBData
    {
        #region Property Definition
        /// <summary>
        /// Static, so every instance of this class shares it; it stays null until the first
        /// GetPBMsgInfo call fills it.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        #endregion
        #region Constructors
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public C2M_SIGN_8DAY()
        {
        }
        
        #endregion
        #region Interface Members 
        #endregion
        #region Static Interface Members 
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBMessageInfo info;

            // Only the first call builds the descriptor. Later calls skip this block and return
            // the same cached object, so any change a caller makes to it stays for the rest of the
            // run.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SIGN_8DAY);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168672);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168338);
                // No AddFldInfo call comes before this, so the descriptor is closed with an empty
                // field list.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            info = gs_PBMsgInfo;
            return info;
        }

        #endregion
        #region Protocol Data Members
        #endregion

        #region Object Size
        #endregion
        #region Property Access 
        #endregion
    }

    public class M2C_SIGN_8DAY : IPBData
    {
        #region Property Definition
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The constructor leaves this null; it stays null until the sign setter assigns a value.
        /// </summary>
        private Sign _sign;
        #endregion
        #region Constructors
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public M2C_SIGN_8DAY()
        {
        }
        
        #endregion
        #region Interface Members 
        #endregion
        #region Static Interface Members 
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBMessageInfo info;

            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SIGN_8DAY);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168702);
                // Uses the same package argument as C2M_SIGN_8DAY, so both classes get the same
                // package name.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168338);
                // Field 1 takes Sign's descriptor as an argument, so building this descriptor
                // first builds or fetches Sign's, and both stay cached.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168600), false, false, Sign.GetPBMsgInfo(), typeof(Sign), 21, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            info = gs_PBMsgInfo;
            return info;
        }

        #endregion
        #region Protocol Data Members
        #endregion

        #region Object Size
        #endregion
        #region Property Access 
        /// <summary>
        /// Reads and writes _sign directly with no null check; the getter returns null if the value
        /// was never set.
        /// </summary>
        public Sign sign{
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
                return _sign;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set {
                _sign = value;
            }
        }

        #endregion
    }
}
