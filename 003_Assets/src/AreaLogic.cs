//=========================================================
/// 服务器列表
//=========================================================

//=========================================================
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// 界面类
public class AreaLogic : UILogic
{
    UnityEngine.UI.List m_areaList;
    UnityEngine.UI.List m_langList;

    /// <summary>
    /// The area currently highlighted in the server list. It stays null until updateview picks one,
    /// and updateLang builds the language list from it.
    /// </summary>
    private AreaBase m_selectArea;
    /// <summary>
    /// The language shown as selected. It starts from the build config and changes only after the
    /// user confirms a dialog in OnPreChange.
    /// </summary>
    private string m_curLang;

    /// <summary>
    /// Entries returned by the server. In updateview, each area row is matched to an entry where
    /// area_sign equals the area, and that entry supplies the last-login date.
    /// </summary>
    private List<ChAreaInfo> m_chAreaList = new List<ChAreaInfo>();

    protected override void OnInit()
    {
        m_areaList = this.FindChild("server_list", false).GetComponent<List>();
        {
            m_langList = this.FindChild("lang_list", false).GetComponent<List>();
        }
        m_curLang = BuilderConfig.lang_id;
        // The list request is started here. OnShow can render rows from DB straight away, and the
        // login dates fill in when _GetAreaInfo calls updateview after parsing.
        Task.Run(_GetAreaInfo());
    }
    protected override void OnShow()
    {
        updateview();
    }


    /// <summary>
    /// Builds the request URL and yields once per frame until the loader finishes. It then turns
    /// the "result" array into ChAreaInfo objects and redraws the view.
    /// </summary>
    IEnumerator _GetAreaInfo()
    {
        WorldConfig.AreaInfo area_info = WorldConfig.GetAreaInfo("29880180");
        string url = area_info.domain;
        url = "<area_url_prefix>" + url;
        // 更换新的数据
        url = url.Replace("http://games.example:8083/web/webm2/", "http://127.0.0.1:6060/?_ac=");
        url += "PlazaAreaServer/areaschecklist";

        // The pid and the login args are added with "&", so the URL built above must already
        // contain a query string.
        url = string.Format(url + "&pid={0}&{1}", BaseMM.login.model.account_info.pid, BaseMM.login.urlargs);

        Log.LogInfo("加载服务列表中, url:{0}", url);
        WWWLoaderEx www = new WWWLoaderEx(url);

        while (!www.IsDone)
        {
            yield return null;
        }

        if (www.HasError)
        {
            Log.LogInfo("加载服务器列表失败, {0}", www.Text);
            yield break;
        }

        Log.LogInfo("加载服务器列表成功, {0}", www.Text);

        // The list is cleared only after a successful download. A failed request leaves the
        // previous entries in place.
        m_chAreaList.Clear();

        // 解析
        Hashtable json = MiniJSON.JsonDecode(www.Text) as Hashtable;
        {
            ArrayList areas = HashtableUtils.GetArrayList(json, "result");
            if (areas == null)
            {
                Log.LogInfo("服务器列表为空");
                yield break;
            }
            // Each element is cast to a Hashtable. If one element fails to convert, parsing stops:
            // entries added so far are kept, later ones are dropped, and updateview is not called.
            IEnumerator it = areas.GetEnumerator();
            while (it.MoveNext())
            {
                Hashtable xx = (Hashtable)it.Current;
                ChAreaInfo ch_info = ConvertUtils.ChangeType4Hashtable<ChAreaInfo>(xx);
                if (ch_info != null)
                {
                    m_chAreaList.Add(ch_info);
                }
                else
                {
                    Log.LogInfo("ch_info error!");
                    yield break;
                }
            }
        }

        updateview();
    }
    void updateview()
    {
        // A hidden panel is not rebuilt here; OnShow redraws it when the panel is shown.
        if (!Visible)
            return;

        m_areaList.RemoveAllItems(false);

        List<AreaBase> areas = DB.AreaBaseList;

        int i = 0;

        for (i = 0; i < areas.Count; i++)
        {
            AreaBase areainfo = areas[i];

            GameObject o = m_areaList.AddItem();
            o.name = "server/" + areainfo.area;
            mygui_ext.SetText(mygui_ext.FindChild(o, "loginlabel", false), areainfo.title);

            mygui_ext.SetData(o, areainfo);

            ChAreaInfo info = m_chAreaList.Find(x => x.area_sign == areainfo.area);

            GameObject login_date = mygui_ext.FindChild(o, "logindate", false);

            if(info != null)
            {
                login_date.SetActive(true);
                DateTime time = DateTime.Parse(info.area_login_date);
                mygui_ext.SetText(login_date, TimeUtils.Format_Date(time));
            }
            else
            {
                login_date.SetActive(false);
                mygui_ext.SetText(mygui_ext.FindChild(o, "logindate", false), "");
            }

            // Choosing the selection: an existing m_selectArea wins, then the area matching
            // BuilderConfig.area_id, then the first area after the loop. For example, with no
            // selection and a config area of 3, row 3 is toggled on and stored as the selection.
            if (m_selectArea != null)
            {
                if (m_selectArea.area == areainfo.area)
                {
                    o.GetComponent<Toggle>().isOn = true;
                }
                else
                {
                    o.GetComponent<Toggle>().isOn = false;
                }
            }
            else if (BuilderConfig.area_id == areainfo.area)
            {
                m_selectArea = areainfo;
                o.GetComponent<Toggle>().isOn = true;
            }
            else
            {
                o.GetComponent<Toggle>().isOn = false;
            }
        }

        if (m_selectArea == null)
        {
            m_selectArea = areas[0];
            {
                m_areaList.FindItemByData(m_selectArea).GetComponent<Toggle>().isOn = true;
            }
        }

        // The language list depends on the selected area, so it is rebuilt after the selection is
        // settled.
        updateLang();
    }
    /// <summary>
    /// Splits the area's lang field on '|'. For example, "cn|en" gives two rows whose sprites are
    /// "lang_cn" and "lang_en".
    /// </summary>
    void updateLang()
    {
        m_langList.RemoveAllItems(false);
        if(m_selectArea != null)
        {
            string[] langs = m_selectArea.lang.Split('|');

            int i = 0;
            for(i = 0; i < langs.Length; i++)
            {
                string range_id = langs[i];
                var info  = LangConfig.GetLang(range_id);

                GameObject o = m_langList.AddItem();

                string icon = "lang_" + range_id;
                mygui_ext.SetSprite(o, "icon", icon);
                mygui_ext.SetText(o, "label", info.title);
                mygui_ext.SetData(o, info);

                // A language is marked on only when the selected area is the configured one, so
                // browsing other areas shows no active language.
                if(range_id == m_curLang && m_selectArea.area == BuilderConfig.area_id)
                {
                    o.GetComponent<Toggle>().isOn = true;
                }
                else
                {
                    o.GetComponent<Toggle>().isOn = false;
                }
            }
        }
    }

    protected override void OnPreChange(string id)
    {
        if (id == "lang_id")
        {
            var info = mygui_ext.GetData(_cur_event_data.item) as LangInfo;
            if (info == null)
            {
                return;
            }

            // The toggle change is cancelled. Selection and saving happen only inside the Yes
            // callback.
            _cur_event_data.canceled = true;

            // For the configured area, only the language is saved. For any other area, the
            // callback saves the area config; m_curLang is updated in both cases.
            if (m_selectArea.area == BuilderConfig.area_id)
            {
                var str_str = Lang.GetString("area.change", info.title);
                CommonMessagePanel.ShowYesNo("", str_str, delegate () {
                    m_curLang = info.lang_id;
                    updateLang();
                    App.SaveLangCofnig(info.lang_id);
                });
            }
            else
            {
                var str = Lang.GetString("area.change_lang", m_selectArea.title, info.title);
                CommonMessagePanel.ShowYesNo("", str, delegate () {
                    m_curLang = info.lang_id;
                    updateLang();
                    App.SaveAreaConfig(m_selectArea.area);
                });
            }
        }
    }
    protected override void OnChange(string id)
    {
        if (id == "server_list")
        {
            // Picking a server only moves the local selection and rebuilds the languages. Nothing
            // is saved until a language is confirmed.
            var info = mygui_ext.GetData(_cur_event_data.item) as AreaBase;
            m_selectArea = info;
            updateLang();
        }
    }
    protected override void OnClick(string id)
    {
    }
}
