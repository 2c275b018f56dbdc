/// <summary>
/// 给物件指定自定义的运动方式（ObjectControl.SetCustomMotion），返回 null 表示不指定
/// </summary>
public delegate MotionInfo GetCustomMotionDelegate(ObjBehaviour obj);
