/*
 * Describes a message that holds a list of CharacterTradePackage entries and builds its field
 * metadata lazily. The first GetPBMsgInfo call fills the static gs_PBMsgInfo, and every later call
 * returns that same cached instance.
 */
using System.Collections.Generic;
using PBBase;
using System.Collections.Generic;
using PackTrade;
namespace PackTrade
{
	public class B2C_TRADE_GET_MY_TRADE_PACKAGE:IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo;
		private List< CharacterTradePackage > _arr_character_trade_package;
		public List< CharacterTradePackage > arr_character_trade_package
		{
			get
			{
				return _arr_character_trade_package;
			}
			set { _arr_character_trade_package = value; }
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo fldInfo;
			CPBMessageInfo msgInfo;
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "B2C_TRADE_GET_MY_TRADE_PACKAGE";
				gs_PBMsgInfo.tpCreateMsg = typeof( B2C_TRADE_GET_MY_TRADE_PACKAGE );
				gs_PBMsgInfo.strPkgName = "PackTrade";
				// Field 1 is the list. Its descriptor embeds CharacterTradePackage's own metadata,
				// so that type's GetPBMsgInfo runs before this descriptor is added.
				fldInfo = new CPBFieldInfo( 1, "arr_character_trade_package", true, true, CharacterTradePackage.GetPBMsgInfo(), typeof( List< CharacterTradePackage > ),21,false,false );
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			msgInfo = gs_PBMsgInfo;
			return msgInfo;
		}
	}
}
