/*
 * Connects the card-chest open and close network messages to C# events. OnAppInit registers one
 * handler per server opcode with OpcodeMap, each paired with the message type to decode into. Each
 * handler casts the decoded object and raises the matching event, and drops the message if nothing
 * is subscribed. The two Send methods copy their arguments into a request message and hand it to
 * PluginApp.network.SendProbuf. Server replies only reach the events after OnAppInit has
 * registered the handlers.
 */
using System;

public class CardsChestModel:Model
{
	public event Action<object> OnReceiveCardOpen;
	public event Action OnReceiveCardClose;
	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public  override void OnAppInit()
	{
		// The type argument tells OpcodeMap which message class to decode into, so it must match
		// the cast inside the handler.
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CARDS_CHEST_OPEN, new OpcodeMap.NetPackProbufCallback(ReceiveM2C_CARDS_CHEST_OPEN), typeof(PackCardsChest.M2C_CARDS_CHEST_OPEN));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CARDS_CHEST_CLOSE, new OpcodeMap.NetPackProbufCallback(ReceiveM2C_CARDS_CHEST_CLOSE), typeof(PackCardsChest.M2C_CARDS_CHEST_CLOSE));
	}

	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void ReceiveM2C_CARDS_CHEST_OPEN(object obj)
	{
		PackCardsChest.M2C_CARDS_CHEST_OPEN back_data = (PackCardsChest.M2C_CARDS_CHEST_OPEN)obj;
		// Without subscribers the event is null, so this check avoids a NullReferenceException and
		// the reply is discarded.
		if(OnReceiveCardOpen == null)
			return;
		OnReceiveCardOpen(back_data);
	}

	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SendC2M_CARDS_CHEST_OPEN(int ch_equip_id,int equip_id,int op_type,int order_by)
	{
		PackCardsChest.C2M_CARDS_CHEST_OPEN send_data= new PackCardsChest.C2M_CARDS_CHEST_OPEN();
		send_data.ch_equip_id = ch_equip_id;
		send_data.equip_id = equip_id;
		send_data.op_type = op_type;
		send_data.order_by = order_by;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CARDS_CHEST_OPEN, send_data);
	}

	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void ReceiveM2C_CARDS_CHEST_CLOSE(object obj)
	{
		// Nothing from the decoded close message is passed on; subscribers only learn that it
		// arrived.
		PackCardsChest.M2C_CARDS_CHEST_CLOSE back_data = (PackCardsChest.M2C_CARDS_CHEST_CLOSE)obj;
		if(OnReceiveCardClose == null)
			return;
		OnReceiveCardClose();
	}

	[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SendC2M_CARDS_CHEST_CLOSE(int ch_equip_id,int equip_id)
	{
		PackCardsChest.C2M_CARDS_CHEST_CLOSE send_data= new PackCardsChest.C2M_CARDS_CHEST_CLOSE();
		send_data.ch_equip_id = ch_equip_id;
		send_data.equip_id = equip_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CARDS_CHEST_CLOSE, send_data);
	}
}
