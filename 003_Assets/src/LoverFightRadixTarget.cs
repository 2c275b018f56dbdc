/// <summary>
/// Internal enum of four target choices, None through Boss, valued zero to three.
/// </summary>
internal enum LoverFightRadixTarget
{
    None = 0,
    All =1,
    Monster = 2,
    Boss = 3,
}
