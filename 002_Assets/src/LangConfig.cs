/*
 * Holds a fixed table of language entries, built once in the static constructor, and answers
 * lookups against it. GetValidLangs can narrow the table to the ids in a supported_langs array,
 * while GetLang and GetCurrentLang search it by exact id.
 */
using System.Collections.Generic;

public class LangInfo
{
    public string lang_id;
    public string title;
}

public static class LangConfig
{
    /// <summary>
    /// Filled by the static constructor before any member of this class runs; its order is the
    /// order every caller sees.
    /// </summary>
    static readonly List<LangInfo> s_lang_list;

    public static List<LangInfo> GetValidLangs(bool check_support)
    {
        List<LangInfo> lst = s_lang_list;

		// With check_support false, or when the supported array is null, the shared list itself is
		// returned, not a copy.
		if (check_support)
		{
            var arr = MM.game_loader.model.supported_langs;
            if (arr != null)
            {
                // Copies before filtering so RemoveAll never shrinks the shared table; e.g. with
                // supported ids {"en","ja"} the copy keeps only those two entries, in table order.
                lst = new List<LangInfo>(lst);
                lst.RemoveAll(x => System.Array.IndexOf(arr, x.lang_id) < 0);
            }
		}

        return lst;
    }

    public static List<LangInfo> GetValidLangs()
    {
        return GetValidLangs(true);
    }

    static LangConfig ()
    {
		var lst = new List<LangInfo>();
		lst.Add(new LangInfo{ lang_id = "cn", title = "简体中文"});
        lst.Add(new LangInfo { lang_id = "de", title = "Deutsch" });
        lst.Add(new LangInfo { lang_id = "en", title = "English" });
        lst.Add(new LangInfo { lang_id = "es", title = "Español" });
        lst.Add(new LangInfo { lang_id = "fr", title = "Français" });
        lst.Add(new LangInfo { lang_id = "id", title = "Indonesia" });
        lst.Add(new LangInfo { lang_id = "it", title = "Italiano" });
        lst.Add(new LangInfo { lang_id = "ja", title = "日本語" });
        lst.Add(new LangInfo { lang_id = "ko", title = "한국어" });
        lst.Add(new LangInfo { lang_id = "nl", title = "De Nederlandse" });
        lst.Add(new LangInfo { lang_id = "pl", title = "Polski" });
        lst.Add(new LangInfo { lang_id = "pt", title = "Português" });
        lst.Add(new LangInfo { lang_id = "ru", title = "Pусский" });
        lst.Add(new LangInfo { lang_id = "th", title = "ภาษาไทย" });
        lst.Add(new LangInfo { lang_id = "vi", title = "Tiếng Việt" });
        lst.Add(new LangInfo { lang_id = "tr", title = "Türkçe" });
        lst.Add(new LangInfo { lang_id = "tw", title = "繁體中文" });
        lst.Add(new LangInfo { lang_id = "ar", title = "Arabic" });
		lst.Add(new LangInfo { lang_id = "cn1", title = "简体中文" });
		lst.Add(new LangInfo { lang_id = "cn2", title = "简体中文" });
		lst.Add(new LangInfo { lang_id = "cn3", title = "简体中文" });

        s_lang_list = lst;
    }

    public static LangInfo GetCurrentLang()
    {
        return GetLang(BuilderConfig.lang_id);
    }

    /// <summary>
    /// Returns the first entry whose id matches exactly, or null when none does, e.g. "zh" gives
    /// null.
    /// </summary>
    public static LangInfo GetLang(string lang_id)
    {
        return s_lang_list.Find(x => x.lang_id == lang_id);
    }
}
