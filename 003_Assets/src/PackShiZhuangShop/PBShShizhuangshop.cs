/*
 * Declares three message classes for a shop exchange, and each one describes its own wire layout
 * through a PBBase.CPBMessageInfo that is built lazily and then cached. GetPBMsgInfo registers the
 * package name, the message name and the concrete type, adds one CPBFieldInfo per field numbered
 * from 1, and calls AddFldInfoFinished last. Scalar values sit in nullable backing fields, so
 * reading a property that was never set throws instead of returning zero. The list property
 * returns whatever reference was stored, possibly null.
 */
using System.Collections.Generic;


namespace PackShiZhuangShop
{
    /// <summary>
    /// Carries no fields, so its descriptor registers only names and type before being finalized.
    /// </summary>
    public class C2M_SHIZHUANGSHOP_SELF : PBBase.IPBData
    {
		/// <summary>
		/// Shared by every instance; it stays null until the first GetPBMsgInfo call builds it, and
		/// every later call returns that same object.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_SHIZHUANGSHOP_SELF()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Later calls skip this block, so the descriptor is built once and then reused.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShiZhuangShop";
				gs_PBMsgInfo.strMsgName = "Shizhuangshop.pb.C2M_SHIZHUANGSHOP_SELF";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHIZHUANGSHOP_SELF);
				// Finalizes a descriptor with zero fields, the same closing step the other
				// messages take after their field registrations.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
    }

    public class M2C_SHIZHUANGSHOP_SELF : PBBase.IPBData
    {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Each nullable backing field records whether its scalar was ever assigned; null means
		/// unset.
		/// </summary>
		private bool? _hasMonthCard;
		private List<int> _had_buy_itemIds;
		private int? _expire_sec;
		private int? _buy_times;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public M2C_SHIZHUANGSHOP_SELF()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo cpbfieldInfo;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShiZhuangShop";
				gs_PBMsgInfo.strMsgName = "Shizhuangshop.pb.M2C_SHIZHUANGSHOP_SELF";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHIZHUANGSHOP_SELF);
				// Field numbers 1 to 4 follow the property order, and each name string and type
				// argument matches the property of the same name.
				cpbfieldInfo = new PBBase.CPBFieldInfo(1, "hasMonthCard", false, false, null, typeof(bool), 17, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// Unlike the scalar registrations, the list field passes true for both boolean
				// arguments that follow the name.
				cpbfieldInfo = new PBBase.CPBFieldInfo(2, "had_buy_itemIds", true, true, null, typeof(List<int>), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(3, "expire_sec", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				cpbfieldInfo = new PBBase.CPBFieldInfo(4, "buy_times", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				// Called once, after all four AddFldInfo calls.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}


        public bool hasMonthCard
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Value throws InvalidOperationException if the field was never set, for example
				// on a freshly constructed message.
				return this._hasMonthCard.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._hasMonthCard = new bool?(value);
			}
        }

        public List<int> had_buy_itemIds
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Returns the stored reference as is, so it is null until a list is assigned, and
				// changes to the list are seen by every holder of the reference.
				return this._had_buy_itemIds;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._had_buy_itemIds = value;
			}
        }

        public int expire_sec
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if expire_sec was never assigned.
				return this._expire_sec.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._expire_sec = new int?(value);
			}
        }

        public int buy_times
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Throws InvalidOperationException if buy_times was never assigned.
				return this._buy_times.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._buy_times = new int?(value);
			}
        }
    }

    public class C2M_SHIZHUANGSHOP_BUY : PBBase.IPBData
    {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Null until buy_itemId is assigned.
		/// </summary>
		private int? _buy_itemId;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public C2M_SHIZHUANGSHOP_BUY()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo cpbfieldInfo;
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackShiZhuangShop";
				gs_PBMsgInfo.strMsgName = "Shizhuangshop.pb.C2M_SHIZHUANGSHOP_BUY";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHIZHUANGSHOP_BUY);
				cpbfieldInfo = new PBBase.CPBFieldInfo(1, "buy_itemId", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}


        public int buy_itemId
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Reading before assigning throws, so the value has to be set before it is read.
				return this._buy_itemId.Value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this._buy_itemId = new int?(value);
			}
        }
    }
}
