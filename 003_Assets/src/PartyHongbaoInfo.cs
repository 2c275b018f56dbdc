/// <summary>
/// Plain data record holding a nickname, a num value and two flags.
/// </summary>
internal class PartyHongbaoInfo
{
	public string nickname;

	public int num;

	public bool isowner;

	public bool ismax;
}
