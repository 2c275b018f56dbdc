// The strings the obfuscator lifted out of the role-appearance panel into one holder (its child names and the
// mount item key). Only hidden strings hold their values, so each is the hidden-string stand-in's placeholder.
public class SB
{
    static readonly string hidden = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0);

    public static readonly SB s = new SB();

    public readonly string zuoqi_item = hidden;
    public readonly RoleAppear gui_115_roleappear = new RoleAppear();

    public class RoleAppear
    {
        public readonly string bottombg = hidden;
        public readonly string btn_text = hidden;
        public readonly string btn_use = hidden;
        public readonly string icon_dragon = hidden;
        public readonly string icon_skin = hidden;
        public readonly string life_day = hidden;
        public readonly string life_hour = hidden;
        public readonly string lock_flag = hidden;
        public readonly string look_drop = hidden;
        public readonly string suit_group = hidden;
        public readonly string time_group = hidden;
        public readonly string title_horse = hidden;
        public readonly string type_icon = hidden;
        public readonly string use = hidden;
    }
}
