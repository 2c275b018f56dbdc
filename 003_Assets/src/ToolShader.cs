using UnityEngine;

// 改对象身上某个材质的 shader 参数
public class ToolShader
{
    Material _material;

    public static ToolShader Get(GameObject go, int index)
    {
        ToolShader tool = new ToolShader();
        Renderer r = go != null ? go.GetComponentInChildren<Renderer>() : null;
        if (r != null)
        {
            Material[] mats = r.materials;
            if (mats != null && index >= 0 && index < mats.Length)
                tool._material = mats[index];
        }
        return tool;
    }

    public static ToolShader Get(Component c, int index)
    {
        return Get(c != null ? c.gameObject : null, index);
    }

    public void SetProperty(string name, float value)
    {
        if (_material != null)
            _material.SetFloat(name, value);
    }
}
