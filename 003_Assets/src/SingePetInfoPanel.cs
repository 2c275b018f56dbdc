/// <summary>
/// Shows one pet record in a panel tied to the role whose id is in gcid. The static ShowPetInfo
/// overloads build a new panel, set gcid, then call ShowPet, which stores the pet before showing.
/// While the panel is visible, update events from the other-role model swap in a newer copy of that
/// pet and pass it to the basic-info logic. OnInit subscribes to these events and OnTerm
/// unsubscribes.
/// </summary>
public class SingePetInfoPanel : mygui2.MyPanel2, IPetMPanel, IMPanelGetGcid
{
    private PetBasicInfoUILogic _pet_basic;

    public entity.ChPet CurShowCPet => this._cur_show_cpet;

    public ulong GetGcid()
    {
        return this.gcid;
    }

    public void ShowPet(entity.ChPet cpet)
    {
        this._cur_show_cpet = cpet;
        base.Show();
    }

    protected override void OnInit()
    {
        this._pet_basic.SetParentPanel(this);
        PluginMM.other_role.model.OtherRoleUpdateEvent += OtherRoleUpdateEvent;
        // Role updates and role-pet updates both go to the same refresh handler.
        PluginMM.other_role.model.OtherRoleChPetUpdateEvent += OtherRoleUpdateEvent;
    }

    protected override void OnTerm()
    {
        PluginMM.other_role.model.OtherRoleUpdateEvent -= OtherRoleUpdateEvent;
        PluginMM.other_role.model.OtherRoleChPetUpdateEvent -= OtherRoleUpdateEvent;
    }

    protected override void OnShow()
    {
    }

    protected override void OnHide()
    {
    }

    private void OtherRoleUpdateEvent()
    {
        bool flag = base.Visible;
        if (!flag)
        {
            return;
        }
        // The own role is skipped, so only other roles are refreshed from the other-role model.
        if (ObjUtils.IsSelfRole(this.gcid))
        {
            return;
        }
        entity.ChPet otherChPet = PluginMM.other_role.model.GetOtherChPet(this.gcid, this._cur_show_cpet.id, false);
        // If no newer copy is found, the current pet stays on screen.
        if (otherChPet == null)
        {
            return;
        }
        this._cur_show_cpet = otherChPet;
        this._pet_basic.ShowPet(this._cur_show_cpet);
    }

    public int GetSelectedCPid()
    {
        // Returns 0 when no pet is stored.
        return (this._cur_show_cpet == null) ? 0 : this._cur_show_cpet.id;
    }

    public entity.ChPet GetSelectedChPet()
    {
        return this._cur_show_cpet;
    }

    public static void ShowPetInfo(entity.ChPet ch_pet, ulong gcid = 0u)
    {
        mygui2.UIManager.HidePanel("SingePetInfoPanel");
        // Sets the pet's bar id for the given role before display. The int overload below does
        // neither this nor the hide.
        ch_pet.client_in_bar_id = PluginMM.pet.GetBarId(ch_pet.id, gcid);
        SingePetInfoPanel singePetInfoPanel = new SingePetInfoPanel();
        singePetInfoPanel.gcid = gcid;
        singePetInfoPanel.ShowPet(ch_pet);
    }

    public static void ShowPetInfo(int pet_id, ulong gcid = 0u)
    {
        entity.ChPet cpet = PluginMM.pet.model.NewChPet(pet_id);
        SingePetInfoPanel singePetInfoPanel = new SingePetInfoPanel();
        singePetInfoPanel.gcid = gcid;
        singePetInfoPanel.ShowPet(cpet);
    }

    public string GetCurSelTabId()
    {
        return string.Empty;
    }

	public ulong gcid;
    private entity.ChPet _cur_show_cpet;
}
