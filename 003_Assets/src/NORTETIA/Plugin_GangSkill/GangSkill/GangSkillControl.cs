/*
 * Holds a gang skill model reference; its initialisation does nothing.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using UnityEngine;

public class GangSkillControl : Control
{
    public GangSkillModel model;
    public override void OnAppInit()
    {
    }
}
