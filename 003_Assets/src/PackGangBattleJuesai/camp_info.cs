/*
 * Describes a camp entry with a camp number, a gang id and a gang title. A static table, built on
 * first use, registers these as tags 1 to 3 for the PBBase message layer.
 */
using System.Runtime.InteropServices;
using PBBase;

namespace PackGangBattleJuesai
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public class camp_info : IPBData
	{
		private uint? _camp;
		private uint? _gang_id;
		private string _gang_title;

		public camp_info()
		{
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGangBattleJuesai";

				gs_PBMsgInfo.strMsgName = "camp_info";
				gs_PBMsgInfo.tpCreateMsg = typeof(camp_info);

				{
					CPBFieldInfo field = new CPBFieldInfo(1, "camp", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
					gs_PBMsgInfo.AddFldInfo(field);
				}

				{
					CPBFieldInfo field = new CPBFieldInfo(2, "gang_id", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
					gs_PBMsgInfo.AddFldInfo(field);
				}

				{
					CPBFieldInfo field = new CPBFieldInfo(3, "gang_title", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
					gs_PBMsgInfo.AddFldInfo(field);
				}

				// Runs once all three fields are added, before the table is first returned.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public uint camp
		{
			// Throws InvalidOperationException if camp was never assigned, since Value is read
			// from an empty nullable.
			get { return _camp.Value; }
			set { _camp = value; }
		}
		public uint gang_id
		{
			get { return _gang_id.Value; }
			set { _gang_id = value; }
		}
		public string gang_title
		{
			// Unlike the numeric fields, this returns null rather than throwing when unset.
			get { return _gang_title; }
			set { _gang_title = value;}
		}
	}
}
