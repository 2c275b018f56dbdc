// 结婚过场动画里客户端对象的 id (object ids: the tree does not hold them, each is named after itself)
public static class WeddingWrap
{
	public const string NEWLYWED_OBJ_ID1 = "NEWLYWED_OBJ_ID1";
	public const string NEWLYWED_OBJ_ID2 = "NEWLYWED_OBJ_ID2";
	public const string WEDDING_HOST_OBJ_ID = "WEDDING_HOST_OBJ_ID";
}
