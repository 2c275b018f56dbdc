/// <summary>
/// Holds three integer scene identifiers as compile-time constants, inlined at each use.
/// </summary>
public static class BaseResDefs
{
    public const int CREATE_ROLE_SCENE_ID = 10020;
    public const int SELECT_ROLE_SCENE_ID = 10010;
    public const int NEW_ROLE_SCENE_ID = 10021;
}
