/*
 * Holds 24 text entries, each typed as object, so a reader must cast a value before using it as a
 * string or any other type.
 */
namespace entity
{
    public class LanguageContent
    {
        /// <summary>
        /// No field here has an initializer, so each one reads as null until something assigns it;
        /// code that reads an entry should handle null.
        /// </summary>
        public object CHARACTER_GET_LIST_ERROR_PID;
        public object CHARACTER_LOGIN_ERROR_HAD_LOGIN;
        public object COMMON_FIGHT_CAPACITY;
        public object COMMON_HORSE;
        public object COMMON_KILL_FORCE;
        public object COMMON_LEVEL;
        public object COMMON_PET;
        public object COMMON_PROF_XZ;
        public object COMMON_PROF_ZHS;
        public object COMMON_PROF_ZS;
        public object GANG_DEFAULT_NOTICE;
        public object GANG_JOB_DEPUTY_MASTER;
        public object GANG_JOB_FOLLOWER;
        public object GANG_JOB_MASTER;
        public object GANG_JOB_MASTER_LOVER;
        public object GANG_JOB_MEMBER;
        public object GANG_STORAGE_SALE;
        public object HONGBAO_BEST;
        public object PET_COLOR_BLUE;
        public object PET_COLOR_GREEN;
        public object WANFA_NAME_JIEBIAO;
        public object WANFA_NAME_LINWEI;
        public object WANFA_NAME_STAR_SUBLINE;
        public object WANFA_NAME_TIANMO;
    }
}
