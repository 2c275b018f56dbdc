// 系统按键 (返回键等), used 表示已被处理
public class SysKeyInfo
{
    public UnityEngine.KeyCode code;
    public bool used;
}
