/*
 * Defines a message of thirteen scalar fields. Team prediction, champion prediction, team guess
 * and final guess each have an int32 begin time, an int32 end time and a bool result, and a single
 * toplist begin time comes last. GetPBMsgInfo builds the shared metadata once, adding one
 * descriptor per field in tag order and then calling AddFldInfoFinished. Each property keeps its
 * value in a Nullable backing field, so a field counts as present only after it is set, and
 * reading an unset one throws.
 */
using System;

namespace PackWorldCup
{
  public class B2C_WORLDCUP_MAIN : PBBase.IPBData
  {
   public static PBBase.CPBMessageInfo GetPBMsgInfo()
   {
      // Metadata is built only on the first call. Later calls return the same cached object, which
      // every instance of the type shares.
      if (gs_PBMsgInfo == null)
      {
         PBBase.CPBFieldInfo fldInfo;

         gs_PBMsgInfo = new PBBase.CPBMessageInfo();
         gs_PBMsgInfo.strPkgName = "PackWorldCup";
         gs_PBMsgInfo.strMsgName = "B2C_WORLDCUP_MAIN";
      gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WORLDCUP_MAIN);
      // Each descriptor passes the tag number, the field name, the CLR type and the matching
      // PBMSG_DATATYPE. The tag and name match the comment and property of the same name further
      // down.
      fldInfo = new PBBase.CPBFieldInfo(1, "team_predict_begin_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      fldInfo = new PBBase.CPBFieldInfo(2, "team_predict_end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      // Result flags pair typeof(bool) with PBDT_BOOL, while the begin and end times pair Int32
      // with PBDT_INT32.
      fldInfo = new PBBase.CPBFieldInfo(3, "team_predict_result", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      fldInfo = new PBBase.CPBFieldInfo(4, "champion_predict_begin_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      fldInfo = new PBBase.CPBFieldInfo(5, "champion_predict_end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      fldInfo = new PBBase.CPBFieldInfo(6, "champion_predict_result", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      fldInfo = new PBBase.CPBFieldInfo(7, "team_guess_begin_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      fldInfo = new PBBase.CPBFieldInfo(8, "team_guess_end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      fldInfo = new PBBase.CPBFieldInfo(9, "team_guess_result", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      fldInfo = new PBBase.CPBFieldInfo(10, "final_guess_begin_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      fldInfo = new PBBase.CPBFieldInfo(11, "final_guess_end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      fldInfo = new PBBase.CPBFieldInfo(12, "final_guess_result", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      // This is the last descriptor. A new field needs its own descriptor added here, before
      // AddFldInfoFinished, plus a backing field and property below.
      fldInfo = new PBBase.CPBFieldInfo(13, "guess_toplist_begin_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
      gs_PBMsgInfo.AddFldInfo(fldInfo);

      // This runs only after every AddFldInfo call, so the field list is complete when it is
      // closed.
      gs_PBMsgInfo.AddFldInfoFinished();
      }
      return gs_PBMsgInfo;
   }

    //  required int32 team_predict_begin_time = 1
    private Nullable<int> _team_predict_begin_time;
    public int team_predict_begin_time
    {
        // Value throws InvalidOperationException when the field was never set, so read it only
        // after it has been assigned.
        get { return _team_predict_begin_time.Value; }
        // Assigning wraps the int in the nullable, which marks the field as present. No range
        // check is made, so any int32, including zero or a negative value, is kept as given.
        set { _team_predict_begin_time = value; }
    }
    //  required int32 team_predict_end_time = 2
    private Nullable<int> _team_predict_end_time;
    public int team_predict_end_time
    {
        get { return _team_predict_end_time.Value; }
        set { _team_predict_end_time = value; }
    }
    //  required bool team_predict_result = 3
    private Nullable<bool> _team_predict_result;
    public bool team_predict_result
    {
        // The bool fields follow the same pattern: an unset flag throws on read instead of reading
        // as false.
        get { return _team_predict_result.Value; }
        set { _team_predict_result = value; }
    }
    //  required int32 champion_predict_begin_time = 4
    private Nullable<int> _champion_predict_begin_time;
    public int champion_predict_begin_time
    {
        get { return _champion_predict_begin_time.Value; }
        set { _champion_predict_begin_time = value; }
    }
    //  required int32 champion_predict_end_time = 5
    private Nullable<int> _champion_predict_end_time;
    public int champion_predict_end_time
    {
        get { return _champion_predict_end_time.Value; }
        set { _champion_predict_end_time = value; }
    }
    //  required bool champion_predict_result = 6
    private Nullable<bool> _champion_predict_result;
    public bool champion_predict_result
    {
        get { return _champion_predict_result.Value; }
        set { _champion_predict_result = value; }
    }
    //  required int32 team_guess_begin_time = 7
    private Nullable<int> _team_guess_begin_time;
    public int team_guess_begin_time
    {
        get { return _team_guess_begin_time.Value; }
        set { _team_guess_begin_time = value; }
    }
    //  required int32 team_guess_end_time = 8
    private Nullable<int> _team_guess_end_time;
    public int team_guess_end_time
    {
        get { return _team_guess_end_time.Value; }
        set { _team_guess_end_time = value; }
    }
    //  required bool team_guess_result = 9
    private Nullable<bool> _team_guess_result;
    public bool team_guess_result
    {
        get { return _team_guess_result.Value; }
        set { _team_guess_result = value; }
    }
    //  required int32 final_guess_begin_time = 10
    private Nullable<int> _final_guess_begin_time;
    public int final_guess_begin_time
    {
        get { return _final_guess_begin_time.Value; }
        set { _final_guess_begin_time = value; }
    }
    //  required int32 final_guess_end_time = 11
    private Nullable<int> _final_guess_end_time;
    public int final_guess_end_time
    {
        get { return _final_guess_end_time.Value; }
        set { _final_guess_end_time = value; }
    }
    //  required bool final_guess_result = 12
    private Nullable<bool> _final_guess_result;
    public bool final_guess_result
    {
        get { return _final_guess_result.Value; }
        set { _final_guess_result = value; }
    }
    //  required int32 guess_toplist_begin_time = 13
    private Nullable<int> _guess_toplist_begin_time;
    public int guess_toplist_begin_time
    {
        // This is the last field, tag 13, and like the others it throws on read until it is set.
        get { return _guess_toplist_begin_time.Value; }
        set { _guess_toplist_begin_time = value; }
    }
    /// <summary>
    /// The field is static, so one metadata object serves all instances. It stays null until
    /// GetPBMsgInfo first runs.
    /// </summary>
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
  }

}
