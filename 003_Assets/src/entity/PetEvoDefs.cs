/*
 * Holds two untyped object slots that this class never sets, so both start null.
 */
namespace entity
{
    public class PetEvoDefs
    {
        public object quality_2_config;
        public object start_2_spec_num;
    }
}
