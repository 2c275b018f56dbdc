/*
 * Holds the latest directional-gift info from the server, notifies subscribers when it changes,
 * and sends this feature's two client requests. OnAppInit must run before replies can reach the
 * handlers here; an info reply replaces GiftInfo and then invokes the EventUpdate subscribers.
 */
using System;
using PackDirectionalGift;

internal class DirectionalGiftModel : Model
{
    public DirectionalGiftControl control;

    private Action cbs;
    public event Action EventUpdate
    {
        add
        {
            // Lock-free subscribe: loops until no other thread swapped cbs between the read and
            // the compare-exchange.
            Action oldCbs, newCbs;
            bool success;
            do
            {
                oldCbs = cbs;
                newCbs = (Action)System.Delegate.Combine(oldCbs, value);
                success = (System.Threading.Interlocked.CompareExchange<Action>(ref cbs, newCbs, oldCbs) == oldCbs);
            } while (!success);
        }
        remove
        {
            // Same retry loop as add; removing a handler that was never added leaves the list
            // unchanged.
            Action oldCbs, newCbs;
            bool success;
            do
            {
                oldCbs = cbs;
                newCbs = (Action)System.Delegate.Remove(oldCbs, value);
                success = (System.Threading.Interlocked.CompareExchange<Action>(ref cbs, newCbs, oldCbs) == oldCbs);
            } while (!success);
        }
    }

    public B2C_DIRECTIONAL_GIFT_INFO GiftInfo;

    public override void OnAppInit()
    {
        // Handlers are keyed by reply type, so before this runs neither handler is called.
        OpcodeMap.AddCallback(typeof(B2C_DIRECTIONAL_GIFT_INFO), ON_B2C_DIRECTIONAL_GIFT_INFO);
        OpcodeMap.AddCallback(typeof(B2C_DIRECTIONAL_GIFT_AWARD), ON_B2C_DIRECTIONAL_GIFT_AWARD);
    }


    #region 请求服务器
    public void WanfaFailed(int node)
    {
        var temp_pack = new C2B_DIRECTIONAL_GIFT_INFO();
        temp_pack.node = node;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_DIRECTIONAL_GIFT_INFO, temp_pack);
    }

    void ON_B2C_DIRECTIONAL_GIFT_INFO(object obj)
    {
        B2C_DIRECTIONAL_GIFT_INFO info = (B2C_DIRECTIONAL_GIFT_INFO)obj;
        // Stored before the callbacks fire, so subscribers read the new info.
        GiftInfo = info;
        // cbs is null when nobody has subscribed, and calling it then would throw.
        if (cbs != null)
            cbs();
    }

    public void Fetch(int gift_id)
    {
        var temp_pack = new C2B_DIRECTIONAL_GIFT_AWARD();
        temp_pack.gift_id = gift_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_DIRECTIONAL_GIFT_AWARD, temp_pack);
    }
    #endregion
    void ON_B2C_DIRECTIONAL_GIFT_AWARD(object obj)
    {
        B2C_DIRECTIONAL_GIFT_AWARD info = (B2C_DIRECTIONAL_GIFT_AWARD)obj;
    }
}
