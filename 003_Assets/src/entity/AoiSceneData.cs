/*
 * Minimal scene description holding only a resource id, width and height.
 */
namespace entity
{
    public class AoiSceneData
    {
        public int res_id;
        public int width;
        public int height;
    }
}
