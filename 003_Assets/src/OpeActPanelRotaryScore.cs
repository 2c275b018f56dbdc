/// <summary>
/// Has an empty body, giving a separate type that carries only OpeActivityPanel's inherited
/// members.
/// </summary>
public class OpeActPanelRotaryScore : OpeActivityPanel
{
}
