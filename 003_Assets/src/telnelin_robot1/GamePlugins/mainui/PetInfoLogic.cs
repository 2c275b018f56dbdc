/*
 * Keeps the fighting pet's panel in sync by rebuilding it on init and on every update: the root is
 * hidden when there is no fight pet, otherwise icon, gray state, HP fill and level are refreshed.
 */
using System.Runtime.CompilerServices;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

namespace mainui
{
    internal class PetInfoLogic : UILogic
    {
        private GameObject _root;
        private RawImage _photo;
        private Image _hp_bar;
        private Text _level;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit()
        {
            _root = base.FindChild("peticons/root", false, true);
            _photo = _root.FindChild<RawImage>("peticons/photo", false, true);
            _hp_bar = _root.FindChild<Image>("peticons/hp_bar", false, true);
            _level = _root.FindChild<Text>("petname/level", false, true);
            UpdateUI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnUpdate()
        {
            UpdateUI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateUI()
        {
            ChPet chPet = PluginMM.pet.model.GetFightPet(true);
            bool flag2 = (chPet != null);
            if (!flag2)
            {
                _root.SetActiveIfNeed(false);
                return;
            }
            _root.SetActiveIfNeed(true);
            ObjBehaviour objBehaviour = PluginMM.mainRole.GetMainRolePet();
            // With no pet object in the scene, HP stays 0 and the photo turns gray, while icon and
            // level still come from the model.
            float uIHpInfo = 0f;
            bool flag = false;
            flag2 = (objBehaviour == null);
            if (!flag2)
            {
                uIHpInfo = objBehaviour.Data.GetUIHpInfo();
                flag = (uIHpInfo > 0f);
            }
            PetUIExt.SetPetIcon(_photo, chPet.pet_id);
            _photo.SetGray(!flag);
            // Maps HP onto the bar's visible range; Mathf.Lerp clamps t to 0..1, so 0 gives 0.1, 1
            // gives 0.627 and 0.5 gives 0.3635.
            _hp_bar.fillAmount = Mathf.Lerp(0.1f, 0.627f, uIHpInfo);
            _level.text = chPet.level.ToString();
        }
    }
}
