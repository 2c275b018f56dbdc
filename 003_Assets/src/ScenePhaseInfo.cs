/*
 * Plain data holder pairing two int ids, both starting at zero, with a 64-bit start time.
 */
using System;
using System.Runtime.CompilerServices;

class ScenePhaseInfo
{
	public int scene_ins_id = 0;
	public int phase_id = 0;
    public Int64 start_time;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ScenePhaseInfo()
	{
	}
};
