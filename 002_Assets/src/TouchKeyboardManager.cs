/*
 * Keeps one touch keyboard in static fields and reports its text edits to a callback. Open stores
 * the keyboard, callback and starting text. Update must then be called repeatedly to fire the
 * callback on changes and to clear the state once the keyboard closes.
 */
using System;
using UnityEngine;

public static class TouchKeyboardManager
{
    private static TouchScreenKeyboard _kb = null;
    private static Action<string> _callback;
    private static string _text;

    public static void Open(string text, TouchScreenKeyboardType keyboardType, bool multiline, bool secure, string textPlaceholder, Action<string> callback)
    {
        // In the editor nothing opens, so _kb stays null and Update does nothing.
        if (Application.isEditor) return;

        _kb = TouchScreenKeyboard.Open(text, keyboardType, false, multiline, secure, false, textPlaceholder);
        _callback = callback;
        _text = text;
    }
    public static void Hide()
    {
        if (_kb != null)
        {
            _kb.active = false;
            Clear();
        }
    }
    
    private static void Clear()
    {
        _kb = null;
        _callback = null;
        _text = null;
    }

    public static void Update()
    {             
        if (_kb == null) return;

        if (!_kb.active)
        {
            Clear();
        }
        else if (_text != _kb.text)
        {        
            _text = _kb.text;
            _callback(_text);
        }
    }
}
