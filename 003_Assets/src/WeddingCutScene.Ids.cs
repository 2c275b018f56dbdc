// 场景里的对象名 (scenario object names: the tree does not hold them, each is named after itself)
internal partial class WeddingCutScene
{
	const string WEDDING_ID_CENTER_NPC = "WEDDING_ID_CENTER_NPC";
	const string WEDDING_ID_WALK = "WEDDING_ID_WALK";
}
