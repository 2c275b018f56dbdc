using UnityEngine;

// 站位格子: 把位置修正到所在格子的中心
public class GridManager
{
    public float grid_size = 1f; // value not fixed by the code

    public Vector3 GetPositionCorrection(float x, float y, float z)
    {
        return new Vector3((Mathf.Floor(x / grid_size) + 0.5f) * grid_size, y, (Mathf.Floor(z / grid_size) + 0.5f) * grid_size);
    }
}
