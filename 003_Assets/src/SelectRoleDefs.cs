/// <summary>
/// An empty class with no fields or methods.
/// </summary>
class SelectRoleDefs
{

};
