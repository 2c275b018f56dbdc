/// <summary>
/// Lists six cases: none, UTF-8, and big- or little-endian UTF-16 and UTF-32, numbered 0 to 5.
/// </summary>
public enum Bomb
{
    nobomb, utf_8, utf_16_big_endian, utf_16_little_endian, utf_32_big_endian, utf_32_little_endian
}
