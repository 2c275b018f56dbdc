/// <summary>
/// Holds three distinct integer status codes, 1 through 3, as mutable static fields.
/// </summary>
public class DailyTaskStatus
{
	public static int canGet = 1;
	public static int over = 2;
	public static int wantToDo = 3;
}
