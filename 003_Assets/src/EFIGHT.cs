// 合体出战宠物的位置 (PetModel.GetHtPetDetail's order_by, 1 or 2; which one is which is not fixed by the code)
public enum EFIGHT
{
	PET_FIRE = 1,
	PET = 2,
}
