/*
 * At app start, maps five server packet types to handlers on this partial class, which keep the
 * shared task state current and raise this model's events.
 */
using UnityEngine;

internal partial class JiebiaoModel : Model
{

    public JiebiaoControl control;
    override public void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackJb.PKM2C_JB_TASK_UPDATE), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_JB_TASK_UPDATE));


        OpcodeMap.AddCallback(typeof(PackJb.PKM2C_JB_TASK_FINISH), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_JB_TASK_FINISH));

        OpcodeMap.AddCallback(typeof(PackJb.PKM2C_JB_TASK_ACCEPT), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_JB_TASK_ACCEPT));

        OpcodeMap.AddCallback(typeof(PackJb.PKM2C_JB_MONSTER_ARRIVED), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_JB_MONSTER_ARRIVED));

        // The monster-update packet goes to the handler named for goddess updates.
        OpcodeMap.AddCallback(typeof(PackJb.PKM2C_JB_TASK_MONSTER_UPDATE), new OpcodeMap.NetPackProbufCallback(ON_PKM2C_JB_TASK_GODDESS_UPDATE));

    }  
}
