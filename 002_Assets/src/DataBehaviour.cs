using UnityEngine;

/// <summary>
/// 界面资源中附带的数据: str_data 为 ini 格式文字 (key=value 行)
/// </summary>
public class DataBehaviour : MonoBehaviour
{
    public string str_data;
    public Object obj_data;
}
