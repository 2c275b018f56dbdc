/*
 * Record of one battle effect: a type string, two values and an expiry time.
 */
using System;

namespace entity 
{
	// DB_index:3
	// 战斗效果/BufferDefs.cs => Buffer
	public class Buffer 
	{
		public int id;
		public string effect_type;
		public int effect_value;
		public int effect_value2;
		
		public int expire_time;
	}
}
