/// <summary>
/// Plain record pairing a numeric id and a gender with a nickname string.
/// </summary>
public class FakePlayerNick
{
    public int id;
    public int gender;
    public string nick;
}
