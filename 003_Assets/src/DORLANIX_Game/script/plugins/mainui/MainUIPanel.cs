/*
 * Assembles the main HUD panel from a fixed set of child UI logics, each bound by a name and a
 * root name, and decides on every pre-show which children are visible. OnPreShow first stores the
 * requested UI mode; the private ShowLogic overload then tests each child's mode flag against it.
 * A few children follow the button mode instead or are always visible. The button mode is also
 * passed to the button bars. The three corner groups located in OnInit have their CanvasGroup
 * alpha reset to opaque, which the public SetAlpha methods can later change.
 */
namespace mainui
{
    using mygui2;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    internal class MainUIPanel : MainUIPanelBase
    {
        public RoleInfoLogic role_info;
        public ButtonBar_TopLeft top_left_bar;
        public ButtonBar_TopLeft2 top_left_bar2;
        public FuncPreviewLogic func_preview;
        public PetInfoLogic pet_info;
        public TeamInfoLogic team_info;
        public TeamListLogic team_list;
        public TargetInfoLogic target_info;
        public ButtonBar_TopRight top_right_bar;
        public MenuBar_Top top_menu;
        public MenuBar_Top2 top_menu2;
        public SmallMapLogic small_map;
        public ButtonBar_RightSide right_bar;
        public SkillBarLogic skill_bar;
        public BianshenSkillBarLogic bianshen_bar;
        public MenuBar_Bottom bottom_menu;
        public BottomBarLogic bottom_bar;
        public GoddessSkillBarLogic god_bar;
        public GangBattleShenjianLogic shenjian_bar;
        public ButtonBar_Bottom2 bottom_bar2;
        public ChatListMainLogic chat_bar;
        public ChatShowPigeonLogic pigeon_logic;
        private GameObject _top_left;
        private GameObject _top_right;
        private GameObject _bottom_right;
        /// <summary>
        /// Holds the mode of the latest OnPreShow; the mode-flag ShowLogic overload reads it, so it
        /// has no meaning before the first pre-show.
        /// </summary>
        private MainUIMode _cur_mode;

        public MainUIPanel() : base(MainUIMode._Combine_MainUIPanel)
        {
            // Children are registered in the constructor, so every field is set before OnInit or
            // OnPreShow can use it.
            InitLogics();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitLogics()
        {
            this.role_info = base.AddChild<RoleInfoLogic>("ROLE_INFO", "ROLE_INFO_ROOT", null);
            this.top_left_bar = base.AddChild<ButtonBar_TopLeft>("TOP_LEFT_BAR", "TOP_LEFT_BAR_ROOT", null);
            // top_left_bar2 shares TOP_LEFT_BAR_ROOT with top_left_bar, just as bottom_bar2 shares
            // BOTTOM_BAR_ROOT with bottom_bar.
            this.top_left_bar2 = base.AddChild<ButtonBar_TopLeft2>("TOP_LEFT_BAR2", "TOP_LEFT_BAR_ROOT", null);
            this.func_preview = base.AddChild<FuncPreviewLogic>("FUNC_PREVIEW", "FUNC_PREVIEW_ROOT", null);
            this.pet_info = base.AddChild<PetInfoLogic>("PET_INFO", "PET_INFO_ROOT", null);
            this.team_info = base.AddChild<TeamInfoLogic>("TEAM_INFO", "TEAM_INFO_ROOT", null);
            this.team_list = base.AddChild<TeamListLogic>("TEAM_LIST", "TEAM_LIST_ROOT", null);
            this.target_info = base.AddChild<TargetInfoLogic>("TARGET_INFO", "TARGET_INFO_ROOT", null);
            this.top_right_bar = base.AddChild<ButtonBar_TopRight>("RIIGHT_TOP_BAR", "RIGHT_TOP_BAR_ROOT", null);
            this.top_menu = base.AddChild<MenuBar_Top>("MENU_TOP_BAR", "MENU_TOP_BAR_ROOT", null);
            this.top_menu2 = base.AddChild<MenuBar_Top2>("TOP_MENU_BAR", "TOP_MENU_BAR_ROOT", null);
            this.small_map = base.AddChild<SmallMapLogic>("SMALL_MAP", "SMALL_MAP_ROOT", null);
            this.right_bar = base.AddChild<ButtonBar_RightSide>("RIIGHT_SIDE_BAR", "RIGHT_SIDE_BAR_ROOT", null);
            this.skill_bar = base.AddChild<SkillBarLogic>("SKILL_BAR", "SKILL_BAR_ROOT", null);
            this.bianshen_bar = base.AddChild<BianshenSkillBarLogic>("BIANSHEN_SKILL_BAR", "BIANSHEN_SKILL_BAR_ROOT", null);
            this.god_bar = base.AddChild<GoddessSkillBarLogic>("GOD_BAR", "GOD_BAR_ROOT", null);
            this.shenjian_bar = base.AddChild<GangBattleShenjianLogic>("GUILDBATTLE_Shenjian_BAR", "GUILDBATTLE_Shenjian_BAR_ROOT", null);
            this.bottom_menu = base.AddChild<MenuBar_Bottom>("MENU_BOTTOM_BAR", "MENU_BOTTOM_BAR_ROOT", null);
            this.bottom_bar = base.AddChild<BottomBarLogic>("BOTTOM_BAR", "BOTTOM_BAR_ROOT", null);
            this.bottom_bar2 = base.AddChild<ButtonBar_Bottom2>("BOTTOM_BAR2", "BOTTOM_BAR_ROOT", null);
            this.chat_bar = base.AddChild<ChatListMainLogic>("CHAT_BAR", "CHAT_BAR_ROOT", null);
            this.pigeon_logic = base.AddChild<ChatShowPigeonLogic>("PIGEON_LOGIC", "PIGEON_LOGIC_ROOT", null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPreShow(MainUIMode ui_mode, MainButtonMode btn_mode)
        {
            // Must be stored before the ShowLogic calls below, because the mode-flag overload
            // compares against this field.
            this._cur_mode = ui_mode;
            this.ShowLogic(this.role_info, MainUIMode.RoleInfo);
            // Both top-left button bars follow RoleInfo rather than a flag of their own, so they
            // appear and disappear with the role info.
            this.ShowLogic(this.top_left_bar, MainUIMode.RoleInfo);
            this.ShowLogic(this.top_left_bar2, MainUIMode.RoleInfo);
            this.ShowLogic(this.func_preview, MainUIMode.FuncPreview);
            this.ShowLogic(this.pet_info, MainUIMode.PetInfo);
            this.ShowLogic(this.team_info, MainUIMode.TeamInfo);
            this.ShowLogic(this.team_list, MainUIMode.TeamList);
            this.ShowLogic(this.target_info, MainUIMode.TargetInfo);
            // The top-right bar follows the button mode instead: any bit of _Combine_TopRight set
            // in btn_mode shows it.
            this.top_right_bar.LocalVisible = (btn_mode & MainButtonMode._Combine_TopRight) != 0;
            this.ShowLogic(this.top_menu, MainUIMode.TopMenu);
            this.ShowLogic(this.top_menu2, MainUIMode.TopMenu);
            this.ShowLogic(this.small_map, MainUIMode.SmallMap);
            // The right side bar is always made visible; only its buttons vary, through
            // SetButtonMode below.
            this.ShowLogic(this.right_bar, true);
            this.ShowLogic(this.skill_bar, MainUIMode.SkillBar);
            this.ShowLogic(this.bianshen_bar, MainUIMode.BianshenBar);
            this.ShowLogic(this.god_bar, MainUIMode.GodBar);
            this.ShowLogic(this.shenjian_bar, MainUIMode.Shenjianbar);
            this.ShowLogic(this.bottom_menu, MainUIMode.BottomMenu);
            this.ShowLogic(this.bottom_bar, MainUIMode.BottomBar);
            // bottom_bar2 and pigeon_logic are tied to ChatList rather than BottomBar, so they
            // show and hide with the chat list.
            this.ShowLogic(this.bottom_bar2, MainUIMode.ChatList);
            this.ShowLogic(this.chat_bar, MainUIMode.ChatList);
            this.ShowLogic(this.pigeon_logic, MainUIMode.ChatList);
            this.top_left_bar.SetButtonMode(btn_mode);
            this.top_left_bar2.SetButtonMode(btn_mode);
            this.top_right_bar.SetButtonMode(btn_mode);
            this.right_bar.SetButtonMode(btn_mode);
            // bottom_bar2 ignores the requested button mode and always receives the _Combine_Voice
            // set.
            this.bottom_bar2.SetButtonMode(MainButtonMode._Combine_Voice);
            // Each pre-show resets the three corner groups to full opacity, undoing any fade set
            // earlier through the public SetAlpha methods.
            this.SetAlpha_TopLeft(1f);
            this.SetAlpha_TopRight(1f);
            this.SetAlpha_BottomRight(1f);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowLogic(mygui2.UILogic logic, MainUIMode mode)
        {
            // A child is visible when the two masks share any bit. For example, with _cur_mode
            // holding SkillBar and ChatList, a child tagged SkillBar shows while one tagged GodBar
            // is hidden.
            logic.LocalVisible = (mode & this._cur_mode) != 0;
        }

        /// <summary>
        /// This public overload sets visibility directly and bypasses the mode mask.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowLogic(mygui2.UILogic logic, bool visible)
        {
            logic.LocalVisible = visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit()
        {
            // Each corner object is looked up by name once; if one is not found, its field stays
            // null and SetAlpha skips it.
            this._top_left = base.FindChild("MainUI_TopLeft_2", false, true);
            this._top_right = base.FindChild("MainUI_TopRight_2", false, true);
            this._bottom_right = base.FindChild("MainUI_BottomRight_2", false, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAlpha_TopLeft(float alpha)
        {
            this.SetAlpha(this._top_left, alpha);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAlpha_TopRight(float alpha)
        {
            this.SetAlpha(this._top_right, alpha);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAlpha_BottomRight(float alpha)
        {
            this.SetAlpha(this._bottom_right, alpha);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAlpha(GameObject go, float alpha)
        {
            if (!(go == null))
            {
                // Alpha is applied through a CanvasGroup, added on first use if absent, so it
                // fades the corner object together with all its children.
                CanvasGroup orCreateComponent = GameObjectUtils.GetOrCreateComponent<CanvasGroup>(go);
                orCreateComponent.alpha = alpha;
            }
        }
    }
}
