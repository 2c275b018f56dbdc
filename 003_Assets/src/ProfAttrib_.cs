/// <summary>
/// Pairs a language id with an icon id as two strings.
/// </summary>
class ProfAttrib
{
    public string   lang_id;
    public string   icon_id;
}
