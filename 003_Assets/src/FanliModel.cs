/*
 * Tracks the fanli state sent by the server and tells listeners when it changes. OnAppInit
 * registers GetInfo and GetReward for two server replies, and SendReq and SendGetReward send the
 * matching requests. GetInfo stores its reply in info, recomputes the VoucherPanel left flag from
 * info.status, then raises OnDataUpdate. GetReward only raises OnDataUpdate.
 */
using System;


public class FanliModel : Model
{
	public FanliControl control;
	public PackVoucherMall.M2C_VOUCHER_MALL_FANLI_GET info;

    /// <summary>
    /// The accessors forward subscriptions to the private cmt delegate, so only this class can fire
    /// it.
    /// </summary>
    public event Action OnDataUpdate
    {
        add {
            cmt += value;
        }
        remove {
            cmt -= value;
        }

    }
    private Action cmt;


	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_VOUCHER_MALL_FANLI_GET, GetInfo, typeof(PackVoucherMall.M2C_VOUCHER_MALL_FANLI_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_VOUCHER_MALL_FANLI_FETCH_REWARD, GetReward, typeof(PackVoucherMall.M2C_VOUCHER_MALL_FANLI_FETCH_REWARD));

    }


	public override void OnRestart()
	{
	}

    private void updateRedFlag()
    {
        var hava = false;
        var index = 1;
        var flagTime = PluginMM.func_open.IsFuncOpen(309);
        if(!flagTime)
        {
            VoucherPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317174), false);
        }
        if (info == null)
        {
            hava = false;
        }
        else
        {
            // Scans status 1-based and stops at the first entry equal to 1. For status {0, 2, 1},
            // index reaches 3 and hava becomes true. A null info or an empty status leaves it
            // false.
            while(index <= info.status.Count)
            {
                if(info.status[index-1]== 1)
                {
                    hava = true;
                    break;
                }
                index++;
            }
        }
        VoucherPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317174), hava);

    }


	public void SendReq()
	{
		var _out = new PackVoucherMall.C2M_VOUCHER_MALL_FANLI_GET();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_VOUCHER_MALL_FANLI_GET, _out);
	}

	private void GetInfo(object obj)
	{
		info = obj as PackVoucherMall.M2C_VOUCHER_MALL_FANLI_GET;
        updateRedFlag();
        // Invoking a null delegate throws, so with no subscribers the handler returns once the
        // flag is updated.
        if (cmt == null)
        {
            return;
        }
        cmt();
    }

	public void SendGetReward()
	{
        var _send = new PackVoucherMall.C2M_VOUCHER_MALL_FANLI_FETCH_REWARD();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_VOUCHER_MALL_FANLI_FETCH_REWARD, _send);
	}

	private void GetReward(object obj)
	{
		var _out = obj as PackVoucherMall.M2C_VOUCHER_MALL_FANLI_FETCH_REWARD;
        if (cmt == null)
        {
            return;
        }
        cmt();
    }
}
