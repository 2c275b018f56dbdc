/*
 * Shows a colored shield by placing one shared material on the object and setting one color
 * property to c. The material is created once from a looked-up shader, with one float set to 0.5.
 */
using UnityEngine;
using resource;

internal class XShieldEffect : MaterialEffectBase {
    private static Material s_mat;

    public void Show(Color c) {
        Clear();

        Material mat = GetShareMaterial();
        SetMaterials(99, new Material[] { mat }, false, false);
        SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(202588), c);
    }

    private static Material GetShareMaterial() {
        if (null == s_mat) {
            s_mat = new Material(ShaderManager.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(202610), true));
            s_mat.hideFlags = HideFlags.DontSave;
            s_mat.SetFloat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(202628), 0.5f);
        }

        return s_mat;
    }
}
