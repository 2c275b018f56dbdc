using System;
/// <summary>
/// 本地上场景角色的信息结构体，原来的aoi_id and scene data
/// </summary>
public struct MainRoleEnterSceneInfo
{
    public Int32 aoi_id;
    public float x;
    public float y;
}
