namespace entity
{
	/// <summary>
	/// Declares no members, so it holds no constants and no state.
	/// </summary>
	public class VoucherRebateDefs
	{
	}
}
