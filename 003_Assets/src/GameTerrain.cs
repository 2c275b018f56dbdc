using UnityEngine;

// 场景地面上的位置
public static class GameTerrain
{
    // 平面坐标 (x, z) 落到地面上
    public static Vector3 GetTerrainPosition(bool is_flying, float x, float z)
    {
        return new Vector3(x, PluginMM.scene.GetHeight(x, z), z);
    }

    public static class CircleUtils
    {
        // 以 center 为圆心、radius 为半径, 在 angle (度) 为中线、宽 sector_angle 的扇形里取一点
        public static Vector3 GetSectorPoint(Vector3 center, float radius, float angle, float sector_angle)
        {
            float a = (angle + Random.Range(-sector_angle, sector_angle) * 0.5f) * Mathf.Deg2Rad;
            return center + new Vector3(Mathf.Sin(a), 0f, Mathf.Cos(a)) * radius;
        }
    }
}
