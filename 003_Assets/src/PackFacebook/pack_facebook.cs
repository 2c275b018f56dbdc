/*
 * Declares the message classes of package "PackFacebook", each describing its own fields to the
 * PBBase message layer. Each class builds one CPBMessageInfo schema on the first call to its
 * static GetPBMsgInfo and stores it in a static field. Building sets the message name, the package
 * and the type to create, adds one entry per field by number, then calls AddFldInfoFinished. A
 * field that holds another message gets its schema by calling that class's GetPBMsgInfo, so
 * schemas build as a chain. Field values sit in private backing fields behind plain properties,
 * and the two C2B classes carry no fields at all.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Xml.Serialization;
using PBBase;
namespace PackFacebook {
  /// <summary>
  /// build_conf
  /// </summary>
  public class build_conf:IPBData {
    /// <summary>
    /// Cached schema shared by every build_conf instance; it stays null until GetPBMsgInfo first
    /// runs.
    /// </summary>
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo() {
      // The schema is built only on the first call, and later calls return the same object. As in
      // every builder here, AddFldInfoFinished is called once, after the last AddFldInfo and
      // before returning.
      if (gs_PBMsgInfo == null) { 
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "build_conf";
        gs_PBMsgInfo.strPkgName = "PackFacebook";
        gs_PBMsgInfo.tpCreateMsg = typeof(build_conf);
        // Entry for field number 2, "friend_num", typed int to match the property. Numbering here
        // starts at 2 and runs 2, 3, 4, so this message has no field 1.
        PBBase.CPBFieldInfo stPBFdInfo = new PBBase.CPBFieldInfo(
          2, 
          "friend_num", 
          false, 
          false, 
          null, 
          typeof(int), 
          12,
          false,
          false);
        gs_PBMsgInfo.AddFldInfo(stPBFdInfo);
        stPBFdInfo = new PBBase.CPBFieldInfo(
          3, 
          "level", 
          false, 
          false, 
          null, 
          typeof(int), 
          12,
          false,
          false);
        gs_PBMsgInfo.AddFldInfo(stPBFdInfo);
        // Unlike the int entries, "reward" passes true as its fourth and eighth arguments and uses
        // typeof(Hashtable), the same shape as "mark_reward" in B2C_FACEBOOK_GET_FRIEND_INFO.
        stPBFdInfo = new PBBase.CPBFieldInfo(
          4, 
          "reward", 
          false, 
          true, 
          null, 
          typeof(Hashtable), 
          12,
          true,
          false);
        gs_PBMsgInfo.AddFldInfo(stPBFdInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    /// <summary>
    /// The backing field is nullable while the property is a plain int. The getter reads .Value, so
    /// reading friend_num before any assignment throws InvalidOperationException. Any set stores a
    /// value.
    /// </summary>
    private int? _friend_num;
    public int friend_num {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { 
        return this._friend_num.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { 
        this._friend_num = value;
      }
    }
    private int? _level;
    public int level {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { 
        return this._level.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { 
        this._level = value;
      }
    }
    /// <summary>
    /// Has no initializer, so reward is null until assigned.
    /// </summary>
    private Hashtable _reward;
    public Hashtable reward {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { 
        return this._reward;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { 
        this._reward = value;
      }
    }
  }
  /// <summary>
  /// build_info
  /// </summary>
  public class build_info:IPBData {
    /// <summary>
    /// build_info keeps its own cache, separate from the one in build_conf.
    /// </summary>
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo() {
      if (gs_PBMsgInfo == null) { 
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "build_info";
        gs_PBMsgInfo.strPkgName = "PackFacebook";
        gs_PBMsgInfo.tpCreateMsg = typeof(build_info);
        // The nested schema comes from build_conf.GetPBMsgInfo(), which builds build_conf's schema
        // first if it does not exist yet. Callers therefore need no particular order of
        // GetPBMsgInfo calls across classes.
        PBBase.CPBFieldInfo stPBFdInfo = new PBBase.CPBFieldInfo(
          1, 
          "level_2_conf", 
          true, 
          true, 
          build_conf.GetPBMsgInfo(), 
          typeof(List<build_conf>), 
          21,
          false,
          false);
        gs_PBMsgInfo.AddFldInfo(stPBFdInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    /// <summary>
    /// Starts as an empty list rather than null, so entries can be added straight away. The setter
    /// can still replace it with another list or with null.
    /// </summary>
    private List<build_conf> _level_2_conf = new List<build_conf>();
    public List<build_conf> level_2_conf {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { 
        return this._level_2_conf;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { 
        this._level_2_conf = value;
      }
    }
  }
  /// <summary>
  /// C2B_FACEBOOK_GET_FRIEND_INFO
  /// </summary>
  public class C2B_FACEBOOK_GET_FRIEND_INFO:IPBData {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo() {
      // No field entries: only the name, package and type are set before finishing, so this
      // message carries no data.
      if (gs_PBMsgInfo == null) { 
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "C2B_FACEBOOK_GET_FRIEND_INFO";
        gs_PBMsgInfo.strPkgName = "PackFacebook";
        gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FACEBOOK_GET_FRIEND_INFO);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }
  /// <summary>
  /// B2C_FACEBOOK_GET_FRIEND_INFO
  /// </summary>
  public class B2C_FACEBOOK_GET_FRIEND_INFO:IPBData {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo() {
      if (gs_PBMsgInfo == null) { 
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "B2C_FACEBOOK_GET_FRIEND_INFO";
        gs_PBMsgInfo.strPkgName = "PackFacebook";
        gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FACEBOOK_GET_FRIEND_INFO);
        // Five entries numbered 1 to 5: an int, a list of fb_friend, a single donate_info, a
        // build_info and a Hashtable. Each nested entry resolves its schema through that class's
        // GetPBMsgInfo.
        PBBase.CPBFieldInfo stPBFdInfo = new PBBase.CPBFieldInfo(
          1, 
          "build_level", 
          false, 
          false, 
          null, 
          typeof(int), 
          12,
          false,
          false);
        gs_PBMsgInfo.AddFldInfo(stPBFdInfo);
        stPBFdInfo = new PBBase.CPBFieldInfo(
          2, 
          "friends", 
          true, 
          true, 
          fb_friend.GetPBMsgInfo(), 
          typeof(List<fb_friend>), 
          21,
          false,
          false);
        gs_PBMsgInfo.AddFldInfo(stPBFdInfo);
        stPBFdInfo = new PBBase.CPBFieldInfo(
          3, 
          "donates", 
          false, 
          false, 
          donate_info.GetPBMsgInfo(), 
          typeof(donate_info), 
          21,
          false,
          false);
        gs_PBMsgInfo.AddFldInfo(stPBFdInfo);
        // Creating this entry can build the build_info schema, which in turn builds the build_conf
        // schema. The first call here can therefore construct three schemas in a row.
        stPBFdInfo = new PBBase.CPBFieldInfo(
          4, 
          "build", 
          false, 
          false, 
          build_info.GetPBMsgInfo(), 
          typeof(build_info), 
          21,
          false,
          false);
        gs_PBMsgInfo.AddFldInfo(stPBFdInfo);
        stPBFdInfo = new PBBase.CPBFieldInfo(
          5, 
          "mark_reward", 
          false, 
          true, 
          null, 
          typeof(Hashtable), 
          12,
          true,
          false);
        gs_PBMsgInfo.AddFldInfo(stPBFdInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    /// <summary>
    /// Same nullable pattern as build_conf.level: reading build_level before it is set throws.
    /// </summary>
    private int? _build_level;
    public int build_level {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { 
        return this._build_level.Value;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { 
        this._build_level = value;
      }
    }
    /// <summary>
    /// Each message object gets its own list instance, created empty.
    /// </summary>
    private List<fb_friend> _friends = new List<fb_friend>();
    public List<fb_friend> friends {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { 
        return this._friends;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { 
        this._friends = value;
      }
    }
    /// <summary>
    /// donates and build have no initializer and stay null until assigned, unlike the friends list.
    /// </summary>
    private donate_info _donates;
    public donate_info donates {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { 
        return this._donates;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { 
        this._donates = value;
      }
    }
    private build_info _build;
    public build_info build {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { 
        return this._build;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { 
        this._build = value;
      }
    }
    private Hashtable _mark_reward;
    public Hashtable mark_reward {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { 
        return this._mark_reward;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { 
        this._mark_reward = value;
      }
    }
  }
  /// <summary>
  /// B2C_FACEBOOK_GET_FRIEND_UPDATE
  /// </summary>
  public class B2C_FACEBOOK_GET_FRIEND_UPDATE:IPBData {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo() {
      if (gs_PBMsgInfo == null) { 
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "B2C_FACEBOOK_GET_FRIEND_UPDATE";
        gs_PBMsgInfo.strPkgName = "PackFacebook";
        gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FACEBOOK_GET_FRIEND_UPDATE);
        // Field 1 is described the same way as field 2 of B2C_FACEBOOK_GET_FRIEND_INFO: the
        // fb_friend schema with a List<fb_friend> type.
        PBBase.CPBFieldInfo stPBFdInfo = new PBBase.CPBFieldInfo(
          1, 
          "friends", 
          true, 
          true, 
          fb_friend.GetPBMsgInfo(), 
          typeof(List<fb_friend>), 
          21,
          false,
          false);
        gs_PBMsgInfo.AddFldInfo(stPBFdInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    /// <summary>
    /// A fresh empty list per instance, so adding friends to one update message does not affect
    /// another.
    /// </summary>
    private List<fb_friend> _friends = new List<fb_friend>();
    public List<fb_friend> friends {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { 
        return this._friends;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { 
        this._friends = value;
      }
    }
  }
  /// <summary>
  /// C2B_FACEBOOK_DONATE
  /// </summary>
  public class C2B_FACEBOOK_DONATE:IPBData {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo() {
      // An empty message like C2B_FACEBOOK_GET_FRIEND_INFO: name, package and type only.
      if (gs_PBMsgInfo == null) { 
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "C2B_FACEBOOK_DONATE";
        gs_PBMsgInfo.strPkgName = "PackFacebook";
        gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FACEBOOK_DONATE);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
  }
  /// <summary>
  /// B2C_FACEBOOK_DONATE
  /// </summary>
  public class B2C_FACEBOOK_DONATE:IPBData {
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PBBase.CPBMessageInfo GetPBMsgInfo() {
      if (gs_PBMsgInfo == null) { 
        gs_PBMsgInfo = new PBBase.CPBMessageInfo();
        gs_PBMsgInfo.strMsgName = "B2C_FACEBOOK_DONATE";
        gs_PBMsgInfo.strPkgName = "PackFacebook";
        gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FACEBOOK_DONATE);
        // The single field 1 uses the schema returned by donate_info.GetPBMsgInfo(), just as field
        // 3 of B2C_FACEBOOK_GET_FRIEND_INFO does.
        PBBase.CPBFieldInfo stPBFdInfo = new PBBase.CPBFieldInfo(
          1, 
          "donates", 
          false, 
          false, 
          donate_info.GetPBMsgInfo(), 
          typeof(donate_info), 
          21,
          false,
          false);
        gs_PBMsgInfo.AddFldInfo(stPBFdInfo);
        gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
    }
    /// <summary>
    /// Null until assigned; nothing in this class creates a donate_info.
    /// </summary>
    private donate_info _donates;
    public donate_info donates {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { 
        return this._donates;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { 
        this._donates = value;
      }
    }
  }
}
