/// <summary>
/// Contract for objects that expose their current sort id as an int.
/// </summary>
public interface IfToplistSortId
{
    int GetCurTopSortId();
}
