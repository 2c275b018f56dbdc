/*
 * Describes a message to the PBBase layer and carries its values: area_vip, an unsigned byte
 * registered as field 1, and day_num, a 32-bit integer registered as field 2. GetPBMsgInfo creates
 * the shared descriptor on its first call, registers both fields and finishes the list, then
 * returns that same instance on every later call. The setters wrap values in Nullable, so unset
 * fields remain null.
 */
using System;
using PBBase;

namespace PackAreaJiCheng
{
    public class M2C_AREA_JI_CHENG_MAIN : IPBData
    {

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackAreaJiCheng";
                gs_PBMsgInfo.strMsgName = "M2C_AREA_JI_CHENG_MAIN";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_AREA_JI_CHENG_MAIN);



                {
                    // area_vip is held as System.Byte and tagged PBDT_UINT8, so its range is 0 to
                    // 255.
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(1, "area_vip", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }

                {
                    CPBFieldInfo fieldInfo = new CPBFieldInfo(2, "day_num", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(fieldInfo);
                }

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;

        public System.Byte area_vip
        {
            set
            {
                this._area_vip = new System.Nullable<byte>(value);
            }

            get
            {
                return this._area_vip.Value;
            }
        }


        public System.Int32 day_num
        {
            set
            {
                this._day_num = new System.Nullable<int>(value);
            }

            get
            {
                // Reading day_num before it is set throws InvalidOperationException from
                // Nullable.Value.
                return this._day_num.Value;
            }
        }


        public M2C_AREA_JI_CHENG_MAIN()
        {
        }
        private Nullable<System.Byte> _area_vip;

        private Nullable<System.Int32> _day_num;
    }
}
