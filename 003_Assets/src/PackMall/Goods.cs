/*
 * Describes a protobuf-style message named "Goods" in package "PackMall" and backs it with 33
 * nullable fields. The static GetPBMsgInfo builds a CPBMessageInfo descriptor on its first call,
 * registering each field's tag number, name and CLR type in tag order, and returns that cached
 * descriptor on every later call. The public properties read and write the private backing fields.
 * Seven of them unwrap the stored value to a plain uint, and the other 26 expose the nullable
 * value directly, so code can tell an unset field from a zero.
 */
using PBBase;
using UnityEngine;
namespace PackMall
{
  /// <summary>
  /// Implements IPBData. The split between unwrapping and nullable properties matches the fourth
  /// flag in each field's CPBFieldInfo registration in GetPBMsgInfo.
  /// </summary>
  public class Goods : IPBData
  {
    /// <summary>
    /// Cached descriptor shared by all instances. It stays null until the first GetPBMsgInfo call
    /// and is never reset afterwards.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo = null;
    /// <summary>
    /// Every backing field starts as null, meaning "not set". For the seven unwrapping properties
    /// that null state is only visible through the exception the getter throws.
    /// </summary>
    private uint? _id = ((uint?)null);
    private uint? _sort_id = ((uint?)null);
    private uint? _equip_id = ((uint?)null);
    private uint? _order_by = ((uint?)null);
    private uint? _buy_gold = ((uint?)null);
    private uint? _is_hot = ((uint?)null);
    private uint? _vip_level = ((uint?)null);
    private uint? _rebate_gold = ((uint?)null);
    private uint? _rebate_start = ((uint?)null);
    private uint? _rebate_end = ((uint?)null);
    private uint? _sale_start = ((uint?)null);
    private uint? _sale_end = ((uint?)null);
    private uint? _srv_limit_type = ((uint?)null);
    private uint? _srv_limit_cnt = ((uint?)null);
    private uint? _ch_limit_type = ((uint?)null);
    private uint? _vip0 = ((uint?)null);
    private uint? _vip1 = ((uint?)null);
    private uint? _vip2 = ((uint?)null);
    private uint? _vip3 = ((uint?)null);
    private uint? _vip4 = ((uint?)null);
    private uint? _vip5 = ((uint?)null);
    private uint? _vip6 = ((uint?)null);
    private uint? _vip7 = ((uint?)null);
    private uint? _vip8 = ((uint?)null);
    private uint? _vip9 = ((uint?)null);
    private uint? _vip10 = ((uint?)null);
    private uint? _vip11 = ((uint?)null);
    private uint? _vip12 = ((uint?)null);
    private uint? _buy_gold_add = ((uint?)null);
    private uint? _buy_gold_add_times_limit = ((uint?)null);
    /// <summary>
    /// The last three fields are signed ints rather than uints, which matches the typeof(int)
    /// registrations for tags 31 to 33.
    /// </summary>
    private int? _once_num = ((int?)null);
    private int? _use_voucher_gold = ((int?)null);
    private int? _rebate_equip_id = ((int?)null);
    /// <summary>
    /// Sets nothing, so every field stays null after construction. Assign id, sort_id, equip_id,
    /// order_by, buy_gold, is_hot, vip_level and srv_limit_type before reading them.
    /// </summary>
    public Goods()
    {
    }

    /// <summary>
    /// Returns the descriptor for this message type, building it on first use. Later calls skip the
    /// block and hand back the same object, so callers all share one instance.
    /// </summary>
    public static CPBMessageInfo GetPBMsgInfo()
    {
      if( Goods.gs_PBMsgInfo == null )
      {
        // One variable is reused for every registration. Each CPBFieldInfo is created, then
        // immediately passed to AddFldInfo before the variable is overwritten.
        CPBFieldInfo fldInfo;

        // The new descriptor is stored in the static field before any field is added. The null
        // check above therefore fails from this point on, even while registration is still under
        // way.
        Goods.gs_PBMsgInfo = new CPBMessageInfo();
        Goods.gs_PBMsgInfo.strMsgName = "Goods";
        Goods.gs_PBMsgInfo.strPkgName = "PackMall";
        // Records Goods as the type associated with this message name and package.
        Goods.gs_PBMsgInfo.tpCreateMsg = typeof(Goods);
        // Tags run from 1 to 33 without gaps and are added in ascending order. The fourth argument
        // is false here and for tags 2 to 7 and 13, the same fields whose properties unwrap to
        // plain uint.
        fldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(2, "sort_id", false, false, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(3, "equip_id", false, false, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(4, "order_by", false, false, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(5, "buy_gold", false, false, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(6, "is_hot", false, false, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(7, "vip_level", false, false, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        // From tag 8 the fourth argument turns true, matching the switch to nullable property
        // types starting with rebate_gold.
        fldInfo = new CPBFieldInfo(8, "rebate_gold", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(9, "rebate_start", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(10, "rebate_end", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(11, "sale_start", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(12, "sale_end", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        // Tag 13 breaks the run of true flags: srv_limit_type is registered with false and its
        // property unwraps like the first seven.
        fldInfo = new CPBFieldInfo(13, "srv_limit_type", false, false, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(14, "srv_limit_cnt", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(15, "ch_limit_type", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        // The vip fields take consecutive tags, so vipN is tag 16 + N. For example, vip0 is 16 and
        // vip12 is 16 + 12 = 28.
        fldInfo = new CPBFieldInfo(16, "vip0", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(17, "vip1", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(18, "vip2", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(19, "vip3", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(20, "vip4", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(21, "vip5", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(22, "vip6", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(23, "vip7", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(24, "vip8", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(25, "vip9", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(26, "vip10", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(27, "vip11", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(28, "vip12", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(29, "buy_gold_add", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(30, "buy_gold_add_times_limit", false, true, null, typeof(uint), 16, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        // The int-typed fields pass 12 where every uint field passes 16.
        fldInfo = new CPBFieldInfo(31, "once_num", false, true, null, typeof(int), 12, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(32, "use_voucher_gold", false, true, null, typeof(int), 12, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        fldInfo = new CPBFieldInfo(33, "rebate_equip_id", false, true, null, typeof(int), 12, false, false);
        Goods.gs_PBMsgInfo.AddFldInfo(fldInfo);
        // Called once, after the 33rd AddFldInfo. Any new field must be added above this line and
        // given the next tag, 34.
        Goods.gs_PBMsgInfo.AddFldInfoFinished();
      }
      // Reached on every call, whether the block above ran or not, and returns the cached static
      // instance.
      CPBMessageInfo gs_PBMsgInfo = Goods.gs_PBMsgInfo;
      return gs_PBMsgInfo;
    }

    /// <summary>
    /// Casting a null uint? to uint throws InvalidOperationException, so reading id before it is
    /// set throws. The setter always stores a value, so once assigned the field can no longer
    /// return to null through this property.
    /// </summary>
    public uint id
    {
      get
      {
        return (uint)this._id;
      }
      set
      {
        this._id = value;
      }
    }

    /// <summary>
    /// Unwraps like id: reading it before assignment throws.
    /// </summary>
    public uint sort_id
    {
      get
      {
        return (uint)this._sort_id;
      }
      set
      {
        this._sort_id = value;
      }
    }

    public uint equip_id
    {
      get
      {
        return (uint)this._equip_id;
      }
      set
      {
        this._equip_id = value;
      }
    }

    public uint order_by
    {
      get
      {
        return (uint)this._order_by;
      }
      set
      {
        this._order_by = value;
      }
    }

    public uint buy_gold
    {
      get
      {
        return (uint)this._buy_gold;
      }
      set
      {
        this._buy_gold = value;
      }
    }

    public uint is_hot
    {
      get
      {
        return (uint)this._is_hot;
      }
      set
      {
        this._is_hot = value;
      }
    }

    /// <summary>
    /// Last of the first seven unwrapping properties. Tags 1 to 7 all follow the same
    /// throw-if-unset pattern.
    /// </summary>
    public uint vip_level
    {
      get
      {
        return (uint)this._vip_level;
      }
      set
      {
        this._vip_level = value;
      }
    }

    /// <summary>
    /// Returns the stored nullable value unchanged, so an unset rebate_gold reads as null rather
    /// than 0. Callers must check HasValue, or use ??, before doing arithmetic.
    /// </summary>
    public uint? rebate_gold
    {
      get
      {
        return this._rebate_gold;
      }
      set
      {
        this._rebate_gold = value;
      }
    }

    public uint? rebate_start
    {
      get
      {
        return this._rebate_start;
      }
      set
      {
        this._rebate_start = value;
      }
    }

    public uint? rebate_end
    {
      get
      {
        return this._rebate_end;
      }
      set
      {
        this._rebate_end = value;
      }
    }

    public uint? sale_start
    {
      get
      {
        return this._sale_start;
      }
      set
      {
        this._sale_start = value;
      }
    }

    public uint? sale_end
    {
      get
      {
        return this._sale_end;
      }
      set
      {
        this._sale_end = value;
      }
    }

    /// <summary>
    /// Unlike its neighbours, srv_limit_type unwraps, so reading it unset throws. By contrast,
    /// srv_limit_cnt just below returns null when unset.
    /// </summary>
    public uint srv_limit_type
    {
      get
      {
        return (uint)this._srv_limit_type;
      }
      set
      {
        this._srv_limit_type = value;
      }
    }

    public uint? srv_limit_cnt
    {
      get
      {
        return this._srv_limit_cnt;
      }
      set
      {
        this._srv_limit_cnt = value;
      }
    }

    /// <summary>
    /// Nullable, like every property from here to the end of the class. Assigning null clears the
    /// field back to the unset state.
    /// </summary>
    public uint? ch_limit_type
    {
      get
      {
        return this._ch_limit_type;
      }
      set
      {
        this._ch_limit_type = value;
      }
    }

    /// <summary>
    /// First of thirteen nullable properties vip0 to vip12. Each one independently reads null until
    /// it is assigned.
    /// </summary>
    public uint? vip0
    {
      get
      {
        return this._vip0;
      }
      set
      {
        this._vip0 = value;
      }
    }

    public uint? vip1
    {
      get
      {
        return this._vip1;
      }
      set
      {
        this._vip1 = value;
      }
    }

    public uint? vip2
    {
      get
      {
        return this._vip2;
      }
      set
      {
        this._vip2 = value;
      }
    }

    public uint? vip3
    {
      get
      {
        return this._vip3;
      }
      set
      {
        this._vip3 = value;
      }
    }

    public uint? vip4
    {
      get
      {
        return this._vip4;
      }
      set
      {
        this._vip4 = value;
      }
    }

    public uint? vip5
    {
      get
      {
        return this._vip5;
      }
      set
      {
        this._vip5 = value;
      }
    }

    public uint? vip6
    {
      get
      {
        return this._vip6;
      }
      set
      {
        this._vip6 = value;
      }
    }

    public uint? vip7
    {
      get
      {
        return this._vip7;
      }
      set
      {
        this._vip7 = value;
      }
    }

    public uint? vip8
    {
      get
      {
        return this._vip8;
      }
      set
      {
        this._vip8 = value;
      }
    }

    public uint? vip9
    {
      get
      {
        return this._vip9;
      }
      set
      {
        this._vip9 = value;
      }
    }

    public uint? vip10
    {
      get
      {
        return this._vip10;
      }
      set
      {
        this._vip10 = value;
      }
    }

    public uint? vip11
    {
      get
      {
        return this._vip11;
      }
      set
      {
        this._vip11 = value;
      }
    }

    public uint? vip12
    {
      get
      {
        return this._vip12;
      }
      set
      {
        this._vip12 = value;
      }
    }

    /// <summary>
    /// Nullable uint, tag 29. Unset reads as null.
    /// </summary>
    public uint? buy_gold_add
    {
      get
      {
        return this._buy_gold_add;
      }
      set
      {
        this._buy_gold_add = value;
      }
    }

    /// <summary>
    /// Nullable uint, tag 30. Unset reads as null.
    /// </summary>
    public uint? buy_gold_add_times_limit
    {
      get
      {
        return this._buy_gold_add_times_limit;
      }
      set
      {
        this._buy_gold_add_times_limit = value;
      }
    }

    /// <summary>
    /// Signed and nullable. Because the type is int, a negative value can be stored here, unlike
    /// the uint fields.
    /// </summary>
    public int? once_num
    {
      get
      {
        return this._once_num;
      }
      set
      {
        this._once_num = value;
      }
    }

    public int? use_voucher_gold
    {
      get
      {
        return this._use_voucher_gold;
      }
      set
      {
        this._use_voucher_gold = value;
      }
    }

    /// <summary>
    /// Last field, tag 33, stored as a signed nullable int.
    /// </summary>
    public int? rebate_equip_id
    {
      get
      {
        return this._rebate_equip_id;
      }
      set
      {
        this._rebate_equip_id = value;
      }
    }
  }
}
