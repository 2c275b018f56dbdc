/*
 * Holds the server's latest VIP info and sends VIP gift purchase requests. Handlers registered in
 * OnAppInit for two server messages both replace the stored vip_info, then raise
 * EventVipGiftUpdate so listeners can read BuyedVipGift.
 */
using System;
using PackVip;

public class VipModel : Model
{
    private vip_info _buyed_vip_gift;

    public event Action EventVipGiftUpdate;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(M2C_VIP_CH_VIP_INFO), new OpcodeMap.NetPackProbufCallback(ON_M2C_VIP_CH_VIP_INFO));
        OpcodeMap.AddCallback(typeof(M2C_VIP_CH_VIP_BUY_GIFT), new OpcodeMap.NetPackProbufCallback(ON_M2C_VIP_CH_VIP_BUY_GIFT));
    }

    public vip_info BuyedVipGift
    {
        get
        {
            return _buyed_vip_gift;
        }
    }

    public override void OnRestart()
    {
    }

    /// <summary>
    /// Only sends the request; BuyedVipGift changes when the server's reply arrives.
    /// </summary>
    public void BuyVipGift(int vip_id)
    {
        var pack = new C2M_VIP_CH_VIP_BUY_GIFT();
        pack.vip = vip_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_VIP_CH_VIP_BUY_GIFT, pack);
    }

    private void ON_M2C_VIP_CH_VIP_BUY_GIFT(object obj)
    {
        var pack = (M2C_VIP_CH_VIP_BUY_GIFT)obj;
        _buyed_vip_gift = pack.ch_vip_info;
        // Invoking an event with no subscribers would throw, so this returns early.
        if (EventVipGiftUpdate == null)
            return;
        EventVipGiftUpdate();
    }

    private void ON_M2C_VIP_CH_VIP_INFO(object obj)
    {
        var pack = (M2C_VIP_CH_VIP_INFO)obj;
        _buyed_vip_gift = pack.ch_vip_info;
        if (EventVipGiftUpdate == null)
            return;
        EventVipGiftUpdate();
    }
}
