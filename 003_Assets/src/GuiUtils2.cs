using UnityEngine;
using UnityEngine.UI;
using mygui2;

// 界面摆放的小工具: 菜单位置, 临时挂在控件上的标记图
static class GuiUtils2
{
    // 菜单(框)从 pos 处展开, 超出屏幕时翻到另一侧
    public static Vector2 CalculateMenuPos(Vector2 pos, Vector2 size)
    {
        float x = pos.x;
        float y = pos.y;
        if (x + size.x > Screen.width)
            x = pos.x - size.x;
        if (y + size.y > Screen.height)
            y = pos.y - size.y;
        return new Vector2(Mathf.Max(0, x), Mathf.Max(0, y));
    }

    // 菜单面板放到参照物处; 没有参照物时放到参照区域的左上角
    public static void SetMenuPos(MyPanel2 panel, GameObject align_go, Rect align_rc)
    {
        RectTransform rt = panel.cachedRectTransform;
        if (rt == null)
            return;
        if (align_go != null)
            rt.position = align_go.transform.position;
        else
            rt.anchoredPosition = new Vector2(align_rc.x, align_rc.y);
    }

    // 在 go 下挂一个名为 name 的临时图片(已有则复用)
    public static GameObject AddTempGo(GameObject go, string name, bool native_size, Vector2 anchor, Vector2 pos, string sprite_id)
    {
        Transform t = go.transform.Find(name);
        GameObject temp_go;
        if (t != null)
        {
            temp_go = t.gameObject;
        }
        else
        {
            temp_go = UIManager.CreateEmptyGo(name);
            temp_go.transform.SetParent(go.transform, false);
            temp_go.AddComponent<Image>();
        }
        RectTransform rt = (RectTransform)temp_go.transform;
        rt.anchorMin = anchor;
        rt.anchorMax = anchor;
        rt.anchoredPosition = pos;
        Image img = temp_go.GetComponent<Image>();
        img.SetSprite(sprite_id);
        if (native_size)
            img.SetNativeSize();
        temp_go.SetActive(true);
        return temp_go;
    }
}
