using System.Collections.Generic;

// 站在棋盘上的对象
public class BoardObjManager
{
    List<ObjBehaviour> _objs = new List<ObjBehaviour>();

    public void AddToBoard(ObjBehaviour obj)
    {
        if (!_objs.Contains(obj))
            _objs.Add(obj);
    }

    public void RemoveFromBoard(ObjBehaviour obj)
    {
        _objs.Remove(obj);
    }
}
