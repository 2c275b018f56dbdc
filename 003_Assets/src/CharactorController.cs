using UnityEngine;

// 角色朝向控制: 按平面上的角度 (弧度, x 轴起逆时针) 转身
public class CharactorController : MonoBehaviour
{
    public void SetOrientation(float angle)
    {
        transform.rotation = Quaternion.Euler(0f, 90f - angle * Mathf.Rad2Deg, 0f);
    }
}
