/*
 * Describes a message carrying the requester's and the acceptor's id, nick, gender and profession,
 * plus marry_order_by and optional head and head-frame ids, and holds those values on an instance.
 * GetPBMsgInfo builds the shared field table once. It records the package, the message name, the
 * type to create, and each field's number, name, CLR type and wire data type, then calls
 * AddFldInfoFinished. Later calls return the cached table. The properties read and write private
 * Nullable backing fields, so a field stays null until it is assigned.
 */
using System;

namespace PackLovers
{
public class B2C_LOVERS_AGREE_MARRY : PBBase.IPBData 
{
  #region ProtocolBuffer初始化
  /// <summary>
  /// Shared by every instance. It stays null until the first GetPBMsgInfo call fills it.
  /// </summary>
  private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
  public static PBBase.CPBMessageInfo GetPBMsgInfo()
  {
    // The null check limits construction to one run. Each later call goes straight to the return,
    // so no field is added to the table twice.
    if (gs_PBMsgInfo == null)
    {
      gs_PBMsgInfo = new PBBase.CPBMessageInfo();
      gs_PBMsgInfo.strPkgName = "PackLovers";
      gs_PBMsgInfo.strMsgName = "B2C_LOVERS_AGREE_MARRY";
      gs_PBMsgInfo.tpCreateMsg = typeof(B2C_LOVERS_AGREE_MARRY);
      PBBase.CPBFieldInfo PBFieldInfo = null;
      
      // Field numbers run from 1 to 13 in the order they are added, matching the order of the
      // properties below. A field's CLR type must agree with its property. For example, req_cid is
      // number 1, int, PBDT_INT32.
      PBFieldInfo = new PBBase.CPBFieldInfo(1,"req_cid",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      PBFieldInfo = new PBBase.CPBFieldInfo(2,"req_nick",false,false,null,typeof(string),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      // Gender and profession are declared as byte with PBDT_UINT8, which limits their values to 0
      // through 255.
      PBFieldInfo = new PBBase.CPBFieldInfo(3,"req_gender",false,false,null,typeof(byte),(int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      PBFieldInfo = new PBBase.CPBFieldInfo(4,"req_prof",false,false,null,typeof(byte),(int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      PBFieldInfo = new PBBase.CPBFieldInfo(5,"agree_cid",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      PBFieldInfo = new PBBase.CPBFieldInfo(6,"agree_nick",false,false,null,typeof(string),(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      PBFieldInfo = new PBBase.CPBFieldInfo(7,"agree_gender",false,false,null,typeof(byte),(int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      PBFieldInfo = new PBBase.CPBFieldInfo(8,"agree_prof",false,false,null,typeof(byte),(int)PBBase.PBMSG_DATATYPE.PBDT_UINT8,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      PBFieldInfo = new PBBase.CPBFieldInfo(9,"marry_order_by",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      // Fields 10 to 13 differ from fields 1 to 9 only in having true as the fourth argument. They
      // are also the only fields whose properties expose Nullable<int> rather than a plain value.
      PBFieldInfo = new PBBase.CPBFieldInfo(10,"req_head_id",false,true,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      PBFieldInfo = new PBBase.CPBFieldInfo(11,"agree_head_id",false,true,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      PBFieldInfo = new PBBase.CPBFieldInfo(12,"req_head_frame_id",false,true,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      PBFieldInfo = new PBBase.CPBFieldInfo(13,"agree_head_frame_id",false,true,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false,false);
      gs_PBMsgInfo.AddFldInfo(PBFieldInfo);
      
      // Runs after the last field is added and before the table is returned for the first time.
      gs_PBMsgInfo.AddFldInfoFinished();
    }
    return gs_PBMsgInfo;
  }
  #endregion
  
  
  #region 协议成员
  
  /// <summary>
  /// The backing fields are Nullable, so a value that was never set can be told apart from zero.
  /// </summary>
  private Nullable<int> _req_cid;
  //发起结婚逻辑玩家的cid
  public int req_cid
  {
    // Reading through .Value throws InvalidOperationException if req_cid was never assigned, so
    // set it before reading. The same holds for every plain int and byte property below.
    get { return _req_cid.Value; }
    set { _req_cid = value; }
  }
  
  
  /// <summary>
  /// Strings need no Nullable wrapper. An unset nick reads as null instead of throwing.
  /// </summary>
  private string _req_nick;
  //发起结婚逻辑玩家的nick
  public string req_nick
  {
    get { return _req_nick; }
    set { _req_nick = value; }
  }
  
  
  private Nullable<byte> _req_gender;
  //发起结婚逻辑玩家的性别
  public byte req_gender
  {
    get { return _req_gender.Value; }
    set { _req_gender = value; }
  }
  
  
  private Nullable<byte> _req_prof;
  //发起结婚逻辑玩家的职业
  public byte req_prof
  {
    get { return _req_prof.Value; }
    set { _req_prof = value; }
  }
  
  
  private Nullable<int> _agree_cid;
  //接受求婚逻辑玩家的cid
  public int agree_cid
  {
    get { return _agree_cid.Value; }
    set { _agree_cid = value; }
  }
  
  
  private string _agree_nick;
  //接受求婚逻辑玩家的nick
  public string agree_nick
  {
    get { return _agree_nick; }
    set { _agree_nick = value; }
  }
  
  
  private Nullable<byte> _agree_gender;
  //接受求婚逻辑玩家的性别
  public byte agree_gender
  {
    get { return _agree_gender.Value; }
    set { _agree_gender = value; }
  }
  
  
  private Nullable<byte> _agree_prof;
  //接受求婚逻辑玩家的职业
  public byte agree_prof
  {
    get { return _agree_prof.Value; }
    set { _agree_prof = value; }
  }
  
  
  private Nullable<int> _marry_order_by;
  //婚约乾坤邦号
  public int marry_order_by
  {
    get { return _marry_order_by.Value; }
    set { _marry_order_by = value; }
  }
  
  
  /// <summary>
  /// Returned as Nullable&lt;int&gt; itself, so a caller can test HasValue, and an unset head id
  /// reads as null without an exception.
  /// </summary>
  private Nullable<int> _req_head_id;
  //发起结婚逻辑玩家的头像id
  public Nullable<int> req_head_id
  {
    get { return _req_head_id; }
    set { _req_head_id = value; }
  }
  
  
  private Nullable<int> _agree_head_id;
  //接受求婚逻辑玩家的头像id
  public Nullable<int> agree_head_id
  {
    get { return _agree_head_id; }
    set { _agree_head_id = value; }
  }
  
  
  private Nullable<int> _req_head_frame_id;
  //发起结婚逻辑玩家的头像框id
  public Nullable<int> req_head_frame_id
  {
    get { return _req_head_frame_id; }
    set { _req_head_frame_id = value; }
  }
  
  
  private Nullable<int> _agree_head_frame_id;
  //接受结婚逻辑玩家的头像框id
  public Nullable<int> agree_head_frame_id
  {
    get { return _agree_head_frame_id; }
    set { _agree_head_frame_id = value; }
  }
  
  #endregion
  
}
}
