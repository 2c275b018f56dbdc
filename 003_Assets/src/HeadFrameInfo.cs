/// <summary>
/// Carries one public integer, headFrameid, and has no behaviour.
/// </summary>
public class HeadFrameInfo
{
    public int headFrameid;
}
