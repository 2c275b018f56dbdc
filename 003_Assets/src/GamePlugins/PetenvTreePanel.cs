using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class PetenvTreePanel : MyPanel2
{
    protected override void OnInit()
    {
        // Both logic instances share this panel's bar id; only the advance instance is given a
        // logic type here.
        this.m_normal.cur_barid = this.cur_barid;
        this.m_advance.cur_barid = this.cur_barid;
        this.m_advance.logic_type = PetenvTreeLogic.ADVANCE_TYPE;
    }

    protected override void OnInitComp(string id)
    {
        if (id == "Item.1;0;;;-3;star.sdm::")
        {
            base.SetFuncOpen("Advance", 325);
            // The bar entry is cached so OnPreChange can later check its evolution count.
            this.m_curbarinfo = PluginMM.petenv.model.petbarlist.Find((x) => (x.bar_id == this.cur_barid));
            entity.PetEvoBase petEvoBase = DB.PetEvoBaseList.Find((x) => (x.id == this.m_curbarinfo.used_evo));
            // Picks the starting tab: Normal when the used evolution's index is 11 or lower, or
            // when no evolution entry matches; an index of 12 opens Advance.
            bool flag = false;
            if (petEvoBase != null)
            {
                flag = (petEvoBase.index <= 11);
            }
            else
            {
                flag = true;
            }
            if (flag)
            {
                Log.LogInfo("normal open", new object[0]);
                (this._cur_sender as ToggleGroup).SelectItemById("Normal_Item");
            }
            else
            {
                Log.LogInfo("advance open", new object[0]);
                (this._cur_sender as ToggleGroup).SelectItemById("Advance_Item");
            }
        }
        // The base handler runs only after the initial tab has been chosen.
        base.OnInitComp(id);
    }

    protected override void OnPreChange(string id)
    {
        if (id == "Item.1;0;;;-3;star.sdm::")
        {
            Toggle toggle = this._cur_event_data.item as Toggle;
            bool isOn = toggle.isOn;
            // isOn is still the pre-change state, so this catches a switch onto the Advance tab.
            if (!isOn && toggle.name == "Advance_Item")
            {
                // Advance needs at least 11 evolutions; with 10, a tip is shown and the event is
                // cancelled.
                bool flag = this.m_curbarinfo.evos.Count >= 11;
                if (!flag)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("petenv_tree_maxlv"), false, false);
                    this._cur_event_data.canceled = true;
                }
            }
        }
    }

    protected override void OnShow()
    {
    }

    protected override void OnClick(string id)
    {
    }

    private PetenvTreeLogic m_normal;

    private PetenvTreeLogic m_advance;

    public int cur_barid = 0;

    /// <summary>
    /// Set in OnInitComp and read in OnPreChange, so OnInitComp must run first.
    /// </summary>
    private PackPetEvo.EvoItemBar m_curbarinfo = null;
}
