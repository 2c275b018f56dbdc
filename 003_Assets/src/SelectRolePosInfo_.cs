/*
 * Finds the select-role scene objects by path under LoadRoleMain. InitPos fills camera_arr with
 * ten cameras and role_arr with three character slots, each slot holding a man and a women model.
 * Both arrays stay null until InitPos runs.
 */
using UnityEngine;
class SelectRolePosInfo
{
    /// <summary>
    /// 所有摄像机
    /// </summary>
    public GameObject[] camera_arr;

    /// <summary>
    /// 所有模型
    /// </summary>
    public GameObject[,] role_arr;

    /// <summary>
    /// 初始化资源
    /// </summary>
    public void InitPos()
    {
        // Camera1 sits at index 0, so camera n is at camera_arr[n - 1], with indices 0 to 9.
        camera_arr = new GameObject[] {    
                    PluginMM.scene.FindGo("LoadRoleMain/Camera1", true),    
                    PluginMM.scene.FindGo("LoadRoleMain/Camera2", true),    
                    PluginMM.scene.FindGo("LoadRoleMain/Camera3", true),    
                    PluginMM.scene.FindGo("LoadRoleMain/Camera4", true),    
                    PluginMM.scene.FindGo("LoadRoleMain/Camera5", true),    
                    PluginMM.scene.FindGo("LoadRoleMain/Camera6", true),    
                    PluginMM.scene.FindGo("LoadRoleMain/Camera7", true),    
                    PluginMM.scene.FindGo("LoadRoleMain/Camera8", true),
                    PluginMM.scene.FindGo("LoadRoleMain/Camera9",true),
                    PluginMM.scene.FindGo("LoadRoleMain/Camera10",true)
        };
        // The first index is the character slot, 0 to 2. The second index is 0 for the man model
        // and 1 for the women model, so role_arr[1, 1] is Character2_women.
        role_arr = new GameObject[,]                 {      
                    {    
                        PluginMM.scene.FindGo("LoadRoleMain/Character1/Character1_man", true),    
                        PluginMM.scene.FindGo("LoadRoleMain/Character1/Character1_women", true)     
                    },      
                    {    
                        PluginMM.scene.FindGo("LoadRoleMain/Character2/Character2_man", true),    
                        PluginMM.scene.FindGo("LoadRoleMain/Character2/Character2_women", true)     
                    },      
                    {    
                        PluginMM.scene.FindGo("LoadRoleMain/Character3/Character3_man", true),    
                        PluginMM.scene.FindGo("LoadRoleMain/Character3/Character3_women", true)     
                    }    
        };
    }
}
