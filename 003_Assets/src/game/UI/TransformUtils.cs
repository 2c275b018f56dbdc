/*
 * Maps points between Unity transform spaces through their local/world matrices and tests them
 * against a RectTransform's rect. The Transform-target GetLocalPos only handles a missing target,
 * then hands the target's world position to the other overload.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public static class TransformUtils {


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 CalculatePos2(Transform t1, Vector3 pos1, Transform t2) {
        Matrix4x4 mat;
        mat = t1.localToWorldMatrix;
        Vector3 pos = mat.MultiplyPoint(pos1);
        Vector3 pos2;
        mat = t2.worldToLocalMatrix;
        pos2 = mat.MultiplyPoint(pos);
        return pos2;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector2 GetViewPos(RectTransform rt, Vector2 pos)
    {
        Rect rect = rt.rect;
        var x = (pos.x - rect.xMin) / (rect.width);
        var y = (pos.y - rect.yMin) / (rect.height);
        Vector2 result = new Vector2(x, y);
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool GetLocalPos(this RectTransform rt, Vector3 world_pos,out Vector3 local_pos)
    {
        bool ispos = false;
        Matrix4x4 mat = rt.worldToLocalMatrix;
        // local_pos is set even when the point is outside the rect. z is cleared so only the
        // planar position is tested.
        local_pos=mat.MultiplyPoint3x4(world_pos);
        local_pos.z = 0;
        Rect rect = rt.rect;

        if(rect.Contains(local_pos))
        {
            ispos=true;
        }
        return ispos;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool GetLocalPos(this RectTransform rt, Transform target, out Vector3 local_pos)
    {
		bool ispos = false;
		// Unity's overloaded == also treats a destroyed target as null.
		if(target==null)
		{
			local_pos=Vector3.zero;
			return false;
		}
		ispos=GetLocalPos(rt,target.position,out local_pos);
        return ispos;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AlignTo(this Transform t, Transform target)
    {
        // Scale is not copied, only world position and rotation.
        t.position = target.position;
        t.rotation = target.rotation;
    }
}
