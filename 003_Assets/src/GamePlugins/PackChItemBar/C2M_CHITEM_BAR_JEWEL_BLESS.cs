/*
 * Describes a message in "GS.ChItem_Bar" with two required fields, order_by and embed_pos, each
 * held as a byte. GetPBMsgInfo builds and caches the field table on first use. The properties wrap
 * nullable bytes that stay null until assigned.
 */
using System;
using PBBase;
using System.Runtime.CompilerServices;

namespace PackChItemBar
{
    public class C2M_CHITEM_BAR_JEWEL_BLESS : IPBData
    {

        #region IPBData Members



		[MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_CHITEM_BAR_JEWEL_BLESS() {
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_JEWEL_BLESS);
				gs_PBMsgInfo.strPkgName = "GS.ChItem_Bar";
				gs_PBMsgInfo.strMsgName = "C2M_CHITEM_BAR_JEWEL_BLESS";
				{
					// Registered as typeof(byte) with PBDT_UINT8, and the property type is byte,
					// so values are limited to 0 through 255.
					CPBFieldInfo pbFieldInfo = new CPBFieldInfo(1, "order_by", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, default(Boolean));
					gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				}
				{
					CPBFieldInfo pbFieldInfo = new CPBFieldInfo(2, "embed_pos", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, default(Boolean));
					gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
				}
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			// Copies the cached reference to a local before returning it, so the result is the
			// same object as gs_PBMsgInfo.
			CPBMessageInfo result = gs_PBMsgInfo;
			return result;
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        #endregion

		// required uint32 order_by = 1;

		public byte order_by {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Throws InvalidOperationException if order_by was never set on this instance.
				return this._order_by.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this._order_by = value;
			}
		}
		
		// required uint32 embed_pos = 2;

		public byte embed_pos {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this._embed_pos.Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this._embed_pos = value;
			}
		}

		// required uint32 order_by = 1;
		private byte? _order_by;

		// required uint32 embed_pos = 2;
		private byte? _embed_pos;
    }
}
