/// <summary>
/// UI 事件的类型名（UIBehaviour.FireBroadcastEvent 的 type）
/// </summary>
public static class UIEvents
{
    public const string OnClickEvent = "Click";
}
