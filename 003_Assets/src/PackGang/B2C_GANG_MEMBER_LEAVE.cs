/*
 * Holds an integer member_cid and a string nick for the B2C_GANG_MEMBER_LEAVE message.
 * GetPBMsgInfo builds one shared descriptor on its first call and returns the same one afterwards;
 * it maps each property to a numbered field with its type.
 */
namespace PackGang
{
    public class B2C_GANG_MEMBER_LEAVE : PBBase.IPBData
    {
        #region params
        /// <summary>
        /// The property getter reads .Value, so reading member_cid before it has been assigned
        /// throws InvalidOperationException.
        /// </summary>
        private int? _member_cid;
        public int member_cid
        {
            get{ return this._member_cid.Value; }
            set{ this._member_cid = value; }
        }
        private string _nick;
        public string nick
        {
            get{ return this._nick; }
            set{ this._nick = value; }
        }
        #endregion

        public B2C_GANG_MEMBER_LEAVE (){}
        #region pb_support
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "B2C_GANG_MEMBER_LEAVE";
                gs_PBMsgInfo.strPkgName = "PackGang";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_MEMBER_LEAVE);

                // Field numbers 1 and 2 follow the property order, and the name strings repeat the
                // property names exactly.
                PBBase.CPBFieldInfo tmpFldInfo = new PBBase.CPBFieldInfo((byte)1, "member_cid", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                tmpFldInfo = new PBBase.CPBFieldInfo((byte)2, "nick", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                // Runs once, after both fields have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion
    }

}
