// The icon paths DragonEquipPanel shows: the icon folder, and an icon (or an icon's name format) in it.
// The folder's name is not in the tree: value not fixed by the code.
public partial class DragonEquipPanel
{
    static class FileUtils
    {
        const string ICON_DIR = "icon/";

        public static string GetIconPath()
        {
            return ICON_DIR;
        }

        public static string GetIconPath(string name)
        {
            return ICON_DIR + name;
        }
    }
}
