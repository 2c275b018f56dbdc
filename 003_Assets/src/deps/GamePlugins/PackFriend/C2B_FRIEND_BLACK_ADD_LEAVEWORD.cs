/*
 * Describes a request carrying one player's key, nickname, gender and prof as fields 1 to 4.
 * GetPBMsgInfo builds the descriptor once, adding each field in number order before
 * AddFldInfoFinished, and keeps returning that cached copy. Instances store the two strings as
 * plain references and the two bytes in nullable backing fields.
 */
using PBBase;
using System.ComponentModel.Design;

namespace PackFriend
{
    public class C2B_FRIEND_BLACK_ADD_LEAVEWORD : PBBase.IPBData
    {
        #region Method CPBMessageInfo GetPBMsgInfo()
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "REQUEST_FRIEND_BLACK_ADD_LEAVEWORD";
                gs_PBMsgInfo.strPkgName = "PackFriend";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FRIEND_BLACK_ADD_LEAVEWORD);
                {
                    // Both string fields are declared with the same flags and type code, so in the
                    // descriptor they differ only by number and name.
                    CPBFieldInfo newF = new CPBFieldInfo(1, "friend_unique_key", 
                        false, false, null, typeof(string), 20,
                        false, false);
                    gs_PBMsgInfo.AddFldInfo(
                        newF);
                }
                {
                    CPBFieldInfo newF = new CPBFieldInfo(2, "friend_nick", 
                        false, false, null, typeof(string), 20,
                        false, false);
                    gs_PBMsgInfo.AddFldInfo(
                        newF);
                }
                {
                    // gender and prof likewise share their flags and type code, matching the byte
                    // type of their properties.
                    CPBFieldInfo newF = new CPBFieldInfo(3, "gender", 
                        false, false, null, typeof(byte), 14,
                        false, false);
                    gs_PBMsgInfo.AddFldInfo(
                        newF);
                }
                {
                    CPBFieldInfo newF = new CPBFieldInfo(4, "prof", 
                        false, false, null, typeof(byte), 14,
                        false, false);
                    gs_PBMsgInfo.AddFldInfo(
                        newF);
                }
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion

        #region Property string friend_unique_key
        /// <summary>
        /// The strings start as null, and nothing here replaces null with an empty string before
        /// the message is used.
        /// </summary>
        private string _friend_unique_key;
        public string friend_unique_key
        {
            get{
                return this._friend_unique_key;
            }
            set{
                this._friend_unique_key = value;
            }
        }
        #endregion

        #region Property string friend_nick
        private string _friend_nick;
        public string friend_nick
        {
            get{
                return this._friend_nick;
            }
            set{
                this._friend_nick = value;
            }
        }
        #endregion

        #region Property byte gender
        private byte? _gender;
        public byte gender
        {
            get{
                // The getter unwraps the nullable field, so reading gender or prof before
                // assigning it throws InvalidOperationException instead of returning 0.
                return this._gender.Value;
            }
            set{
                this._gender = value;
            }
        }
        #endregion

        #region Property byte prof
        private byte? _prof;
        public byte prof
        {
            get{
                return this._prof.Value;
            }
            set{
                this._prof = value;
            }
        }
        #endregion
    }
}
