/*
 * Model paired with DefaultSceneControl2 through a public back-reference field.
 */
using UnityEngine;

class DefaultSceneModel2 : Model
{
    public DefaultSceneControl2 control;
}
