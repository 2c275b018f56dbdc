/// <summary>
/// 查看其他角色的方式（B2C_CHARACTERS_VIEW_OTHER_ERR.other_view_type）
/// </summary>
public enum CharactersViewOtherType
{
    E_OTHER_VIEW_BY_UNIQUE_KEY = 3, // 按唯一码查看 // value not fixed by the code
}
