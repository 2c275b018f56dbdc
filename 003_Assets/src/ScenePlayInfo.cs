/*
 * Plain data record holding a scene's play type, an enemy setting and a ground id.
 */
using autoPlay;
using UnityEngine;


public class ScenePlayInfo
{
    public ScenePlayType type;
    public int enemy_aoi_type;
    public int ground_id; // 刷级的区域
}
