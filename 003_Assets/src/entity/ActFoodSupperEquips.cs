/*
 * One reward equipment entry: its id, its count and whether it was already claimed.
 */
namespace entity
{
    public class ActFoodSupperEquips
	{		
        public int equip_id; //装备ID        
        public int equip_num; //装备数量        
        public bool has_get; //是否已经领过    
	}
}
