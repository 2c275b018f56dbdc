/*
 * Defines the message classes for one pet exchange in package PackChPet: an empty request, a
 * response listing pet summaries plus account-level values, and a detail request keyed by one id.
 * Each class implements IPBData, keeps every scalar in a nullable backing field, and builds one
 * static CPBMessageInfo descriptor on first call to GetPBMsgInfo. The descriptor pairs each
 * property name with a field number, flags, a nested descriptor, a CLR type and a numeric code,
 * then is closed by AddFldInfoFinished. M2C_CH_PET_ALLINFO_GET's descriptor requests
 * ChPetSimple's, which requests ChPetShengeItem's, so nested descriptors are built on demand.
 */
using PBBase;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
namespace PackChPet
{
  /// <summary>
  /// Summary of one pet, carried as a repeated element of M2C_CH_PET_ALLINFO_GET.arr_ch_pet.
  /// </summary>
  public class ChPetSimple:IPBData
  {
    
    /// <summary>
    /// Non-nullable over a nullable field: reading before any assignment calls Value on an empty
    /// int? and throws InvalidOperationException instead of returning 0.
    /// </summary>
    public int id
    {
      get
      {
        return _id.Value;
      }
      set
      {
        _id = value;
      }
    }
    private int? _id;
    
    public int pet_id
    {
      get
      {
        return _pet_id.Value;
      }
      set
      {
        _pet_id = value;
      }
    }
    private int? _pet_id;
    
    /// <summary>
    /// Unlike id and pet_id, this and the following scalars expose their int?, byte? or Int16?
    /// directly, so callers must handle null for an absent value.
    /// </summary>
    public int? fight_capacity
    {
      get
      {
        return _fight_capacity;
      }
      set
      {
        _fight_capacity = value;
      }
    }
    private int? _fight_capacity;
    
    public byte? level
    {
      get
      {
        return _level;
      }
      set
      {
        _level = value;
      }
    }
    private byte? _level;
    
    public Int16? max_level
    {
      get
      {
        return _max_level;
      }
      set
      {
        _max_level = value;
      }
    }
    private Int16? _max_level;
    
    public Int16? star
    {
      get
      {
        return _star;
      }
      set
      {
        _star = value;
      }
    }
    private Int16? _star;
    
    public byte? jieshu
    {
      get
      {
        return _jieshu;
      }
      set
      {
        _jieshu = value;
      }
    }
    private byte? _jieshu;
    
    public byte? shenge_id_hm
    {
      get
      {
        return _shenge_id_hm;
      }
      set
      {
        _shenge_id_hm = value;
      }
    }
    private byte? _shenge_id_hm;
    
    /// <summary>
    /// Starts as null, not an empty list; callers should check for null before iterating.
    /// </summary>
    public List<ChPetShengeItem> shenges
    {
      get
      {
        return _shenges;
      }
      set
      {
        _shenges = value;
      }
    }
    private List<ChPetShengeItem> _shenges;

    /// <summary>
    /// Shared by every ChPetSimple instance and filled only on the first GetPBMsgInfo call; each
    /// message class holds its own separate copy of this field.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo;
    public static CPBMessageInfo GetPBMsgInfo()
    {
        // Later calls skip the block and return the cached descriptor, so AddFldInfo runs once per
        // field.
        bool _pbmsgnull = (( gs_PBMsgInfo==null ));
        if( _pbmsgnull )
        {
          gs_PBMsgInfo = new  CPBMessageInfo();
          gs_PBMsgInfo.strMsgName = "ChPetSimple";
          gs_PBMsgInfo.strPkgName = "PackChPet";
          gs_PBMsgInfo.tpCreateMsg = typeof( ChPetSimple );
          // Arguments are field number, property name, two flags, nested descriptor, CLR type and
          // a numeric code that is reused for fields of the same CLR type (12 for every int here).
          // The second flag is false only for the properties that read through Value, and true for
          // the nullable and list ones, so change both together.
          CPBFieldInfo _pbfiid = new  CPBFieldInfo( 1,"id",false,false,null, typeof ( int ), 12, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfiid );
          CPBFieldInfo _pbfipet_id = new  CPBFieldInfo( 2,"pet_id",false,false,null, typeof ( int ), 12, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfipet_id );
          CPBFieldInfo _pbfifight_capacity = new  CPBFieldInfo( 3,"fight_capacity",false,true,null, typeof ( int ), 12, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfifight_capacity );
          CPBFieldInfo _pbfilevel = new  CPBFieldInfo( 4,"level",false,true,null, typeof ( byte ), 14, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfilevel );
          CPBFieldInfo _pbfimax_level = new  CPBFieldInfo( 5,"max_level",false,true,null, typeof ( Int16 ), 11, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfimax_level );
          CPBFieldInfo _pbfistar = new  CPBFieldInfo( 6,"star",false,true,null, typeof ( Int16 ), 11, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfistar );
          CPBFieldInfo _pbfijieshu = new  CPBFieldInfo( 7,"jieshu",false,true,null, typeof ( byte ), 14, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfijieshu );
          CPBFieldInfo _pbfishenge_id_hm = new  CPBFieldInfo( 8,"shenge_id_hm",false,true,null, typeof ( byte ), 14, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfishenge_id_hm );
          // The first flag is true only for List fields in this file; passing
          // ChPetShengeItem.GetPBMsgInfo() here builds that class's descriptor before this one is
          // finished.
          CPBFieldInfo _pbfishenges = new  CPBFieldInfo( 9,"shenges",true,true,ChPetShengeItem.GetPBMsgInfo(), typeof ( List<ChPetShengeItem> ), 21, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfishenges );
          // Called after the last AddFldInfo; any new field must be added above this line.
          gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
  }
  /// <summary>
  /// Carries no fields: its descriptor is only named, typed and finished, so the message has no
  /// payload of its own.
  /// </summary>
  public class C2M_CH_PET_ALLINFO_GET:IPBData
  {
    

    private static CPBMessageInfo gs_PBMsgInfo;
    public static CPBMessageInfo GetPBMsgInfo()
    {
        bool _pbmsgnull = (( gs_PBMsgInfo==null ));
        if( _pbmsgnull )
        {
          gs_PBMsgInfo = new  CPBMessageInfo();
          gs_PBMsgInfo.strMsgName = "C2M_CH_PET_ALLINFO_GET";
          gs_PBMsgInfo.strPkgName = "PackChPet";
          gs_PBMsgInfo.tpCreateMsg = typeof( C2M_CH_PET_ALLINFO_GET );
          gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
  }
  /// <summary>
  /// Response holding the pet list plus further values; only fight_ch_pet_id and the three lists
  /// may be left unset.
  /// </summary>
  public class M2C_CH_PET_ALLINFO_GET:IPBData
  {
    
    /// <summary>
    /// Each element is a ChPetSimple, whose descriptor is passed as the element descriptor at field
    /// 1.
    /// </summary>
    public List<ChPetSimple> arr_ch_pet
    {
      get
      {
        return _arr_ch_pet;
      }
      set
      {
        _arr_ch_pet = value;
      }
    }
    private List<ChPetSimple> _arr_ch_pet;
    
    /// <summary>
    /// The only nullable scalar in this class, matching the true second flag at field 2.
    /// </summary>
    public int? fight_ch_pet_id
    {
      get
      {
        return _fight_ch_pet_id;
      }
      set
      {
        _fight_ch_pet_id = value;
      }
    }
    private int? _fight_ch_pet_id;
    
    public List<int> heti_ch_pet_ids
    {
      get
      {
        return _heti_ch_pet_ids;
      }
      set
      {
        _heti_ch_pet_ids = value;
      }
    }
    private List<int> _heti_ch_pet_ids;
    
    /// <summary>
    /// Like the other non-nullable properties from here on, reading it before a value is assigned
    /// throws.
    /// </summary>
    public int en_own_pet_num
    {
      get
      {
        return _en_own_pet_num.Value;
      }
      set
      {
        _en_own_pet_num = value;
      }
    }
    private int? _en_own_pet_num;
    
    public bool is_en_dress_bw_red_flag
    {
      get
      {
        return _is_en_dress_bw_red_flag.Value;
      }
      set
      {
        _is_en_dress_bw_red_flag = value;
      }
    }
    private bool? _is_en_dress_bw_red_flag;
    
    public List<int> up_autosel_set
    {
      get
      {
        return _up_autosel_set;
      }
      set
      {
        _up_autosel_set = value;
      }
    }
    private List<int> _up_autosel_set;
    
    public bool is_free_ref_jitan_num
    {
      get
      {
        return _is_free_ref_jitan_num.Value;
      }
      set
      {
        _is_free_ref_jitan_num = value;
      }
    }
    private bool? _is_free_ref_jitan_num;
    
    public int chaos_num
    {
      get
      {
        return _chaos_num.Value;
      }
      set
      {
        _chaos_num = value;
      }
    }
    private int? _chaos_num;
    
    public int x_pet_exp_2_1silver
    {
      get
      {
        return _x_pet_exp_2_1silver.Value;
      }
      set
      {
        _x_pet_exp_2_1silver = value;
      }
    }
    private int? _x_pet_exp_2_1silver;

    private static CPBMessageInfo gs_PBMsgInfo;
    public static CPBMessageInfo GetPBMsgInfo()
    {
        bool _pbmsgnull = (( gs_PBMsgInfo==null ));
        if( _pbmsgnull )
        {
          gs_PBMsgInfo = new  CPBMessageInfo();
          gs_PBMsgInfo.strMsgName = "M2C_CH_PET_ALLINFO_GET";
          gs_PBMsgInfo.strPkgName = "PackChPet";
          gs_PBMsgInfo.tpCreateMsg = typeof( M2C_CH_PET_ALLINFO_GET );
          // Calling ChPetSimple.GetPBMsgInfo() here also triggers ChPetShengeItem's descriptor if
          // neither exists yet, so this chain builds three descriptors on first use.
          CPBFieldInfo _pbfiarr_ch_pet = new  CPBFieldInfo( 1,"arr_ch_pet",true,true,ChPetSimple.GetPBMsgInfo(), typeof ( List<ChPetSimple> ), 21, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfiarr_ch_pet );
          CPBFieldInfo _pbfifight_ch_pet_id = new  CPBFieldInfo( 2,"fight_ch_pet_id",false,true,null, typeof ( int ), 12, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfifight_ch_pet_id );
          // A list of plain ints: it gets the repeated flag but a null nested descriptor and code
          // 12, while the list of messages above uses 21.
          CPBFieldInfo _pbfiheti_ch_pet_ids = new  CPBFieldInfo( 3,"heti_ch_pet_ids",true,true,null, typeof ( List<int> ), 12, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfiheti_ch_pet_ids );
          // From here, fields 4, 5, 7, 8 and 9 pass false as the second flag, matching properties
          // that read through Value.
          CPBFieldInfo _pbfien_own_pet_num = new  CPBFieldInfo( 4,"en_own_pet_num",false,false,null, typeof ( int ), 12, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfien_own_pet_num );
          CPBFieldInfo _pbfiis_en_dress_bw_red_flag = new  CPBFieldInfo( 5,"is_en_dress_bw_red_flag",false,false,null, typeof ( bool ), 17, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfiis_en_dress_bw_red_flag );
          CPBFieldInfo _pbfiup_autosel_set = new  CPBFieldInfo( 6,"up_autosel_set",true,true,null, typeof ( List<int> ), 12, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfiup_autosel_set );
          CPBFieldInfo _pbfiis_free_ref_jitan_num = new  CPBFieldInfo( 7,"is_free_ref_jitan_num",false,false,null, typeof ( bool ), 17, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfiis_free_ref_jitan_num );
          CPBFieldInfo _pbfichaos_num = new  CPBFieldInfo( 8,"chaos_num",false,false,null, typeof ( int ), 12, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfichaos_num );
          CPBFieldInfo _pbfix_pet_exp_2_1silver = new  CPBFieldInfo( 9,"x_pet_exp_2_1silver",false,false,null, typeof ( int ), 12, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfix_pet_exp_2_1silver );
          gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
  }
  /// <summary>
  /// Request naming a single pet by ch_pet_id; its one field is non-nullable.
  /// </summary>
  public class C2M_CH_PET_DETAIL_GET:IPBData
  {
    
    public int ch_pet_id
    {
      get
      {
        return _ch_pet_id.Value;
      }
      set
      {
        _ch_pet_id = value;
      }
    }
    private int? _ch_pet_id;

    private static CPBMessageInfo gs_PBMsgInfo;
    public static CPBMessageInfo GetPBMsgInfo()
    {
        bool _pbmsgnull = (( gs_PBMsgInfo==null ));
        if( _pbmsgnull )
        {
          gs_PBMsgInfo = new  CPBMessageInfo();
          gs_PBMsgInfo.strMsgName = "C2M_CH_PET_DETAIL_GET";
          gs_PBMsgInfo.strPkgName = "PackChPet";
          gs_PBMsgInfo.tpCreateMsg = typeof( C2M_CH_PET_DETAIL_GET );
          // The only field is number 1, with the same flags and code as the other non-nullable
          // ints in this file.
          CPBFieldInfo _pbfich_pet_id = new  CPBFieldInfo( 1,"ch_pet_id",false,false,null, typeof ( int ), 12, false, false );
          gs_PBMsgInfo.AddFldInfo( _pbfich_pet_id );
          gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
  }
}
