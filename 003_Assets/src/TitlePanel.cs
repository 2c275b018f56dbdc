/*
 * MyPanel2 subclass whose OnInit and OnClick bodies are empty; OnShow only calls updateview, which
 * is empty too, so showing the panel runs no code of its own.
 */
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine;

public class TitlePanel : MyPanel2
{
    TitleLogic m_titleLogic;
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        updateview();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void updateview()
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
    }
}
