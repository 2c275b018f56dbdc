// Function types of items (EquipBase.function_type); AddRoleExp as TollgatePassOKPanel checks it (sort 2101, type 16).
enum EquipItemAddtionalFuncType
{
    AddRoleExp = 16,
}
