/*
 * Holds one record's id, open flag and two integer limits, and renders them as a single key=value
 * string.
 */
using UnityEngine;

class FuncOpenInfo
{
	public int id;
	public bool is_open;
	public int level_limit;
	public int task_limit;

	public override string ToString()
	{
		return string.Format("FuncOpenInfo-id={0},is_open={1},level_limit={2},task_limit={3}", id, is_open, level_limit, task_limit);
	}
}
