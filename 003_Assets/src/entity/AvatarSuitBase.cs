using System.Collections;

namespace entity
{
public class AvatarSuitBase
    {            
        /// <summary>        
        /// ID（根据第几套数组顺序的（比如，0为第一套，1为第二套，依次类推））        
        /// </summary>        
        public int    id;            
        /// <summary>        
        /// 标题（第一套，第二套，依次类推）        
        /// </summary>        
        public string title;           
        /// <summary>        
        /// 标题图片图片文件        
        /// </summary>        
        public int    title_id;           
        /// <summary>        
        /// 效果描述        
        /// </summary>        
        public Hashtable    effects;           
        /// <summary>        
        /// 缤纷坐骑附加的外观        
        /// </summary>        
        public int    horse;           
        /// <summary>        
        /// 幻武外观图片文件列表        
        /// </summary>        
        public ArrayList   huanwu;           
        /// <summary>        
        /// 宠物形象资源ID（帮会祭祀专用）        
        /// </summary>        
        public int    avatar;           
        /// <summary>        
        /// 翅膀资源ID（激活状态参考endurance）        
        /// </summary>        
        public int    wing;           
        /// <summary>
        /// 套装类型（外观面板按类型查找）
        /// </summary>
        public int    type;
        /// <summary>
        /// 各职业武器ID（按职业顺序）
        /// </summary>
        public int[]  wid;
    }    
}
