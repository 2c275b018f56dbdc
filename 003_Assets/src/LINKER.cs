// Keys of the scene data objects' dictionaries StaticObjControl reads (the key is its own name).
static class LINKER
{
    public const string object_type = "object_type";
    public const string value = "value";
}
