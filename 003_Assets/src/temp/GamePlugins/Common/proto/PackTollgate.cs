/*
 * Defines the messages of the PackTollgate package, each a PBBase.IPBData whose static
 * GetPBMsgInfo builds a shared CPBMessageInfo on its first call. That call names the package, the
 * message and the type to create, then registers one CPBFieldInfo per field and closes with
 * AddFldInfoFinished. Each CPBFieldInfo carries a tag number, a name, an element descriptor, a C#
 * type and a wire data type. Scalar fields sit in Nullable backing fields, so an unset value stays
 * distinct from zero, while list fields start as empty lists. Building a message that holds
 * chapters also asks for TollgateChapter's descriptor.
 */
using System;
using System.Collections.Generic;

namespace PackTollgate
{
	    //C2M_TOLLGATE_CHAPTER_ALLINFO_GET
    public class C2M_TOLLGATE_CHAPTER_ALLINFO_GET : PBBase.IPBData
    {
	    /// <summary>
	    /// Cached descriptor shared by every instance of this type; it stays null until the first
	    /// GetPBMsgInfo call.
	    /// </summary>
	    private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
	    public static PBBase.CPBMessageInfo GetPBMsgInfo()
	    {
	        // The descriptor is built only once, so later calls return the same object and each
	        // field is registered once per type.
	        if (null == gs_PBMsgInfo)
	        {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackTollgate";
                gs_PBMsgInfo.strMsgName = "C2M_TOLLGATE_CHAPTER_ALLINFO_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TOLLGATE_CHAPTER_ALLINFO_GET);
	
		
		
		// Registration is closed even though no fields were added, so the empty request still gets
		// a finished descriptor.
		gs_PBMsgInfo.AddFldInfoFinished();
	        }
	        return gs_PBMsgInfo;
	    }
    }
    //M2C_TOLLGATE_CHAPTER_ALLINFO_GET
    public class M2C_TOLLGATE_CHAPTER_ALLINFO_GET : PBBase.IPBData
    {
	    private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
	    /// <summary>
	    /// Starts as an empty list rather than null, so a reply with no chapters can be iterated at
	    /// once, though the setter also accepts null.
	    /// </summary>
	    private System.Collections.Generic.List<TollgateChapter> _arr_chapter = new System.Collections.Generic.List<TollgateChapter>();
	    public System.Collections.Generic.List<TollgateChapter> arr_chapter
	    {
	    	get {return _arr_chapter;}
	    	set{_arr_chapter = value;}
	    }
	    public static PBBase.CPBMessageInfo GetPBMsgInfo()
	    {
	        if (null == gs_PBMsgInfo)
	        {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackTollgate";
                gs_PBMsgInfo.strMsgName = "M2C_TOLLGATE_CHAPTER_ALLINFO_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TOLLGATE_CHAPTER_ALLINFO_GET);
	
		PBBase.CPBFieldInfo cPBArrFldInfo;
		
		// Tag 1 is a repeated field of nested messages: TollgateChapter's descriptor is passed as
		// the element layout, and the declared type is the list type, not the element type.
		cPBArrFldInfo = new PBBase.CPBFieldInfo(1, "arr_chapter", true, true, TollgateChapter.GetPBMsgInfo(), typeof(System.Collections.Generic.List<TollgateChapter>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
		gs_PBMsgInfo.AddFldInfo(cPBArrFldInfo);
		
		gs_PBMsgInfo.AddFldInfoFinished();
	        }
	        return gs_PBMsgInfo;
	    }
    }
    //M2C_TOLLGATE_CHAPTER_UPDATE
    public class M2C_TOLLGATE_CHAPTER_UPDATE : PBBase.IPBData
    {
	    private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
	    /// <summary>
	    /// Unlike the Nullable scalars elsewhere in this package, a missing chapter is simply a
	    /// null reference.
	    /// </summary>
	    private TollgateChapter _chapter = null;
	    public TollgateChapter chapter
	    {
	    	get {return _chapter;}
	    	set{_chapter = value;}
	    }
	    public static PBBase.CPBMessageInfo GetPBMsgInfo()
	    {
	        if (null == gs_PBMsgInfo)
	        {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackTollgate";
                gs_PBMsgInfo.strMsgName = "M2C_TOLLGATE_CHAPTER_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TOLLGATE_CHAPTER_UPDATE);
	
		PBBase.CPBFieldInfo cPBArrFldInfo;
		
		// This is a single nested message with the same TollgateChapter descriptor as the list
		// form, but both flags are false and the declared type is TollgateChapter itself.
		cPBArrFldInfo = new PBBase.CPBFieldInfo(1, "chapter", false, false, TollgateChapter.GetPBMsgInfo(), typeof(TollgateChapter), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
		gs_PBMsgInfo.AddFldInfo(cPBArrFldInfo);
		
		gs_PBMsgInfo.AddFldInfoFinished();
	        }
	        return gs_PBMsgInfo;
	    }
    }
    //C2M_TOLLGATE_ENTER
    public class C2M_TOLLGATE_ENTER : PBBase.IPBData
    {
	    private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
	    /// <summary>
	    /// Null until set. The getter reads .Value, which throws InvalidOperationException if
	    /// scene_id was never assigned, so reading an unset field fails rather than returning 0.
	    /// </summary>
	    private System.Nullable<int> _scene_id = null;
	    public int scene_id
	    {
	    	get {return _scene_id.Value;}
	    	// Any int, including 0, marks the field as present.
	    	set{_scene_id = new System.Nullable<int>(value);}
	    }
	    /// <summary>
	    /// Same pattern as scene_id: reading is_use_equip before it is set throws.
	    /// </summary>
	    private System.Nullable<byte> _is_use_equip = null;
	    public byte is_use_equip
	    {
	    	get {return _is_use_equip.Value;}
	    	set{_is_use_equip = new System.Nullable<byte>(value);}
	    }
	    public static PBBase.CPBMessageInfo GetPBMsgInfo()
	    {
	        if (null == gs_PBMsgInfo)
	        {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackTollgate";
                gs_PBMsgInfo.strMsgName = "C2M_TOLLGATE_ENTER";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TOLLGATE_ENTER);
	
		PBBase.CPBFieldInfo cPBArrFldInfo;
		
		// Tags 1 and 2 identify the fields on the wire: scene_id is INT32 and is_use_equip is
		// UINT8, matching its byte type.
		cPBArrFldInfo = new PBBase.CPBFieldInfo(1, "scene_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
		gs_PBMsgInfo.AddFldInfo(cPBArrFldInfo);
		
		cPBArrFldInfo = new PBBase.CPBFieldInfo(2, "is_use_equip", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
		gs_PBMsgInfo.AddFldInfo(cPBArrFldInfo);
		
		gs_PBMsgInfo.AddFldInfoFinished();
	        }
	        return gs_PBMsgInfo;
	    }
    }
    //M2C_TOLLGATE_RED_FLAG_INFO
    public class M2C_TOLLGATE_RED_FLAG_INFO : PBBase.IPBData
    {
	    private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
	    /// <summary>
	    /// A repeated list of chapter ids, empty by default.
	    /// </summary>
	    private System.Collections.Generic.List<int> _arr_chapter_id = new System.Collections.Generic.List<int>();
	    public System.Collections.Generic.List<int> arr_chapter_id
	    {
	    	get {return _arr_chapter_id;}
	    	set{_arr_chapter_id = value;}
	    }
	    public static PBBase.CPBMessageInfo GetPBMsgInfo()
	    {
	        if (null == gs_PBMsgInfo)
	        {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackTollgate";
                gs_PBMsgInfo.strMsgName = "M2C_TOLLGATE_RED_FLAG_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TOLLGATE_RED_FLAG_INFO);
	
		PBBase.CPBFieldInfo cPBArrFldInfo;
		
		// The nested descriptor is null because the elements are plain INT32 values, not messages.
		cPBArrFldInfo = new PBBase.CPBFieldInfo(1, "arr_chapter_id", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
		gs_PBMsgInfo.AddFldInfo(cPBArrFldInfo);
		
		gs_PBMsgInfo.AddFldInfoFinished();
	        }
	        return gs_PBMsgInfo;
	    }
    }
    //C2M_TOLLGATE_DONE
    public class C2M_TOLLGATE_DONE : PBBase.IPBData
    {
	    private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
	    private System.Nullable<int> _scene_id = null;
	    public int scene_id
	    {
	    	get {return _scene_id.Value;}
	    	set{_scene_id = new System.Nullable<int>(value);}
	    }
	    /// <summary>
	    /// A plain string reference, so reading it when unset returns null instead of throwing.
	    /// </summary>
	    private string _attrib_check = null;
	    public string attrib_check
	    {
	    	get {return _attrib_check;}
	    	set{_attrib_check = value;}
	    }
	    public static PBBase.CPBMessageInfo GetPBMsgInfo()
	    {
	        if (null == gs_PBMsgInfo)
	        {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackTollgate";
                gs_PBMsgInfo.strMsgName = "C2M_TOLLGATE_DONE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TOLLGATE_DONE);
	
		PBBase.CPBFieldInfo cPBArrFldInfo;
		
		cPBArrFldInfo = new PBBase.CPBFieldInfo(1, "scene_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
		gs_PBMsgInfo.AddFldInfo(cPBArrFldInfo);
		
		// Tag 2 string field; it is the only non-list field in this package registered with its
		// fourth constructor argument true.
		cPBArrFldInfo = new PBBase.CPBFieldInfo(2, "attrib_check", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
		gs_PBMsgInfo.AddFldInfo(cPBArrFldInfo);
		
		gs_PBMsgInfo.AddFldInfoFinished();
	        }
	        return gs_PBMsgInfo;
	    }
    }
    //M2C_TOLLGATE_DONE
    public class M2C_TOLLGATE_DONE : PBBase.IPBData
    {
	    private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
	    /// <summary>
	    /// Reading scene_id from a reply that lacks it throws, as in the request types.
	    /// </summary>
	    private System.Nullable<int> _scene_id = null;
	    public int scene_id
	    {
	    	get {return _scene_id.Value;}
	    	set{_scene_id = new System.Nullable<int>(value);}
	    }
	    public static PBBase.CPBMessageInfo GetPBMsgInfo()
	    {
	        if (null == gs_PBMsgInfo)
	        {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackTollgate";
                gs_PBMsgInfo.strMsgName = "M2C_TOLLGATE_DONE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TOLLGATE_DONE);
	
		PBBase.CPBFieldInfo cPBArrFldInfo;
		
		// Same tag, C# type and wire type as C2M_TOLLGATE_DONE's scene_id, so request and reply
		// encode the scene the same way.
		cPBArrFldInfo = new PBBase.CPBFieldInfo(1, "scene_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
		gs_PBMsgInfo.AddFldInfo(cPBArrFldInfo);
		
		gs_PBMsgInfo.AddFldInfoFinished();
	        }
	        return gs_PBMsgInfo;
	    }
    }
}
