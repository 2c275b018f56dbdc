/*
 * Defines CharmRecord, a seven-field message whose descriptor GetPBMsgInfo builds once and caches.
 * Only type unwraps its backing field with .Value. The other six properties are strings or int?,
 * so reading an unset one returns null instead of throwing. The descriptor registers fields 1
 * through 7 in order and then calls AddFldInfoFinished.
 */
using PBBase;

namespace PackPkCharm
{
public class CharmRecord : IPBData
{
    /// <summary>
    /// This is the only getter that uses .Value, so reading type from a record where it was never
    /// assigned throws InvalidOperationException.
    /// </summary>
    public byte type
    {
        get { return _type.Value; }
        set { _type = value; }
    }
    public string nick
    {
        get { return _nick; }
        set { _nick = value; }
    }
    /// <summary>
    /// Exposed as int?, so callers must handle null for an absent value, for example with num ?? 0.
    /// </summary>
    public int? num
    {
        get { return _num; }
        set { _num = value; }
    }
    public int? change
    {
        get { return _change; }
        set { _change = value; }
    }
    public int? time
    {
        get { return _time; }
        set { _time = value; }
    }
    public string voicekey
    {
        get { return _voicekey; }
        set { _voicekey = value; }
    }
    public int? itemid
    {
        get { return _itemid; }
        set { _itemid = value; }
    }
    
    #pragma warning disable 169
    /// <summary>
    /// Per-class cache, independent of the descriptors cached by other message classes.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo;
    
    private byte? _type;
    private string _nick;
    private int? _num;
    private int? _change;
    private int? _time;
    private string _voicekey;
    private int? _itemid;
    #pragma warning restore 169
    
    public CharmRecord()
    {
    }
    
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.tpCreateMsg = typeof(CharmRecord);
            gs_PBMsgInfo.strMsgName = "CharmRecord";
            gs_PBMsgInfo.strPkgName = "PackPkCharm";
            
            CPBFieldInfo pbFldInfo;
            
            // Field 1 is the only one registered with false as the fourth argument; fields 2 to 7
            // pass true and match the properties that return null. Pairing typeof(byte) with
            // PBDT_UINT8 limits type to 0–255.
            pbFldInfo = new CPBFieldInfo(1, "type", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            // Strings and ints use the same registration shape; only the typeof and the data-type
            // enum differ, as in nick with PBDT_STRING and num with PBDT_INT32.
            pbFldInfo = new CPBFieldInfo(2, "nick", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            pbFldInfo = new CPBFieldInfo(3, "num", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            pbFldInfo = new CPBFieldInfo(4, "change", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            pbFldInfo = new CPBFieldInfo(5, "time", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            pbFldInfo = new CPBFieldInfo(6, "voicekey", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            pbFldInfo = new CPBFieldInfo(7, "itemid", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(pbFldInfo);
            
            // Called only after all seven fields, so adding a field means inserting its AddFldInfo
            // call before this line.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}}
