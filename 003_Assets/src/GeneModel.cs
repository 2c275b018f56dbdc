/*
 * Holds the client-side gene state for a Unity game model: events announce gene info, upgrades,
 * develop slots, cross-server results and password checks, and typed fields keep the last packets
 * of several kinds. OnAppInit ties each server opcode to a receive handler and its message type.
 * The cross-server list, day list and page number form one group, and ClearCrossInfo resets them
 * together.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using UnityEngine;

public partial class GeneModel : Model
{
	//基因集团信息事件
	public event Action OnReceiveGeneInfo;

	//基因升级事件
	public event Action OnReceiveGeneUpgrade;

	//培养孔信息事件
	public event Action OnReceiveDevelopInfo;

	//收取培养孔事件
	public event Action OnReceiveDevelopConfirm;

	//获取跨服信息事件
	public event Action OnReceiveCrossInfo;

	//获取跨服挑战结果事件
	public event Action OnReceiveCrossResult;

	//获取变异培养结果事件
	public event Action OnReceiveBianyiReward;

	// 请求背包开启信息的回复
	public event Action OnReceiveXiedai;

	public event Action<int, string> OnReceivePassword;

	public void ClearHostileCamp()
	{
	}
	/// <summary>
	/// Overrides the Model startup hook and registers 20 opcodes. Each AddCallback call pairs an
	/// opcode with its Recv handler and the PackGene message class of the same name, so the opcode,
	/// handler and type must match on every line.
	/// </summary>
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_GET_INFO, RecvM2C_GENE_GET_INFO, typeof(PackGene.M2C_GENE_GET_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_UPGRADE, RecvM2C_GENE_UPGRADE, typeof(PackGene.M2C_GENE_UPGRADE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_CHONGZU, RecvM2C_GENE_CHONGZU, typeof(PackGene.M2C_GENE_CHONGZU));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_CHONGZU_CONFIRM, RecvM2C_GENE_CHONGZU_CONFIRM, typeof(PackGene.M2C_GENE_CHONGZU_CONFIRM));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_XIEDAI_OPEN, RecvM2C_GENE_XIEDAI_OPEN, typeof(PackGene.M2C_GENE_XIEDAI_OPEN));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_XIEDAI, RecvM2C_GENE_XIEDAI, typeof(PackGene.M2C_GENE_XIEDAI));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_PACKAGE_EXTEND, RecvM2C_GENE_PACKAGE_EXTEND, typeof(PackGene.M2C_GENE_PACKAGE_EXTEND));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_PEIYANG_INFO, RecvM2C_GENE_PEIYANG_INFO, typeof(PackGene.M2C_GENE_PEIYANG_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_PEIYANG, RecvM2C_GENE_PEIYANG, typeof(PackGene.M2C_GENE_PEIYANG));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_PEIYANG_OPEN, RecvM2C_GENE_PEIYANG_OPEN, typeof(PackGene.M2C_GENE_PEIYANG_OPEN));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_PEIYANG_QUICK_FIN, RecvM2C_GENE_PEIYANG_QUICK_FIN, typeof(PackGene.M2C_GENE_PEIYANG_QUICK_FIN));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_PEIYANG_CONFIRM, RecvM2C_GENE_PEIYANG_CONFIRM, typeof(PackGene.M2C_GENE_PEIYANG_CONFIRM));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_GENE_CROSS_GET_INFO, RecvB2C_GENE_CROSS_GET_INFO, typeof(PackGene.B2C_GENE_CROSS_GET_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_GENE_CROSS_GET_LIST, RecvB2C_GENE_CROSS_GET_LIST, typeof(PackGene.B2C_GENE_CROSS_GET_LIST));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_GENE_CROSS_CANCEL, RecvB2C_GENE_CROSS_CANCEL, typeof(PackGene.B2C_GENE_CROSS_CANCEL));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_CROSS, RecvM2C_GENE_CROSS, typeof(PackGene.M2C_GENE_CROSS));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_GENE_CHECK_PASSWORD, RecvB2C_GENE_CHECK_PASSWORD, typeof(PackGene.B2C_GENE_CHECK_PASSWORD));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_CROSS_REWARD, RecvM2C_GENE_CROSS_REWARD, typeof(PackGene.M2C_GENE_CROSS_REWARD));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_CROSS_BIANYI_REWARD, RecvM2C_GENE_CROSS_BIANYI_REWARD, typeof(PackGene.M2C_GENE_CROSS_BIANYI_REWARD));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_GENE_UPDATE, RecvM2C_GENE_UPDATE, typeof(PackGene.M2C_GENE_UPDATE));
	}

	/// <summary>
	/// Each field has the type of one registered server message (gene info, develop info, develop
	/// confirm, cross reward), keeping the whole packet rather than chosen values.
	/// </summary>
	public PackGene.M2C_GENE_GET_INFO _Genes_Info;
	public PackGene.M2C_GENE_PEIYANG_INFO _Gene_Develop_Info;
	public PackGene.M2C_GENE_PEIYANG_CONFIRM _Gene_Develop_Reward;
	public PackGene.M2C_GENE_CROSS_REWARD _Gene_Cross_Result;

	#region 跨服基因

	/// <summary>
	/// Both lists start out empty, not null, so they can be read or iterated before any cross data
	/// is stored.
	/// </summary>
	public List<PackGene.cross> cross_list = new List<PackGene.cross>();
	public List<int> cross_days = new List<int>();
	/// <summary>
	/// Starts at the int default of 0 and becomes 1 only after ClearCrossInfo runs.
	/// </summary>
	public int _page_id;
	/// <summary>
	/// Clear empties the existing lists in place, so code holding references to cross_list or
	/// cross_days sees them empty. The page number goes back to 1, not 0.
	/// </summary>
	private void ClearCrossInfo()
	{
		cross_list.Clear();
		cross_days.Clear();
		_page_id = 1;
	}

	#endregion
}
