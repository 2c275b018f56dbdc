/*
 * Declares four message types for a guessing feature, each implementing PBBase.IPBData: a
 * full-info reply, a reusable candidate record, an empty target-list request and a target-list
 * reply. Each type builds its PBBase.CPBMessageInfo on the first call to its static GetPBMsgInfo
 * and then returns the instance cached in its static gs_PBMsgInfo field. Descriptions nest, so
 * building an outer one also builds inner ones: the full-info reply needs ShenYuGuessHot and
 * ShenYuGuessMy, and the target-list reply needs ShenYuGuessTarget. Field numbers registered there
 * match the numbered backing fields that the properties read and write.
 */
#pragma warning disable 1591


namespace PackShenYuGuess
{
	/// <summary>全部的信息</summary>
	public class B2C_SHENYU_GUESS_ALL_INFO : PBBase.IPBData
	{
        /// <summary>
        /// Cached description shared by all instances of this type; it stays null until
        /// GetPBMsgInfo first runs.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo;		

		#region Implementation of PBBase.IPBData		

        /// <summary>
        /// Leaves every field unset, so lists are null and nullable scalars have no value, which
        /// makes the scalar getters throw until they are assigned.
        /// </summary>
        public B2C_SHENYU_GUESS_ALL_INFO()
        { }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call creates and fills the description; every later call skips this
            // block and returns the same object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // All four types here pass the same argument, 164480, for the package name, so
                // they share one package value; only the message-name argument differs per type.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(164480);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(164730);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SHENYU_GUESS_ALL_INFO);

                // Field 1 is a list of nested messages, so it is given ShenYuGuessHot's own
                // description; calling that GetPBMsgInfo here builds it first if it is not cached
                // yet.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(164784), true, true, ShenYuGuessHot.GetPBMsgInfo(), typeof(System.Collections.Generic.List< ShenYuGuessHot >), 21, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(164806), true, true, ShenYuGuessMy.GetPBMsgInfo(), typeof(System.Collections.Generic.List< ShenYuGuessMy >), 21, false, false));
                // Scalar fields pass null for the nested description, and the type given here must
                // agree with the backing field marked with the same number below.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(164826), false, false, null, typeof(System.Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(70324), false, false, null, typeof(System.Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(164850), false, false, null, typeof(System.Int64), 13, false, false));
                // Field 6 is a list of strings, so it takes the same two true boolean arguments as
                // the message lists but passes no nested description.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30812), true, true, null, typeof(System.Collections.Generic.List< System.String >), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(109542), false, false, null, typeof(System.Boolean), 17, false, false));

                // Closes registration after the last field; every GetPBMsgInfo here calls it, even
                // when no field was added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
		#endregion

		/// <summary>
		/// The trailing number on each backing field is the field number it is registered under in
		/// GetPBMsgInfo. The lists stay null until assigned.
		/// </summary>
		private System.Collections.Generic.List< ShenYuGuessHot > _hot_guess;	// 1
		private System.Collections.Generic.List< ShenYuGuessMy > _my_guess;	// 2
		/// <summary>
		/// A nullable with no value is distinct from zero or false, so an unset scalar stays
		/// recognisable rather than reading as 0.
		/// </summary>
		private int? _remain_num;	// 3
		private int? _max_num;	// 4
		private long? _max_silver;	// 5
		private System.Collections.Generic.List< System.String > _unique_keys;	// 6
		private bool? _is_finished;	// 7

		#region Properties

		/// <summary>热门竞猜</summary>
		public System.Collections.Generic.List< ShenYuGuessHot > hot_guess
		{
            get { return _hot_guess; }
            set { _hot_guess = value; }
		}

		/// <summary>我的竞猜--允许多次猜测</summary>
		public System.Collections.Generic.List< ShenYuGuessMy > my_guess
		{
            get { return _my_guess; }
            set { _my_guess = value; }
		}

		/// <summary>今日剩余次数</summary>
		public int remain_num
		{
            // Reading .Value throws InvalidOperationException if remain_num was never set, for
            // example on a freshly constructed object.
            get { return _remain_num.Value; }
            set { _remain_num = value; }
		}

		/// <summary>今日最大可猜次数</summary>
		public int max_num
		{
            get { return _max_num.Value; }
            set { _max_num = value; }
		}

		/// <summary>单次最大可用银子</summary>
		public long max_silver
		{
            get { return _max_silver.Value; }
            set { _max_silver = value; }
		}

		/// <summary>候选者唯一ID</summary>
		public System.Collections.Generic.List< System.String > unique_keys
		{
            get { return _unique_keys; }
            set { _unique_keys = value; }
		}

		/// <summary>竞猜是否已经结束</summary>
		public bool is_finished
		{
            // Like the other scalar getters, this throws when the field is unset instead of
            // returning false.
            get { return _is_finished.Value; }
            set { _is_finished = value; }
		}
		#endregion
	} 

	/// <summary>竞猜对象（通用类型）</summary>
	public class ShenYuGuessTarget : PBBase.IPBData
	{
        static PBBase.CPBMessageInfo gs_PBMsgInfo;		

		#region Implementation of PBBase.IPBData		

        /// <summary>
        /// Creates an empty record, so every property except the nullable head_id throws or returns
        /// null until it is assigned.
        /// </summary>
        public ShenYuGuessTarget()
        { }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(164480);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(164874);
                gs_PBMsgInfo.tpCreateMsg = typeof(ShenYuGuessTarget);

                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15158), false, false, null, typeof(System.Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22198), false, false, null, typeof(System.String), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(141474), false, false, null, typeof(System.String), 20, false, false));
                // Field 4 registers System.Int16 to match the short? backing field _level, and
                // fields 6 and 7 register System.Byte for _gender and _prof.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false, false, null, typeof(System.Int16), 11, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28052), false, false, null, typeof(System.Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19036), false, false, null, typeof(System.Byte), 14, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22938), false, false, null, typeof(System.Byte), 14, false, false));
                // Field 8 is the only field of this message whose second boolean argument is true,
                // and head_id is the only property here that exposes an int? rather than
                // unwrapping .Value.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19416), false, true, null, typeof(System.Int32), 12, false, false));

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
		#endregion

		private int? _rank;	// 1
		private string _unique_key;	// 2
		private string _ch_nick;	// 3
		private short? _level;	// 4
		private int? _fc;	// 5
		private byte? _gender;	// 6
		private byte? _prof;	// 7
		/// <summary>
		/// Because its property returns the nullable as is, callers can test HasValue instead of
		/// meeting an exception when the head is unset.
		/// </summary>
		private int? _head_id;	// 8

		#region Properties

		/// <summary>排名，对第三方站点没有这个字段</summary>
		public int rank
		{
            // The summary says third-party sites lack this field, and a record without it throws
            // InvalidOperationException here.
            get { return _rank.Value; }
            set { _rank = value; }
		}

		/// <summary>唯一身份ID，特殊，传游戏ID是兼容1.0版本，用于竞猜冠军的返回处理</summary>
		public string unique_key
		{
            get { return _unique_key; }
            set { _unique_key = value; }
		}

		/// <summary>昵称</summary>
		public string ch_nick
		{
            get { return _ch_nick; }
            set { _ch_nick = value; }
		}

		/// <summary>等级</summary>
		public short level
		{
            get { return _level.Value; }
            set { _level = value; }
		}

		/// <summary>战斗力</summary>
		public int fc
		{
            get { return _fc.Value; }
            set { _fc = value; }
		}

		/// <summary>性别</summary>
		public byte gender
		{
            get { return _gender.Value; }
            set { _gender = value; }
		}

		/// <summary>职业</summary>
		public byte prof
		{
            get { return _prof.Value; }
            set { _prof = value; }
		}

		/// <summary>头像</summary>
		public int? head_id
		{
            get { return _head_id; }
            set { _head_id = value; }
		}
		#endregion
	} 

	/// <summary>请求竞猜目标列表</summary>
	public class C2B_SHENYU_GUESS_TARGET_LIST : PBBase.IPBData
	{
        static PBBase.CPBMessageInfo gs_PBMsgInfo;		

		#region Implementation of PBBase.IPBData		

        public C2B_SHENYU_GUESS_TARGET_LIST()
        { }

        /// <summary>
        /// Registers no fields, so the request carries only its package and message names;
        /// AddFldInfoFinished still runs to close the empty field list.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(164480);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(164912);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SHENYU_GUESS_TARGET_LIST);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
		#endregion

	} 

	/// <summary>竞猜目标列表</summary>
	public class B2C_SHENYU_GUESS_TARGET_LIST : PBBase.IPBData
	{
        static PBBase.CPBMessageInfo gs_PBMsgInfo;		

		#region Implementation of PBBase.IPBData		

        public B2C_SHENYU_GUESS_TARGET_LIST()
        { }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(164480);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(164972);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SHENYU_GUESS_TARGET_LIST);

                // The element description comes from ShenYuGuessTarget's cached instance, so this
                // reply's entries share the one description built for that type.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(165032), true, true, ShenYuGuessTarget.GetPBMsgInfo(), typeof(System.Collections.Generic.List< ShenYuGuessTarget >), 21, false, false));

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
		#endregion

		/// <summary>
		/// Null until assigned, so readers should not assume the list exists.
		/// </summary>
		private System.Collections.Generic.List< ShenYuGuessTarget > _ch_list;	// 1

		#region Properties

		/// <summary>通用列表，使用一个通用竞猜对象</summary>
		public System.Collections.Generic.List< ShenYuGuessTarget > ch_list
		{
            get { return _ch_list; }
            set { _ch_list = value; }
		}
		#endregion
	} 

}
