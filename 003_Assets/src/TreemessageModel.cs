/*
 * Holds the message-tree list sent by the server and handles two request/response pairs.
 * SendGetInfo requests the list, and GetInfo stores it and raises OnMessageupdate. SendText posts
 * content, and GetText shows a tip, calls control.ShowInput(false), then passes the returned
 * message's 1-based position in message_list to OnWriteResp. GetText reads control and
 * message_list, so both must be set before a leave response arrives.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

public class TreemessageModel : Model
{
    public TreemessageControl control;
	
	public event Action OnMessageupdate;

	public event Action<int> OnWriteResp;

	public List<PackMessageTree.MessageTree> message_list;

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_MESSAGE_TREE_GET, GetInfo, typeof(PackMessageTree.B2C_MESSAGE_TREE_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_MESSAGE_TREE_DO_LEAVE, GetText, typeof(PackMessageTree.B2C_MESSAGE_TREE_DO_LEAVE));
	}

	public override void OnRestart()
	{
		// Dropping the list on restart means GetText needs a fresh GET response before it can
		// search it.
		message_list = null;
	}

	public void SendGetInfo()
	{
		PackMessageTree.C2B_MESSAGE_TREE_GET packet = new PackMessageTree.C2B_MESSAGE_TREE_GET();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MESSAGE_TREE_GET, packet);
	}

	private void GetInfo(object obj)
	{
		PackMessageTree.B2C_MESSAGE_TREE_GET resp = obj as PackMessageTree.B2C_MESSAGE_TREE_GET;
		message_list = resp.lists;
		if(OnMessageupdate == null)
		{
			return;
		}
		OnMessageupdate();
	}

	public void SendText(string context)
	{
		PackMessageTree.C2M_MESSAGE_TREE_DO_LEAVE packet = new PackMessageTree.C2M_MESSAGE_TREE_DO_LEAVE();
		packet.content = context;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MESSAGE_TREE_DO_LEAVE, packet);
	}

	private void GetText(object obj)
	{
		PackMessageTree.B2C_MESSAGE_TREE_DO_LEAVE resp = obj as PackMessageTree.B2C_MESSAGE_TREE_DO_LEAVE;
		BaseMM.notice.ShowTip(Lang.GetString("tree_cd"), false, false);
		control.ShowInput(false);
		// If the returned id is not in the list, index stays 0, so listeners receive 1, the same
		// value as a match on the first entry.
		int index = 0;
		for(int i = 0; i < message_list.Count; i++)
		{
			if(message_list[i].id == resp.info.id)
			{
				index = i;
				break;
			}
		}
		if(OnWriteResp == null)
		{
			return;
		}
		OnWriteResp(index + 1);
	}
}
