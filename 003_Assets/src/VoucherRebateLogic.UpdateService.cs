// The rest of VoucherRebateLogic: UpdateUI calls UpdateService after the rebate gold. Neither the rebate message
// (M2C_VOUCHER_REBATE_INFO) nor any other file holds what that part of the panel shows, so it changes nothing.
internal partial class VoucherRebateLogic
{
	private void UpdateService()
	{
	}
}
