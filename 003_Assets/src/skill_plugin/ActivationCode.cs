/*
 * Client model for activation codes, fed by two server messages registered in OnAppInit. Using a
 * code sends the code string, and the reply only raises ActCodeUsedEvent without reading its
 * payload. Fetching batches sends the stored last_updated stamp; the reply stores the new stamp,
 * rebuilds the prefix-keyed batch dictionary, then raises ActCodeBatchsGetEvent. OnRestart empties
 * the dictionary and resets the stamp to 0.
 */
using UnityEngine;
using System.Collections.Generic;
using entity;

internal class ActivationCodeModel : Model
{
	public Dictionary<string, ActivationCodeBatch> _act_code_batch_dic = new Dictionary<string, ActivationCodeBatch>();
	private int _last_updated = 0;

	// Public access to private data
	public Dictionary<string, ActivationCodeBatch> ActCodeBatchDic
	{
		get
		{
			return _act_code_batch_dic;
		}
	}

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_ACTIVATION_CODE_USE, RecvActivationCodeUsed, typeof(PackActivationCode.B2C_ACTIVATION_CODE_USE));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_ACTIVATION_CODE_BATCH_GET, RecvActivationCodeBatchGet, typeof(PackActivationCode.B2C_ACTIVATION_CODE_BATCH_GET));
	}

	public override void OnRestart()
	{
		_act_code_batch_dic.Clear();
		_last_updated = 0;
	}

	public void SendActivationCodeUse(string act_code)
	{
		var send = new PackActivationCode.C2B_ACTIVATION_CODE_USE();
		send.activation_code = act_code;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_ACTIVATION_CODE_USE, send);
	}

	public event System.Action ActCodeUsedEvent;
	private void RecvActivationCodeUsed(object obj)
	{
		if (null == ActCodeUsedEvent)
			return;
		ActCodeUsedEvent();
	}

	public void SendGetActCodeBatchs()
	{
		var send = new PackActivationCode.C2B_ACTIVATION_CODE_BATCH_GET();
		// The stamp is 0 after startup or OnRestart, and later holds the value from the most
		// recent batch reply.
		send.last_updated = this._last_updated;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_ACTIVATION_CODE_BATCH_GET, send);
	}

	public event System.Action ActCodeBatchsGetEvent;
	private void RecvActivationCodeBatchGet(object obj)
	{
		var revc = obj as PackActivationCode.B2C_ACTIVATION_CODE_BATCH_GET;
		var batchs = revc.activation_code_batchs;
		// The stamp is stored before the null check, so a reply with no batches still updates it.
		_last_updated = revc.last_updated;
		_act_code_batch_dic.Clear();
		// A null batch list leaves the dictionary empty and ActCodeBatchsGetEvent is not raised.
		if (null == batchs)
			return;

		foreach (var act_code_batch in batchs)
		{
			var temp = new entity.ActivationCodeBatch();
			ConvertUtils.CopyProbufFields(act_code_batch, temp);
			temp.reward_equip_nums = act_code_batch.reward_equip_nums;

			// Dictionary.Add throws on a repeated key, so each activation_prefix in one reply must
			// be unique.
			_act_code_batch_dic.Add(temp.activation_prefix, temp);
		}

		if (null == ActCodeBatchsGetEvent)
			return;
		ActCodeBatchsGetEvent();
	}
}
