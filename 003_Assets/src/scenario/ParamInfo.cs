/*
 * Holds three public string fields, name, value and str, with no behavior.
 */
namespace scenario
{
	internal class ParamInfo
	{
	    public string name;

	    public string value;

	    public string str;
	}
}
