using ProtoBuf;
using ProtoBuf.Meta;
using Engine;
using Engine.Utility;
using UnityEngine;

public class GangSkillControl : Control
{
    public GangSkillModel model;
    public override void OnAppInit()
    {
    }
}
