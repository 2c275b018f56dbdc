/*
 * Shows and saves the pet auto-free setting, a comma-separated list of situp type numbers, through
 * a blue and a green toggle. OnShow switches on each toggle whose type appears in the list, and
 * OnHide writes the toggles back into the model.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using mygui2;

public partial class AutoXianjiSetPanel : MyPanel2
{
    Toggle m_green_obj;
    Toggle m_blue_obj;

    protected override void OnShow() {
        m_green_obj = FindChild<Toggle>("Panel_green");
        m_blue_obj = FindChild<Toggle>("Panel_blue");
        // Entries that match neither type are skipped, and a toggle whose type is absent keeps its
        // current state rather than being switched off.
        string[] list = PluginMM.pet.model.AutoFreeConf.Split(',');
        foreach(string str in list) {
            int type = ConvertUtils.ToInt(str);
            if (type == (int)SitupType.PET_AUTO_SITUP_BLUE) {
                m_blue_obj.isOn = true;
            } else if (type == (int)SitupType.PET_AUTO_SITUP_GREEN) {
                m_green_obj.isOn = true;
            }
        }
    }

    protected override void OnHide() {
        List<string> typelist = new List<string>();
        bool bflag = m_blue_obj.isOn;
        if (bflag) {
            typelist.Add(((int)SitupType.PET_AUTO_SITUP_BLUE).ToString());
        }
        bflag = m_green_obj.isOn;
        if (bflag) {
            typelist.Add(((int)SitupType.PET_AUTO_SITUP_GREEN).ToString());
        }
        // Blue comes before green in the list; with neither on, an empty string is stored.
        PluginMM.pet.model.AutoFreeConf = string.Join(",",typelist.ToArray());
    }

    protected override void OnClick(string id) {
        // Once blue is on, green is switched on too.
        if (_cur_sender == m_blue_obj) {
            bool bflag = !m_blue_obj.isOn;
            if (bflag) {
                return;
            }
            m_green_obj.isOn = true;
        }
    }
}
