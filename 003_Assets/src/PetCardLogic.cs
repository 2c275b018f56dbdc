/*
 * Shows a pet card in one of two ways: as a model rendered by a GuiAppearRoom into a raw image, or
 * as a flat texture picked by the pet's picture id. initCard must run first, because showPetcard
 * and ShowNull use the room and the card object it stores. showPetcard remembers the pet so that a
 * click can open its info panel. OnTerm destroys the room.
 */
using entity;
using mygui2;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class PetCardLogic : UILogic
{
    private GuiAppearRoom m_petcardRoom;
    private PetBase m_petinfo;
    private GameObject m_cardGo;
    public bool Enableclick;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void initCard()
    {
        // The room renders into RawImage_Card and takes drag input from Touch_Area, both of which
        // showPetcard later turns on or off.
        this.m_petcardRoom = CustomRoom.CreateRoom<GuiAppearRoom>("GuiAppearRoom");
        this.m_petcardRoom.SetImage(base.FindChild<RawImage>("RawImage_Card", false, true));
        this.m_petcardRoom.SetTouchArea(base.FindChild("Touch_Area", false, true));
        this.m_petcardRoom.ViewType = AppearViewType.All;
        this.m_petcardRoom.RotateY = 0f;
        this.m_cardGo = base.FindChild("rawimageui", false, true);
        PetCardSwitcher component = this.m_cardGo.GetComponent<PetCardSwitcher>();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowNull()
    {
        PetCardSwitcher component = this.m_cardGo.GetComponent<PetCardSwitcher>();
        component.SetDynTexture(null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnTerm()
    {
        if (this.m_petcardRoom != null)
        {
            this.m_petcardRoom.Destroy();
        }
        // The field is cleared so that a second OnTerm call does not destroy the room again.
        this.m_petcardRoom = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public GameObject showPetcard(PetBase petinfo)
    {
        GameObject rawImageGo = base.FindChild("RawImage_Card", false, true);
        GameObject touchAreaGo = base.FindChild("Touch_Area", false, true);
        GameObject result = null;
        this.m_petinfo = petinfo;
        if (petinfo != null)
        {
            // A nonzero res_id selects the model view, and the flat texture is cleared first so
            // that it does not show behind the model.
            if (petinfo.res_id != 0)
            {
                rawImageGo.SetActive(true);
                PetCardSwitcher component = this.m_cardGo.GetComponent<PetCardSwitcher>();
                component.SetDynTexture(null);
                this.m_petcardRoom.SetAppearData(petinfo.res_id);
                // Resetting the rotation starts every newly shown pet at the same angle.
                this.m_petcardRoom.RotateY = 0f;
                touchAreaGo.SetActive(true);
                result = rawImageGo;
            }
            else
            {
                touchAreaGo.SetActive(false);
                rawImageGo.SetActive(false);
                PetCardSwitcher component = this.m_cardGo.GetComponent<PetCardSwitcher>();
                // The texture path ends in pic_id, so a pic_id of 12 loads ".../ui_xiaoyao_ka/12".
                component.SetDynTexture(new DynTexture("image/petimage_externt/ui_xiaoyao_ka/" + petinfo.pic_id));
                result = this.m_cardGo;
            }
        }
        else
        {
            PetCardSwitcher component = this.m_cardGo.GetComponent<PetCardSwitcher>();
            component.SetDynTexture(null);
            rawImageGo.SetActive(false);
            touchAreaGo.SetActive(false);
        }
        // The caller gets whichever object is showing the card, or null when no pet was given.
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        // CheckFreq is called before the other checks, so a click that is refused still uses up
        // the time window.
        bool flag = TimeUtils.CheckFreq("PetCardLogic", 1000);
        if (flag && (this.m_petinfo != null) && this.Enableclick)
        {
            SingePetInfoPanel.ShowPetInfo(this.m_petinfo.id, 0UL);
        }
    }
}
