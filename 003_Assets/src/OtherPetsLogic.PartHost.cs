// The part host of OtherPetsLogic: the view's part that builds the pet list, and the listener it reports to
// (the listener stands for this logic, whose list shows others' pets).
public partial class OtherPetsLogic
{
    class PartHost
    {
        public object listener;
    }

    class Part_Create_PetList_Listener
    {
        public OtherPetsLogic owner;

        public Part_Create_PetList_Listener(OtherPetsLogic owner)
        {
            this.owner = owner;
        }
    }

    PartHost _part_host;

    PartHost GetPartHost()
    {
        if (_part_host == null)
            _part_host = new PartHost();
        return _part_host;
    }
}
