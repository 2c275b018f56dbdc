using GameBase;
using GameBase.Debug;
using fogs.proto.msg;

class OutDoorPkModel : Model
{
    public override void OnAppInit()
    {
    }
}
