/*
 * Defines a Model subclass whose only member does nothing.
 */
using UnityEngine;
using entity;

class JiazuBattleModel : Model
{
    /// <summary>
    /// Empty and never calls base.OnAppInit, so app initialization runs nothing.
    /// </summary>
    public override void OnAppInit()
    {
    }
}
