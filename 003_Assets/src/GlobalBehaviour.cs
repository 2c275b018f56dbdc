using UnityEngine;

// 全局对象: 站位格子和棋盘上的对象
public class GlobalBehaviour : MonoBehaviour
{
    static GlobalBehaviour _instance;

    public bool IsSelfMoveToPosFixed;
    public GridManager gridmanager = new GridManager();
    public BoardObjManager obj = new BoardObjManager();

    public static GlobalBehaviour Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("GlobalBehaviour");
                Object.DontDestroyOnLoad(go);
                _instance = go.AddComponent<GlobalBehaviour>();
            }
            return _instance;
        }
    }
}
