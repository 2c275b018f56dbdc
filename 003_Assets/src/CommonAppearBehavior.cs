// The bone names the top-charge panel reads from CommonAppearBehavior: named by themselves.
public static class CommonAppearBehavior
{
    public const string ST_TIGER_AXE = "ST_TIGER_AXE";
}
