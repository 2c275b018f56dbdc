/*
 * Serves as the resource loader for the UI objects under it, turning ids into sprites, textures,
 * fonts and localized strings for the selected language. UpdateUI does nothing unless _valid is
 * set and lang_id differs from the last applied one. Otherwise it can first have the helper save
 * the hierarchy, which also fills the initial string table. It then picks or loads the string
 * table for the language and notifies OnLangIDChange listeners. Last, it asks every IResourceOwner
 * below to reload through this object. OnGUI paints any text set by SetError across the whole
 * screen in red.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EditModeRootCanvas : MonoBehaviour, IResourceLoader
{
    // 语言
    public enum LangId
    {
        cn,
        en,
        arabic,

        _, // 未赋值状态
    }

    public LangId lang_id;

    public static System.Action<LangId> OnLangIDChange;

    string _error_text;
    GUIStyle _error_style;

    bool _valid;
    IResourceHelper _helper;
    Dictionary<string, string> _init_langs;
    Dictionary<string, string> _langs;

    /// <summary>
    /// Starts at the unassigned `_` value, so the first UpdateUI with any real language counts as a
    /// change.
    /// </summary>
    LangId _cur_lang_id = LangId._;

    void OnEnable()
    {
        Init();
    }

    void OnGUI()
    {
        if (_error_text != null)
        {
            if (_error_style == null)
            {
                // Built lazily here because GUI.skin may only be read from inside OnGUI.
                _error_style = new GUIStyle(UnityEngine.GUI.skin.label);
                _error_style.fontSize = 40;
                _error_style.normal.textColor = Color.red;
                _error_style.alignment = TextAnchor.MiddleCenter;
            }

            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), _error_text, _error_style);
        }
    }

    void SetError(string fmt, params object[] args)
    {
        _error_text = string.Format(fmt, args);
    }

    void ClearError()
    {
        _error_text = null;
    }

    void Init()
    {
        Log.LogError("EditModeRootCanvas must run in edit-mode! go:{0}",name);
    }

    void UpdateUI(bool bSave)
    {
        if (!_valid)
            return;

        if (_cur_lang_id == lang_id)
            return;

        _cur_lang_id = lang_id;

        var go = gameObject;
        var root = _helper.GetResUrl();

        // The cn branch below uses the table filled by SaveResource, so it is null until a save
        // has run.
        if (bSave)
            _helper.SaveResource(go, out _init_langs);

        if (lang_id == LangId.cn)
        {
            _langs = _init_langs;
        }
        else
        {
            // For en this reads base_ui--len.txt, and game_ui--len.txt is then parsed into the
            // same dictionary.
            string file = GetLangPathName(root + "android/share_data/lang/base_ui.txt", lang_id);
            _langs = LoadLang(file);

            file = GetLangPathName(root + "android/data/lang/game_ui.txt", lang_id);
            LoadLang(file, _langs);
        }

        // Listeners run before the components reload, so they see the new language first.
        if (OnLangIDChange != null)
            OnLangIDChange(lang_id);

        ReloadResource(go);
    }

    static string GetLangPathName(string pathname, LangId lang_id)
    {
        if (lang_id != LangId.cn)
        {
            var extension = Path.GetExtension(pathname);
            // Keeps the extension after the suffix: "ui/icon.png" with arabic becomes
            // "ui/icon--larabic.png", and a path with no extension just gets "--larabic" appended.
            pathname = Path.ChangeExtension(pathname, null)
                       + "--l" + lang_id.ToString().ToLower()
                       + extension;
        }

        return pathname;
    }

    static Dictionary<string, string> LoadLang(string pathname, Dictionary<string, string> dict = null)
    {
        // File.ReadAllText throws if the file is missing.
        string text = File.ReadAllText(pathname);
        return text.ParseIni(dict, '=');
    }

    public Sprite SpriteFromId(Component comp, string id)
    {
        if (string.IsNullOrEmpty(id))
            return null;

        string name = id;
        string local = GetLangPathName(name, lang_id);

        // The helper gets both the base id and the language-suffixed path.
        return _helper.LoadResource(name, local, typeof(Sprite)) as Sprite;
    }

    public Texture TextureFromId(Component comp, string id)
    {
        if (string.IsNullOrEmpty(id))
            return null;

        string name = id;
        string local = GetLangPathName(name, lang_id);

        return _helper.LoadResource(name, local, typeof(Texture)) as Texture;
    }

    public Font FontFromId(Component comp, string id)
    {
        return _helper.LoadFont(id);
    }

    public string LangFromId(Component comp, string id)
    {
        string text;
        if (!_langs.TryGetValue(id, out text))
        {
            Log.LogError("LangFromId, lost id:{0}", id);
            // A missing id is logged and shown wrapped in braces, so "title" displays as
            // "{title}".
            text = "{" + id + "}";
        }

        return text;
    }

    public void ReloadResource(GameObject go)
    {
        var self = this;
        var list = new List<UIBehaviour>();
        // The true argument includes inactive descendants, so hidden components also reload.
        go.GetComponentsInChildren<UIBehaviour>(true, list);
        foreach (var u in list)
        {
            var o = u as IResourceOwner;
            if (o != null)
                o.LoadResource(self);
        }
    }
}
