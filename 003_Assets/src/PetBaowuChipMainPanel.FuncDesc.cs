// The text key of a function's description (its title); the key's form is not in the tree: value not fixed by the code.
public partial class PetBaowuChipMainPanel
{
    static class FuncDesc
    {
        public static string GetDescId(int func_id)
        {
            return "func_desc_" + func_id;
        }
    }
}
