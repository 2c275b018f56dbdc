/************************************************************
 * RPC调用的定义
 ************************************************************/
namespace entity {
    /// <summary>
    /// Response codes for RPC calls: 0 means success and 1 is the shared generic error code.
    /// </summary>
    public class RpcDefs
    {
		/**
		 * 响应码 OK
		 */
		public const int RPC_RSP_CODE_ID_OK = 0;
		/**
		 * 响应码 Error_COMMON
		 */
		public const int RPC_RSP_CODE_ID_ERR_COMMON = 1;
		
    }
}
