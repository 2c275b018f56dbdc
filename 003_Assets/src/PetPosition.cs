// 合体宠物的位置 (PetModel.GetHtPetDetail 的序号)
public static class PetPosition
{
    public const int In = 1; // value not fixed by the code
    public const int Out = 2; // value not fixed by the code
}
