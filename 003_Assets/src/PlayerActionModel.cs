/*
 * Model side of player action reporting, linked to its control.
 */
using UnityEngine;

public class PlayerActionModel : Model
{
    public PlayerActionControl control;
}
