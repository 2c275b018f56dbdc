/*
 * Holds constants for the character list server: a host, a request key and a flag.
 */
namespace entity
{
	public class CharacterListDefs
	{
		public const string CENTER_SERV_HOST_URL = "";
		/// <summary>
		/// 角色列表服务器所有格式化请求数据 的加密密钥  --30
		/// </summary>
		public const string TOKEN_DECODE_KEY = "<TOKEN_DECODE_KEY>";
		public const int CURL_KEY = 1;
	}
}
