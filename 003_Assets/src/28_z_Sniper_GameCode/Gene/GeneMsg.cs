/*
 * Sends and receives the gene protocol messages for GeneModel. Every Send method builds a ProtoBuf
 * request and passes it to PluginApp.network.SendProbuf. Every Recv method casts its object to the
 * registered type, may cache it, and raises an event if it has subscribers. The cross flow is
 * chained: a cross info request brings a reply that rebuilds cross_list from the player's own
 * data, and that handler asks for a list page whose reply appends entries and raises
 * OnReceiveCrossInfo. RecvM2C_GENE_UPDATE patches the cached _Genes_Info instead of replacing it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

public partial class GeneModel
{
	/// <summary>
	/// 收到基因集团信息
	/// </summary>
	void RecvM2C_GENE_GET_INFO(System.Object obj)
	{
		// The message is cached before the subscriber check, so it is stored even when no listener
		// is attached.
		_Genes_Info = (PackGene.M2C_GENE_GET_INFO)obj;
		// Raising an event that has no subscribers throws NullReferenceException, so the method
		// returns early here.
		if (OnReceiveGeneInfo == null)
		{
			return;
		}
		OnReceiveGeneInfo();
	}

	/// <summary>
	/// 收到升级基因的回复
	/// </summary>
	private void RecvM2C_GENE_UPGRADE(object obj)
	{
		PackGene.M2C_GENE_UPGRADE msg = (PackGene.M2C_GENE_UPGRADE)obj;
		// The event fires only when is_upgrade is true, so a failed upgrade produces no
		// notification.
		if (msg.is_upgrade && OnReceiveGeneUpgrade != null)
			OnReceiveGeneUpgrade();
	}

	/// <summary>
	/// 发送升级基因请求
	/// </summary>
	public void SendC2M_GENE_UPGRADE(int ch_gene_id, List<int> eated_genes)
	{
		PackGene.C2M_GENE_UPGRADE gene_Upgrade = new PackGene.C2M_GENE_UPGRADE();
		gene_Upgrade.ch_gene_id = ch_gene_id;
		// The message gets a fresh list that the ids are copied into, so later changes to the
		// caller's list do not reach it. eated_genes must not be null, or reading Count throws.
		gene_Upgrade.eated_genes = new List<int>();
		for (int i = 0; i < eated_genes.Count; i++)
			gene_Upgrade.eated_genes.Add(eated_genes[i]);
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GENE_UPGRADE, gene_Upgrade);
	}

	/// <summary>
	/// 收到重置的回复
	/// </summary>
	private void RecvM2C_GENE_CHONGZU(object obj)
	{
		PackGene.M2C_GENE_CHONGZU msg = (PackGene.M2C_GENE_CHONGZU)obj;
	}

	/// <summary>
	/// 发送重置请求
	/// </summary>
	public void SendC2M_GENE_CHONGZU(int ch_gene_id)
	{
		PackGene.C2M_GENE_CHONGZU gene_Chongzu = new PackGene.C2M_GENE_CHONGZU();
		gene_Chongzu.ch_gene_id = ch_gene_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GENE_CHONGZU, gene_Chongzu);
	}

	/// <summary>
	/// 收到重置确认的回复
	/// </summary>
	private void RecvM2C_GENE_CHONGZU_CONFIRM(object obj)
	{
		PackGene.M2C_GENE_CHONGZU_CONFIRM msg = (PackGene.M2C_GENE_CHONGZU_CONFIRM)obj;
	}

	/// <summary>
	/// 发送重组确认请求
	/// </summary>
	public void SendC2M_GENE_CHONGZU_CONFIRM(int ch_gene_id, bool is_confirm)
	{
		PackGene.C2M_GENE_CHONGZU_CONFIRM gene_Chongzu_confirm = new PackGene.C2M_GENE_CHONGZU_CONFIRM();
		gene_Chongzu_confirm.ch_gene_id = ch_gene_id;
		gene_Chongzu_confirm.is_confirm = is_confirm;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GENE_CHONGZU_CONFIRM, gene_Chongzu_confirm);
	}

	/// <summary>
	/// 发送打开基因携带的请求
	/// </summary>
	void RecvM2C_GENE_XIEDAI_OPEN(System.Object obj)
	{
	}
	public void SendC2M_GENE_XIEDAI_OPEN(int pos)
	{
		PackGene.C2M_GENE_XIEDAI_OPEN gene_Xiedai_Open = new PackGene.C2M_GENE_XIEDAI_OPEN();
		gene_Xiedai_Open.pos = pos;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GENE_XIEDAI_OPEN, gene_Xiedai_Open);
	}

	/// <summary>
	/// 携带基因
	/// </summary>
	void RecvM2C_GENE_XIEDAI(System.Object obj)
	{
		PackGene.M2C_GENE_XIEDAI msg = (PackGene.M2C_GENE_XIEDAI)obj;
		if (OnReceiveXiedai != null)
		{
			OnReceiveXiedai();
		}
	}
	public void SendC2M_GENE_XIEDAI(int pos, int ch_gene_id)
	{
		PackGene.C2M_GENE_XIEDAI gene_Xiedai = new PackGene.C2M_GENE_XIEDAI();
		gene_Xiedai.pos = pos;
		gene_Xiedai.ch_gene_id = ch_gene_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GENE_XIEDAI, gene_Xiedai);
	}

	void RecvM2C_GENE_PACKAGE_EXTEND(System.Object obj)
	{
		PackGene.M2C_GENE_PACKAGE_EXTEND msg = (PackGene.M2C_GENE_PACKAGE_EXTEND)obj;
	}
	public void SendC2M_GENE_PACKAGE_EXTEND(int extend_num)
	{
		PackGene.C2M_GENE_PACKAGE_EXTEND gene_Package = new PackGene.C2M_GENE_PACKAGE_EXTEND();
		gene_Package.extend_num = extend_num;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GENE_PACKAGE_EXTEND, gene_Package);
	}

	/// <summary>
	/// 收到培养孔信息
	/// </summary>
	void RecvM2C_GENE_PEIYANG_INFO(System.Object obj)
	{
		PackGene.M2C_GENE_PEIYANG_INFO msg = (PackGene.M2C_GENE_PEIYANG_INFO)obj;
		_Gene_Develop_Info = msg;
		if (OnReceiveDevelopInfo == null)
		{
			return;
		}
		OnReceiveDevelopInfo();
	}

	void RecvM2C_GENE_PEIYANG(System.Object obj)
	{
		PackGene.M2C_GENE_PEIYANG msg = (PackGene.M2C_GENE_PEIYANG)obj;
	}
	public void SendC2M_GENE_PEIYANG(int ch_gene_id, int pos)
	{
		PackGene.C2M_GENE_PEIYANG gene_Peiyang = new PackGene.C2M_GENE_PEIYANG();
		gene_Peiyang.pos = pos;
		gene_Peiyang.ch_gene_id = ch_gene_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GENE_PEIYANG, gene_Peiyang);
	}

	void RecvM2C_GENE_PEIYANG_OPEN(System.Object obj)
	{
	}
	public void SendC2M_GENE_PEIYANG_OPEN(int pos)
	{
		PackGene.C2M_GENE_PEIYANG_OPEN gene_Peiyang_Open = new PackGene.C2M_GENE_PEIYANG_OPEN();
		gene_Peiyang_Open.pos = pos;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GENE_PEIYANG_OPEN, gene_Peiyang_Open);
	}

	/// <summary>
	/// 快速完成培养孔
	/// </summary>
	/// <param name="pos"></param>
	public void SendC2M_GENE_PEIYANG_QUICK_FIN(int pos)
	{
		PackGene.C2M_GENE_PEIYANG_QUICK_FIN gene_Peiyang = new PackGene.C2M_GENE_PEIYANG_QUICK_FIN();
		gene_Peiyang.pos = pos;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GENE_PEIYANG_QUICK_FIN, gene_Peiyang);
	}

	void RecvM2C_GENE_PEIYANG_QUICK_FIN(System.Object obj)
	{
		// Shows a localized tip without reading the message contents.
		BaseMM.notice.ShowTip(Lang.GetString("FINISH_GENE_PRODUCT"), false, false);
	}

	/// <summary>
	/// 收到培养孔收取的回复
	/// </summary>
	void RecvM2C_GENE_PEIYANG_CONFIRM(System.Object obj)
	{
		PackGene.M2C_GENE_PEIYANG_CONFIRM msg = (PackGene.M2C_GENE_PEIYANG_CONFIRM)obj;
		// The reward is stored first, so OnReceiveDevelopConfirm subscribers can read it from
		// _Gene_Develop_Reward.
		_Gene_Develop_Reward = msg;
		if (OnReceiveDevelopConfirm == null)
		{
			return;
		}
		OnReceiveDevelopConfirm();
	}

	/// <summary>
	/// 发送培养孔收取的请求
	/// </summary>
	public void SendC2M_GENE_PEIYANG_CONFIRM(int pos)
	{
		PackGene.C2M_GENE_PEIYANG_CONFIRM gene_Peiyang_confirm = new PackGene.C2M_GENE_PEIYANG_CONFIRM();
		gene_Peiyang_confirm.pos = pos;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GENE_PEIYANG_CONFIRM, gene_Peiyang_confirm);
	}

	#region 跨服基因

	/// <summary>
	/// 收到跨服基因基础信息
	/// </summary>
	void RecvB2C_GENE_CROSS_GET_INFO(System.Object obj)
	{
		// Clearing first stops a repeated info reply from duplicating entries and resets _page_id
		// to 1 for the request below.
		ClearCrossInfo();

		PackGene.B2C_GENE_CROSS_GET_INFO msg = (PackGene.B2C_GENE_CROSS_GET_INFO)obj;

		//初始化为自己数据
		for (int i = 0; i < msg.my_data.Count; i++)
        {
            cross_list.Add(msg.my_data[i]);
            // The same object that was just added to cross_list is flagged, so the flag is visible
            // through the list.
            msg.my_data[i].is_self = true;
        }

        // cross_days is rebuilt from the reply. It is not merged with earlier values, because the
        // clear above has emptied it.
        for (int i = 0; i < msg.cross_days.Count; i++)
        {
            cross_days.Add(msg.cross_days[i]);
        }

		//获取跨服基因列表
		SendC2B_GENE_CROSS_GET_LIST(_page_id);
	}

	/// <summary>
	/// 请求跨服信息
	/// </summary>
	public void SendC2B_GENE_CROSS_GET_INFO()
	{
		PackGene.C2B_GENE_CROSS_GET_INFO gene_cross_info = new PackGene.C2B_GENE_CROSS_GET_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GENE_CROSS_GET_INFO, gene_cross_info);
	}

	/// <summary>
	/// 收到跨服基因列表
	/// </summary>
	void RecvB2C_GENE_CROSS_GET_LIST(System.Object obj)
	{
		PackGene.B2C_GENE_CROSS_GET_LIST msg = (PackGene.B2C_GENE_CROSS_GET_LIST)obj;
		// Entries are appended without clearing. Each page reply therefore adds to the list, and
		// only an info reply or ClearCrossInfo empties it.
		for (int i = 0; i < msg.data.Count; i++)
		{
			cross_list.Add(msg.data[i]);
			msg.data[i].is_self = false;
		}

		if (OnReceiveCrossInfo != null)
        {
            OnReceiveCrossInfo();
		}
	}

	/// <summary>
	/// 请求跨服基因列表
	/// </summary>
	public void SendC2B_GENE_CROSS_GET_LIST(int page_id)
	{
		PackGene.C2B_GENE_CROSS_GET_LIST gene_cross_list = new PackGene.C2B_GENE_CROSS_GET_LIST();
		gene_cross_list.page_id = page_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GENE_CROSS_GET_LIST, gene_cross_list);
	}

	/// <summary>
	/// 收到星际申请
	/// </summary>
	void RecvM2C_GENE_CROSS(System.Object obj)
	{
		PackGene.M2C_GENE_CROSS msg = (PackGene.M2C_GENE_CROSS)obj;
        // When error_id is 0, the list is left unchanged, and a tip appears only if cross_id is
        // also 0. Any other error_id clears the cross data and requests fresh info, which starts
        // the info and list chain again.
        if (msg.error_id == 0)
        {
            if (msg.cross_id == 0)
                BaseMM.notice.ShowTip(Lang.GetString("UI_SNIPER_HIT_TODAY_TIME_PASSD"), false, false);
            return;
        }

		ClearCrossInfo();

		SendC2B_GENE_CROSS_GET_INFO();
	}

	/// <summary>
	/// 请求星际申请
	/// </summary>
	public void SendC2M_GENE_CROSS(int ch_gene_id, int cross_id, string code)
	{
		PackGene.C2M_GENE_CROSS gene_cross = new PackGene.C2M_GENE_CROSS();
		gene_cross.ch_gene_id = ch_gene_id;
		gene_cross.cross_id = cross_id;
		gene_cross.code = code;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GENE_CROSS, gene_cross);
	}

	/// <summary>
	/// 收到取消星际挑战的回复
	/// </summary>
	void RecvB2C_GENE_CROSS_CANCEL(System.Object obj)
	{
		PackGene.B2C_GENE_CROSS_CANCEL msg = (PackGene.B2C_GENE_CROSS_CANCEL)obj;
		BaseMM.notice.ShowTip(Lang.GetString("CANCEL_GENE_CROSS"), false, false);
	}

	/// <summary>
	/// 请求取消星际挑战
	/// </summary>
	public void SendC2B_GENE_CROSS_CANCEL( int cross_id)
	{
		PackGene.C2B_GENE_CROSS_CANCEL gene_cross_cancel = new PackGene.C2B_GENE_CROSS_CANCEL();
		gene_cross_cancel.cross_id = cross_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GENE_CROSS_CANCEL, gene_cross_cancel);
	}

	/// <summary>
	/// 请求检查密码
	/// </summary>
	private void RecvB2C_GENE_CHECK_PASSWORD(object obj)
	{
		PackGene.B2C_GENE_CHECK_PASSWORD msg = (PackGene.B2C_GENE_CHECK_PASSWORD)obj;
		if (OnReceivePassword == null)
		{
			return;
		}
		// The reply's cross_id and code are passed straight to subscribers.
		OnReceivePassword(msg.cross_id, msg.code);
	}

	/// <summary>
	/// 发送检查密码
	/// </summary>
	public void SendC2B_GENE_CHECK_PASSWORD(int cross_id, string code)
	{
		PackGene.C2B_GENE_CHECK_PASSWORD gene_check_password = new PackGene.C2B_GENE_CHECK_PASSWORD();
		gene_check_password.cross_id = cross_id;
		gene_check_password.code = code;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GENE_CHECK_PASSWORD, gene_check_password);
	}

	/// <summary>
	/// 收到跨服基因挑战结果
	/// </summary>
	void RecvM2C_GENE_CROSS_REWARD(System.Object obj)
	{
		PackGene.M2C_GENE_CROSS_REWARD msg = (PackGene.M2C_GENE_CROSS_REWARD)obj;
		// Cached before the subscriber check, so the result can still be read from
		// _Gene_Cross_Result later.
		_Gene_Cross_Result = msg;
		if (OnReceiveCrossResult == null)
		{
			return;
		}
		OnReceiveCrossResult();
	}

	/// <summary>
	/// 发送领取挑战结果
	/// </summary>
	public void SendC2M_GENE_CROSS_REWARD(int cross_id)
	{
		PackGene.C2M_GENE_CROSS_REWARD cross_reward = new PackGene.C2M_GENE_CROSS_REWARD();
		cross_reward.cross_id = cross_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GENE_CROSS_REWARD, cross_reward);
	}

	/// <summary>
	/// 收到变异培养结果
	/// </summary>
	void RecvM2C_GENE_CROSS_BIANYI_REWARD(System.Object obj)
	{
		PackGene.M2C_GENE_CROSS_BIANYI_REWARD msg = (PackGene.M2C_GENE_CROSS_BIANYI_REWARD)obj;
		// The message is not cached, so subscribers are only told that a reply came.
		if (OnReceiveBianyiReward == null)
		{
			return;
		}
		OnReceiveBianyiReward();
	}

	/// <summary>
	/// 发送领取变异结果
	/// </summary>
	public void SendC2M_GENE_CROSS_BIANYI_REWARD(int gene_id)
	{
		PackGene.C2M_GENE_CROSS_BIANYI_REWARD cross_reward = new PackGene.C2M_GENE_CROSS_BIANYI_REWARD();
		cross_reward.gene_id = gene_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GENE_CROSS_BIANYI_REWARD, cross_reward);
	}
	#endregion

	/// <summary>
	/// 自己更新某些基因的信息
	/// </summary>
	private void RecvM2C_GENE_UPDATE(object obj)
	{
		PackGene.M2C_GENE_UPDATE msg = (PackGene.M2C_GENE_UPDATE)obj;
		// With nothing cached yet there is nothing to patch, so the update is dropped and no event
		// is raised.
		if (_Genes_Info == null)
			return;
		_Genes_Info.max_capacity = msg.max_capacity;
		_Genes_Info.ch_gene.capacity = msg.capacity;
		_Genes_Info.ch_gene.dna = msg.dna;
		// Removals run first, then updates, then adds. The break means each removed id deletes
		// only its first match. For example, with genes [5,7,9], remove [7], update id 9 and add
		// id 11, the result is [5, new 9, 11].
		if (msg.remove_genes != null)
			for (int i = 0; i < msg.remove_genes.Count; i++)
				for (int j = 0; j < _Genes_Info.ch_gene.genes.Count; j++)
					if (msg.remove_genes[i] == _Genes_Info.ch_gene.genes[j].id)
					{
						_Genes_Info.ch_gene.genes.RemoveAt(j);
						break;
					}
		// An update whose id is not in the list is ignored. It is not added.
		if (msg.update_genes != null)
			for (int i = 0; i < msg.update_genes.Count; i++)
				for (int j = 0; j < _Genes_Info.ch_gene.genes.Count; j++)
					if (msg.update_genes[i].id == _Genes_Info.ch_gene.genes[j].id)
					{
						// The cached entry is replaced by the message's own object, not copied
						// field by field.
						_Genes_Info.ch_gene.genes[j] = msg.update_genes[i];
						break;
					}
		// Adds are appended without a duplicate check, so an id that is already present ends up in
		// the list twice.
		if (msg.add_genes != null)
			for (int i = 0; i < msg.add_genes.Count; i++)
				_Genes_Info.ch_gene.genes.Add(msg.add_genes[i]);
		// The same event as a full info reply is raised, so one listener handles both the full
		// load and the partial patch.
		if (OnReceiveGeneInfo != null)
			OnReceiveGeneInfo();
	}
}
