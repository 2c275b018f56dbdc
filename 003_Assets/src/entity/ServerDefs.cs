/*
 * Ten untyped public fields, each null until assigned; any reader must cast the object it finds.
 */
namespace entity
{
    using System.Runtime.CompilerServices;

    public class ServerDefs
    {
        public object cn_android;
        public object cn_ios;
        public object cn_yyb;
        public object ouzhou;
        public object beimei;
        public object beimei_new;
        public object nanmei;
        public object dongnanya;
        public object riben;
        public object hanguo;
    }
}
