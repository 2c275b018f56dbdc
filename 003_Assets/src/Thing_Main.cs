using entity;
using UnityEngine;

/// <summary>
/// 技能召唤出的物体：从发射位置飞向目标位置，边飞边旋转，到达后停留一段时间再消失
/// </summary>
public class Thing_Main : MonoBehaviour
{
    public ObjBehaviour attacker;   //施法者
    public SkillDetail skill_detail;
    public int ThingFlySort;        //飞行方式
    public float RotateRate;        //旋转速度(度/秒)
    public float Speed;             //飞行速度
    public float StayTime;          //停留时间
    public bool UseByMe;            //使用本游戏的人

    Vector3 _target_pos;
    Vector3 _offset;
    float _stay_end = -1f;

    //设定物体发射位置
    public void setPostion(ObjBehaviour owner, Vector3 self_postion, Vector3 target_pos, Vector3 offset)
    {
        attacker = owner;
        _target_pos = target_pos;
        _offset = offset;
        transform.position = self_postion + offset;
    }

    //设置召唤物的中心点
    public void setSummonOffset()
    {
        transform.position -= _offset;
        _target_pos -= _offset;
    }

    void Update()
    {
        if (RotateRate != 0)
            transform.Rotate(0f, RotateRate * Time.deltaTime, 0f);
        if (_stay_end < 0)
        {
            transform.position = Vector3.MoveTowards(transform.position, _target_pos, Speed * Time.deltaTime);
            if (transform.position == _target_pos)
                _stay_end = Time.time + StayTime;
        }
        else if (Time.time >= _stay_end)
        {
            Destroy(gameObject);
        }
    }
}
