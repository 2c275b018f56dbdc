/*
 * Holds only the reference time for refreshing training-ground buffers.
 */
namespace entity {
public class SceneBuffer
{

	// int 时间基准线(用于刷新训练场Buffer计算)*用于刷新10分钟更新1次，5天前的buffer都删掉，右键更新也不显示
	public int ref_last_time;
	
}
	
}
