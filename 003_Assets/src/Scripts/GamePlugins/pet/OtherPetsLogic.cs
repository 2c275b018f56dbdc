/*
 * Panel that shows other players' pets: it attaches a pet-list child and a basic-info child, then
 * gives the part host a listener built from itself. updateView refreshes the list, then shows the
 * selected pet's details.
 */
using mygui2;
using System.Collections.Generic;

public partial class OtherPetsLogic : mygui2.UILogic, IPetMPanel
{
    PetListUILogic  _pet_list_logic;
    PetBasicInfoUILogic _pet_basic_logic;

    public List<entity.ChPet> others_cpet_list = null;

    ///// overwrite start /////
    protected override void OnInit()
    {
        _pet_list_logic = AddChild<PetListUILogic>("panel1/get_my_pet_list");
        _pet_basic_logic = AddChild<PetBasicInfoUILogic>("panel2/get_my_pet1");

        PartHost part = GetPartHost();
        part.listener = new Part_Create_PetList_Listener(this);
    }

    protected override void OnShow()
    {
    }
    protected override void OnTerm()
    {

    }

    public entity.ChPet GetSelectedChPet()
    {
        return _pet_list_logic.GetSelectedChPet();
    }
    public int GetSelectedCPid()
    {
        // Continue in a do-while(false) re-tests the false condition and leaves the loop, so a
        // missing selection falls through and returns 0.
        do
        {
            entity.ChPet cpet = _pet_list_logic.GetSelectedChPet();
            if (cpet == null)
                continue;

            return cpet.id;
        } while (false);

        return 0;
    }

    public void updateView()
    {
        bool b;
        do
        {
            // A hidden panel skips the whole refresh.
            if (!Visible)
                break;

            _pet_list_logic.UpdateUI(false);

            MPanelSelTab tabs = GetRootLogic() as MPanelSelTab;
            b = string.IsNullOrEmpty(tabs.sel_sub_tab_name);
            // The root's sub-tab is applied to the list only when its name is non-empty.
            if (b == false)
            {
                _pet_list_logic.SelSubTab(tabs);
            }

            entity.ChPet cpet = _pet_list_logic.GetSelectedChPet();
            // With no selection, the basic-info child keeps whatever it last showed.
            if (cpet == null)
                break;

            _pet_basic_logic.ShowPet(cpet);
        } while (false);
    }

    public string GetCurSelTabId()
    {
        return "psel_others";
    }
}
