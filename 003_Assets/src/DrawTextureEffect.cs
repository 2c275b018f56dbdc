/*
 * After each render, draws a texture over the full screen, but only while the checker is set and
 * returns true.
 */
using System;
using UnityEngine;

// ReSharper disable InconsistentNaming

internal class DrawTextureEffect : MonoBehaviour
{
    Texture2D _tex;

    Func<bool> _checker;

    public void Init(Texture2D tex, Func<bool> checker)
    {
        _tex = tex;
        _checker = checker;
    }

    void OnPostRender()
    {
        if (_checker == null || !_checker())
            return;

        GLUtils.DrawFullScreenTexture(_tex);
    }
}
