/*
 * Defines the PackFacebook messages: one carrying a Facebook id string plus a facebook_info
 * record, one carrying a list of id strings, two replies with no fields, and facebook_info itself
 * with three strings. Each class holds plain private fields behind properties and has a static
 * GetPBMsgInfo that builds a CPBMessageInfo once and caches it: package and message name, the
 * class's type, one CPBFieldInfo per field in field-number order, then AddFldInfoFinished. The two
 * B2C classes have no fields, so their descriptors are finished with an empty field list.
 * C2B_FACEBOOK_UPLOAD_FBID embeds facebook_info, so building its descriptor also builds the
 * facebook_info one on first use.
 */
using System;
using System.Collections.Generic;
using PBBase;
using System.Runtime.CompilerServices;



namespace PackFacebook
{
    [Serializable]
    public class C2B_FACEBOOK_UPLOAD_FBID:IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_FACEBOOK_UPLOAD_FBID(){}
    
        public string fb_id
        { 
            // Reference-type fields are stored directly, so an unset fb_id reads back as null
            // rather than throwing as the int? properties in PackEventWanfa do.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _fb_id; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fb_id = value;}
        }
        
        
        public facebook_info fb_info
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _fb_info; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fb_info = value;}
        }
        private string _fb_id;
        /// <summary>
        /// Holds a facebook_info instance; null until assigned.
        /// </summary>
        private facebook_info _fb_info;
        
        // PBMessage info
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackFacebook";
                gs_PBMsgInfo.strMsgName = "C2B_FACEBOOK_UPLOAD_FBID";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FACEBOOK_UPLOAD_FBID);

                CPBFieldInfo pnfd = null;
                // Field 1 is the id string; it passes no nested descriptor because its type is
                // string.
                pnfd = new CPBFieldInfo(1, "fb_id", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(pnfd);
                // Field 2 is a nested message, so its descriptor is passed in by calling
                // facebook_info.GetPBMsgInfo(), which builds and caches that inner descriptor
                // first if needed; the type code here is 21 where the string fields use 20.
                pnfd = new CPBFieldInfo(2, "fb_info", false, false, facebook_info.GetPBMsgInfo(), typeof(facebook_info), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(pnfd);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    [Serializable]
    public class B2C_FACEBOOK_UPLOAD_FBID:IPBData
    {
        /// <summary>
        /// Has no properties, so its descriptor registers no fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_FACEBOOK_UPLOAD_FBID(){}
    

        // PBMessage info
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackFacebook";
                gs_PBMsgInfo.strMsgName = "B2C_FACEBOOK_UPLOAD_FBID";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FACEBOOK_UPLOAD_FBID);


                // Called with no preceding AddFldInfo, leaving a descriptor with an empty field
                // list.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    [Serializable]
    public class C2B_FACEBOOK_ADD_FRIEND:IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_FACEBOOK_ADD_FRIEND(){}
    
        public List<string> fb_ids
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _fb_ids; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fb_ids = value;}
        }
        /// <summary>
        /// Null until assigned; code that appends ids must create the list first.
        /// </summary>
        private List<string> _fb_ids;
        
        // PBMessage info
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackFacebook";
                gs_PBMsgInfo.strMsgName = "C2B_FACEBOOK_ADD_FRIEND";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FACEBOOK_ADD_FRIEND);

                CPBFieldInfo pnfd = null;
                // The only field in either file where both boolean flags are true and the type is
                // List<string>; its type code 20 is the same one the single string fields use.
                pnfd = new CPBFieldInfo(1, "fb_ids", true, true, null, typeof(List<string>), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(pnfd);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    [Serializable]
    public class B2C_FACEBOOK_ADD_FRIEND:IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_FACEBOOK_ADD_FRIEND(){}
    

        // PBMessage info
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackFacebook";
                gs_PBMsgInfo.strMsgName = "B2C_FACEBOOK_ADD_FRIEND";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FACEBOOK_ADD_FRIEND);


                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    /// <summary>
    /// Plain record of three strings, used on its own and as field 2 of C2B_FACEBOOK_UPLOAD_FBID.
    /// </summary>
    [Serializable]
    public class facebook_info:IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public facebook_info(){}
    
        public string fb_id
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _fb_id; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fb_id = value;}
        }
        
        
        public string picture
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _picture; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _picture = value;}
        }
        
        
        public string name
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _name = value;}
        }
        /// <summary>
        /// All three start as null and are set independently; none is checked here.
        /// </summary>
        private string _fb_id;
        private string _picture;
        private string _name;
        
        // PBMessage info
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackFacebook";
                gs_PBMsgInfo.strMsgName = "facebook_info";
                gs_PBMsgInfo.tpCreateMsg = typeof(facebook_info);

                CPBFieldInfo pnfd = null;
                // Fields are registered in number order 1, 2, 3, each a string with the same flags
                // and type code.
                pnfd = new CPBFieldInfo(1, "fb_id", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(pnfd);
                pnfd = new CPBFieldInfo(2, "picture", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(pnfd);
                pnfd = new CPBFieldInfo(3, "name", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(pnfd);

                // Seals the three-field list; this cached result is what C2B_FACEBOOK_UPLOAD_FBID
                // embeds for its fb_info field.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
