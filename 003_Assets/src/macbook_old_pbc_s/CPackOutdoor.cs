/*
 * Defines two messages about enemies around central bosses for the PBBase message layer.
 * center_boss_enemy holds boss data, one enemy's data and a list of ch_boss_enemy entries, and
 * M2C_OUTDOOR_CENTER_BOSS_ENEMY wraps a list of center_boss_enemy records. Each class caches its
 * schema in a static gs_PBMsgInfo that its GetPBMsgInfo builds on first use. The outer schema asks
 * center_boss_enemy for its schema, and that one asks ch_boss_enemy, so one cold call to the outer
 * GetPBMsgInfo builds the whole chain.
 */
using System.Collections.Generic;
using PBBase;

namespace PackOutdoor
{
	public class center_boss_enemy : IPBData
	{
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Every int backing field except _head_id is exposed as a plain int through .Value, so
        /// reading any of those properties before it is assigned throws InvalidOperationException.
        /// </summary>
        private int? _boss_aoi_id;

        private int? _boss_id;

        private int? _boss_x;

        private int? _boss_y;

        private int? _enemy_aoi_id;

        private int? _x;

        private int? _y;

        /// <summary>
        /// Plain string reference: null until set, and its getter returns null instead of throwing.
        /// </summary>
        private string _nick;

        private int? _prof;

        private int? _vip;

        private int? _level;

        private int? _gender;

        private int? _head_id;

        /// <summary>
        /// Null until assigned because the constructor sets nothing; a caller must assign a list
        /// before adding entries through enemies.
        /// </summary>
        private List<ch_boss_enemy> _enemies;
        public int boss_aoi_id
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._boss_aoi_id.Value; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._boss_aoi_id = value; }
        }


        public int boss_id
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._boss_id.Value; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._boss_id = value; }
        }


        public int boss_x
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._boss_x.Value; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._boss_x = value; }
        }


        public int boss_y
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._boss_y.Value; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._boss_y = value; }
        }


        public int enemy_aoi_id
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._enemy_aoi_id.Value; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._enemy_aoi_id = value; }
        }


        public int x
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._x.Value; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._x = value; }
        }


        public int y
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._y.Value; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._y = value; }
        }


        public string nick
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._nick; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._nick = value; }
        }


        public int prof
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._prof.Value; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._prof = value; }
        }


        public int vip
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._vip.Value; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._vip = value; }
        }


        public int level
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._level.Value; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._level = value; }
        }


        public int gender
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._gender.Value; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._gender = value; }
        }


        /// <summary>
        /// Unlike the other int properties, head_id returns the int? itself, so callers can test
        /// HasValue without risking an exception.
        /// </summary>
        public int? head_id
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._head_id; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._head_id = value; }
        }


        /// <summary>
        /// The getter returns the stored list reference, so entries added through it change this
        /// object's own list.
        /// </summary>
        public List<ch_boss_enemy> enemies
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._enemies; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._enemies = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
		public center_boss_enemy()
		{
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo fldInfo;
			// The schema is built only while the cache is null; later calls return the cached
			// instance unchanged.
			bool is_create_msg = (gs_PBMsgInfo == null);
			if (is_create_msg)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142226);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142366);
				gs_PBMsgInfo.tpCreateMsg = typeof(center_boss_enemy);
				// Field numbers 1 to 14 follow the declaration order of the backing fields, and
				// the CLR types match that order: int for 1 to 7 and 9 to 13, string for 8, and a
				// list for 14.
				fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142404), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(90404), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142430), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142446), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142462), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20214), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20220), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// This is the only string field here, registered with typeof(string), PBDT_STRING
				// and no nested schema, matching the eighth backing field _nick.
				fldInfo = new CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22938), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14076), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(11, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(12, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19036), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Field 13 differs from the other int fields only in its fourth argument, which is
				// true; it lines up with the head_id property that exposes int?.
				fldInfo = new CPBFieldInfo(13, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19416), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Field 14 is the only field in this class whose third and fourth arguments are
				// both true, with CLR type List<ch_boss_enemy>. The outer message's list field
				// uses the same pair. Calling ch_boss_enemy.GetPBMsgInfo() here gets the nested
				// schema while this one is still being filled.
				fldInfo = new CPBFieldInfo(14, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(132624), true, true, ch_boss_enemy.GetPBMsgInfo(), typeof(List<ch_boss_enemy>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Runs only after all fourteen fields are added; a new field belongs before this
				// call.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
	public class M2C_OUTDOOR_CENTER_BOSS_ENEMY : IPBData
	{
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Null until assigned, since the constructor is empty; a caller must supply a list before
        /// adding records.
        /// </summary>
        private List<center_boss_enemy> _center_boss_info;
        public List<center_boss_enemy> center_boss_info
        {
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            
		    get{ return this._center_boss_info; }
		    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		    set{ this._center_boss_info = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
		public M2C_OUTDOOR_CENTER_BOSS_ENEMY()
		{
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo fldInfo;
			bool is_create_msg = (gs_PBMsgInfo == null);
			// Same lazy cache: the schema is created once, and every later call returns that same
			// instance.
			if (is_create_msg)
			{
				// The new schema is stored in the cache before its fields are added, so the cache
				// is already non-null while the nested schemas below are being built.
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142226);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142490);
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_OUTDOOR_CENTER_BOSS_ENEMY);
				// The single repeated field passes center_boss_enemy.GetPBMsgInfo(), which in turn
				// calls ch_boss_enemy.GetPBMsgInfo(). On a first call this fills
				// center_boss_enemy's cache before this schema is finished.
				fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(142552), true, true, center_boss_enemy.GetPBMsgInfo(), typeof(List<center_boss_enemy>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Finishes the one-field schema once field 1 and its nested schemas are in place.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
