// Child names of the raid items of TollgateRaidPanel (the child name is its own name).
static class ObjName
{
    public const string IBT_I = "IBT_I";
}
