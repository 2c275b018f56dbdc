/*
 * Holds a system object plus a dirty flag, initially false.
 */
namespace entity
{
    public class SystemSetup
    {
        public object system;//具体的系统对象
        public bool is_dirty;//默认找不到就表示为干净的
    }
}
