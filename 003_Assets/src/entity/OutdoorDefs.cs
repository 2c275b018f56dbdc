/*
 * Keeps an instance Hashtable for outdoor scene ids and names two outdoor task type codes.
 */
using System.Collections;

namespace entity
{
    public class OutdoorDefs
    {
        public Hashtable scene_id_outdoors = new Hashtable();  //室外场景id与索引Hash
        public const int OUTDOOR_TASK_TYPE_LINWEI = 1; //任务类型：领位
        public const int OUTDOOR_TASK_TYPE_JEIBIAO = 2; //任务类型：截镖

    }
}
