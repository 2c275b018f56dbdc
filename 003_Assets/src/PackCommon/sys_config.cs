using System.Collections.Generic;
using PBBase;

namespace PackCommon
{
	/// <summary>
	/// 玩家的系统设置 (保存在服务器): 自动选择设置、显示/声音/画质/摇杆、语音自动播放等.
	/// 字段编号按字段在代码里出现的次序
	/// </summary>
	public class sys_config : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		public List<int> bw_upgrade_set { get; set; }
		public List<int> rune_upgrade_set { get; set; }
		public List<int> dragon_equip_set { get; set; }
		public List<int> pk_equip_set { get; set; }
		public List<int> yalong_upgrade_set { get; set; }
		public int hiden_role { get; set; }
		public int open_sound { get; set; }
		public int open_music { get; set; }
		public int huazhi { get; set; }
		public int yaogan { get; set; }
		public int open_vip { get; set; }
		public int open_marry { get; set; }
		public int auto_player_gang { get; set; }
		public int auto_player_team { get; set; }
		public int auto_player_world { get; set; }
		public int auto_player_near { get; set; }
		public int auto_player_pkall { get; set; }
		public int? other_view_type { get; set; }

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackCommon";
				gs_PBMsgInfo.strMsgName = "sys_config";
				gs_PBMsgInfo.tpCreateMsg = typeof(sys_config);
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "bw_upgrade_set", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "rune_upgrade_set", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "dragon_equip_set", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, "pk_equip_set", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, "yalong_upgrade_set", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(6, "hiden_role", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(7, "open_sound", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(8, "open_music", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(9, "huazhi", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(10, "yaogan", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(11, "open_vip", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(12, "open_marry", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(13, "auto_player_gang", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(14, "auto_player_team", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(15, "auto_player_world", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(16, "auto_player_near", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(17, "auto_player_pkall", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(18, "other_view_type", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
