/// <summary>
/// Empty class with no members, state or behavior.
/// </summary>
class SelectRoleDefs
{

};
