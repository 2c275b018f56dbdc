// The string join PetEquipUtils writes its log lines with: the pieces one after another.
public partial class PetEquipUtils
{
	static class StringKit
	{
		public static string toString(params object[] args)
		{
			return string.Concat(args);
		}
	}
}
