/*
 * Collects a PIN of up to six digits, or an empty entry when allowed, and hands it to a callback
 * supplied by the caller. Show stores the callback and labels, and OnInit applies them, clears the
 * field and sets the OK button's state. OnChange keeps that state current, and OnClick re-checks
 * the input, calls the callback and then hides the panel.
 */
using mygui2;
using UnityEngine.UI;
using System;

public class PasswordPanel : MyPanel2
{
    private Action<string> _callback;
    private string _title;
    private string _desc;
    private bool _allow_empty;
    private InputField _input;
    private Button _btn_ok;

    protected override void OnTerm()
    {
        _callback = null;
        _title = null;
        _desc = null;
        _input = null;
        _btn_ok = null;
    }

    public void Show(Action<string> callback, string title = null, string desc = null, bool allow_empty = false)
    {
        _callback = callback;
        _title = title;
        _desc = desc;
        _allow_empty = allow_empty;
        Show();
    }

    protected override void OnInit()
    {
        if (_title != null) SetText("FRAME/TITLE", _title);

        if (_desc != null) SetText("FRAME/DESC", _desc);

        _input = FindChild<InputField>("FRAME/PASSWORD", false, true);
        _input.text = "";
        // The limit matches the length check in IsPasswordValid.
        _input.characterLimit = 6;

        _btn_ok = FindChild<Button>("FRAME/OK", false, true);
        UpdateButtonState();
    }

    protected override void OnChange(string id)
    {
        if (id != "FRAME/PASSWORD") return;
        UpdateButtonState();
    }

    protected override void OnClick(string id)
    {
        if (id != "FRAME/OK")
        {
            return;
        }

        string input = _input.text;
        // Checked again here, not left to the button state.
        if (!IsPasswordValid(input))
        {
            return;
        }

        // Any exception from the callback is ignored, and finally still hides the panel.
        try
        {
            if ((input == null)) input = "";
            _callback(input);
        }
        catch (Exception)
        {
        }
        finally
        {
            Hide();
        }
    }

    private void UpdateButtonState()
    {
        _btn_ok.interactable = IsPasswordValid(_input.text);
    }

    /// <summary>
    /// For example, "0123" passes, "12a" and "1234567" fail, and "" gives _allow_empty.
    /// </summary>
    private bool IsPasswordValid(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return _allow_empty;
        }

        if (text.Length > 6)
        {
            return false;
        }

        string password = text;
        for (int i = 0; (i < password.Length); i++)
        {
            char ch = password[i];
            if (!char.IsDigit(ch))
            {
                return false;
            }
        }

        return true;
    }
}
