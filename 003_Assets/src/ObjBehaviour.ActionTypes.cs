/*
 * Flashes a dying object's body: hides its shadow, optionally waits, makes the renderer's
 * materials alpha-capable, then fades the colour from white to the dead colour. The same partial
 * class also declares enums for actions, commands and monster attack states.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using resource;

public partial class ObjBehaviour : MonoBehaviour
{

    public IEnumerator FlashMaterial10s(float wait, float duration) {
		Renderer renderer = GetBodyRenderer();
		if (renderer == null) {
			yield break;
		}
		ShowShadow(false);

		if(wait> 0f)
		{
			// Converts the wait from seconds to whole milliseconds, for example 0.5 becomes 500.
			yield return (int)(1000f * wait);
		}

		// Unity's overloaded == treats a destroyed renderer as null, so a body destroyed during
		// the wait ends the coroutine here.
		if (renderer == null)
		{
			yield break;
		}

		if (AnimatBundle.ChangeToAlpha(renderer)) {
			MaterialEffectManager.UpdateRawMaterials(renderer);
		}

		MaterialColorEffect effect = GameObjectUtils.GetOrCreateComponent<MaterialColorEffect>(renderer.gameObject);
		yield return Task.Call( effect.ChangeColor(Color.white,ColorDefs.OBJ_DEAD,duration) );
	}

	private enum ActionType {
		Idle,
		MovePos,
		MoveObj,
		Attack,
		COUNT,
	}

	public delegate bool CheckHandler();

	private enum CmdType {
		Idle,
		Move,
		Action,
		Fight,
		StartXijiezauberSkill, // 放灵兽的魔法技能
	}

	private enum MonsterAttackState {
		Idle,
		Attack,
		GoBack,
	}

}

public class MotionInfo
{
    public float x;
    public float y;
    public float dir;
    public int move_type;
}
