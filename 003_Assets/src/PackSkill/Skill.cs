/*
 * Describes the skill messages and the ChSkill record they carry, all under one package name. Each
 * class caches a static descriptor that GetPBMsgInfo builds on the first call. Building it sets
 * the type to create and the names, adds each field by number with its name and type, then calls
 * AddFldInfoFinished. Scalar fields are stored as Nullable values, so reading one that was never
 * set throws. List fields start null. M2C_CH_SKILL_SKILLS_INFO_GET nests ChSkill by passing in
 * ChSkill's cached descriptor, so the two share one descriptor object.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackSkill
{
    /// <summary>
    /// Holds a skill_id and a level. It is declared as field 1 and field 2 in its own descriptor,
    /// and M2C_CH_SKILL_SKILLS_INFO_GET uses it as the element type of its list.
    /// </summary>
    public class ChSkill : IPBData
    {
        #region Property Definition
        /// <summary>
        /// Shared by all ChSkill instances; null until the first GetPBMsgInfo call, which fills it
        /// in place.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Starts as null, not 0, so an object that was never given a skill_id is not the same as
        /// one set to 0; the getter below exposes only the unwrapped value.
        /// </summary>
        private System.Nullable<int> _skill_id = null;
        private System.Nullable<byte> _level = null;
        #endregion
        #region Constructors
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public ChSkill()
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

            // Only the first call runs this block. Every later call, including the one made while
            // building M2C_CH_SKILL_SKILLS_INFO_GET's descriptor, returns this same object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(ChSkill);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168754);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168732);
                // Field numbers 1 and 2 set the field order. The name argument 22888 is reused for
                // skill_id in both slot-update classes, so all three share one field name.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22888), false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false, false, null, typeof(byte), 14, false, false));
                // Closes the field list after both AddFldInfo calls; any new field has to be added
                // above this line.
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
        public int skill_id{
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
                // Nullable.Value throws InvalidOperationException if skill_id was never assigned,
                // so callers must set it before reading it.
                return _skill_id.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set {
                _skill_id = value;
            }
        }
        public byte level{
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
                // Throws InvalidOperationException while level is unset. The setter takes a byte,
                // so values are limited to 0 through 255.
                return _level.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set {
                _level = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Carries skill_id and order_by with the same field numbers, name arguments and types as
    /// M2C_CH_SKILL_SLOT_UPDATE. Only the created type and the message-name argument differ, and
    /// neither class reads the other's descriptor.
    /// </summary>
    public class C2M_CH_SKILL_SLOT_UPDATE : IPBData
    {
        #region Property Definition
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Both fields start null and stay unset until their setters run; the getters throw until
        /// then.
        /// </summary>
        private System.Nullable<int> _skill_id = null;
        private System.Nullable<byte> _order_by = null;
        #endregion
        #region Constructors
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public C2M_CH_SKILL_SLOT_UPDATE()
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
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_SKILL_SLOT_UPDATE);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168772);
                // The package argument 168732 is the same in every class here, so all of them
                // report one package name.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168732);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22888), false, false, null, typeof(int), 12, false, false));
                // Field 2 reuses the name argument 17526 that M2C_CH_SKILL_SLOT_UPDATE also uses
                // for order_by.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(byte), 14, false, false));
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
        public int skill_id{
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
                return _skill_id.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set {
                _skill_id = value;
            }
        }
        public byte order_by{
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
                // Throws InvalidOperationException if order_by was never set. As a byte it holds 0
                // through 255.
                return _order_by.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set {
                _order_by = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Mirrors C2M_CH_SKILL_SLOT_UPDATE field for field. A field added or renumbered in one class
    /// is not reflected in the other unless both GetPBMsgInfo bodies are edited.
    /// </summary>
    public class M2C_CH_SKILL_SLOT_UPDATE : IPBData
    {
        #region Property Definition
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _skill_id = null;
        private System.Nullable<byte> _order_by = null;
        #endregion
        #region Constructors
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public M2C_CH_SKILL_SLOT_UPDATE()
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
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_SKILL_SLOT_UPDATE);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168824);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168732);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22888), false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(byte), 14, false, false));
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
        public int skill_id{
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
                // As in the other skill classes, this unwraps the Nullable and throws while
                // skill_id is unset.
                return _skill_id.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set {
                _skill_id = value;
            }
        }
        public byte order_by{
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
                return _order_by.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set {
                _order_by = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Carries a single list of skill ids as field 1.
    /// </summary>
    public class M2C_CH_SKILL_SLOT_GET : IPBData
    {
        #region Property Definition
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Not created by the constructor. It is null until assigned, so a reader must check for
        /// null before iterating.
        /// </summary>
        private List<int> _arr_skill_id;
        #endregion
        #region Constructors
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public M2C_CH_SKILL_SLOT_GET()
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
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_SKILL_SLOT_GET);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168876);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168732);
                // This field and arr_ch_skill are the only ones in the file that pass true for
                // both boolean arguments after the name. Both are List fields, and the element
                // descriptor here is null because int is not a nested message.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168922), true, true, null, typeof(List<int>), 12, false, false));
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
        /// Returns the stored list reference itself, so changes made through the getter change this
        /// object's contents.
        /// </summary>
        public List<int> arr_skill_id{
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
                return _arr_skill_id;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set {
                _arr_skill_id = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Declares no fields, so its descriptor is only the created type and the names.
    /// </summary>
    public class C2M_CH_SKILL_SKILLS_INFO_GET : IPBData
    {
        #region Property Definition
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        #endregion
        #region Constructors
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public C2M_CH_SKILL_SKILLS_INFO_GET()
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
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_SKILL_SKILLS_INFO_GET);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168950);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168732);
                // AddFldInfoFinished is called with nothing added before it, so the field list is
                // empty.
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

    /// <summary>
    /// Carries a list of ChSkill records as field 1, nested through ChSkill's own descriptor.
    /// </summary>
    public class M2C_CH_SKILL_SKILLS_INFO_GET : IPBData
    {
        #region Property Definition
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Null until set. An instance made by the constructor alone has no list.
        /// </summary>
        private List<ChSkill> _arr_ch_skill;
        #endregion
        #region Constructors
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public M2C_CH_SKILL_SKILLS_INFO_GET()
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
                // A new descriptor is built only here, on the first call; it is kept in
                // gs_PBMsgInfo for every later call.
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_SKILL_SKILLS_INFO_GET);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(169010);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(168732);
                // Calls ChSkill.GetPBMsgInfo() during construction, which builds ChSkill's
                // descriptor if it does not exist yet. The element descriptor and the
                // List<ChSkill> type must name the same class.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(169070), true, true, ChSkill.GetPBMsgInfo(), typeof(List<ChSkill>), 21, false, false));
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
        /// Hands out and accepts the list reference directly with no copy or null check. Each
        /// ChSkill in it still throws on skill_id or level if those were never set.
        /// </summary>
        public List<ChSkill> arr_ch_skill{
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
                return _arr_ch_skill;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set {
                _arr_ch_skill = value;
            }
        }

        #endregion
    }
}
