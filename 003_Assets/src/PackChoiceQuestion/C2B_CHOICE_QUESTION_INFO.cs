/*
 * Declares a message with no fields, so its metadata records only the type, message name and
 * package name, and an instance carries no data beyond its type.
 */
namespace PackChoiceQuestion {
    public class C2B_CHOICE_QUESTION_INFO : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public C2B_CHOICE_QUESTION_INFO() {
            this.InitDefaultValues();
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (C2B_CHOICE_QUESTION_INFO.gs_PBMsgInfo == null) {
                C2B_CHOICE_QUESTION_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2B_CHOICE_QUESTION_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(PackChoiceQuestion.C2B_CHOICE_QUESTION_INFO);
                C2B_CHOICE_QUESTION_INFO.gs_PBMsgInfo.strMsgName = "C2B_CHOICE_QUESTION_INFO";
                C2B_CHOICE_QUESTION_INFO.gs_PBMsgInfo.strPkgName = "PackChoiceQuestion";
                // No fields are added here, yet AddFldInfoFinished is still called to close the
                // empty descriptor.
                C2B_CHOICE_QUESTION_INFO.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2B_CHOICE_QUESTION_INFO.gs_PBMsgInfo;
        }
    }
}
