using UnityEngine;

// 寻路: 找能站的点, 算路径
public static class AgentUtils
{
    // pos 附近能站的点 (落到地面上)
    public static Vector3 NavMesh_SamplePos(Vector3 pos, float radius)
    {
        return PluginMM.scene.GetPos(pos.x, pos.z);
    }

    // agent 到 dest 的路径, 走不到时为 null
    public static float[] CalcPath(ObjBehaviour agent, Vector3 dest)
    {
        Vector3 pos = agent.Data.pos;
        return PluginMM.scene.FindPath(pos.x, pos.z, dest.x, dest.z, 0f, 0u, false);
    }
}
