public partial class GoddessModel : Model
{
}
