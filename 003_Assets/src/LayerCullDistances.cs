public static class LayerCullDistances
{
    public static float[] Distances = 
    {
        30,       // Default = 0
        30,       // TransparentFX = 1
        30,       // IgnoreRaycast = 2
        30,       // Unknown = 3
        100,      // Water = 4
        30,       // UI = 5
        30,       // Unknown = 6,
        30,       // Unknown = 7
        30,       // Unknown = 8
        30,       // Unknown = 9
        30,       // Unknown = 10
        100,      // Unknown = 11
        100,      // Layers[12]
        60,       // Layers[13]
        30,       // Architecture2 = 14
        30,       // Layers[15]
        150,      // Other_Role_Model = 16 
        30,       // Other_Pet_Model = 17
        60,       // NPC_Model = 18
        1000,     // Items_Model = 19
        100,      // Chat_Head = 20
        30,       // Temp_Effect = 21
        30,       // Layers[22]
        20,       // Layers[23]
        30,       // Architecture = 24
        30,       // Layers[25]
        1000,     // Faceback = 26
        30,       // Sight = 27
        1000,     // Menu = 28
        30,       // Debugger = 29
        30,       // SceneInit = 30
        30        // Layers[31]
    };
}
