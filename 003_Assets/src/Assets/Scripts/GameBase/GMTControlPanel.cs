/*
 * Debug-panel helpers drawn with Unity's immediate-mode GUILayout. They cover four jobs: keeping
 * layer visibility in step between the camera and the UI, showing version strings with a formatted
 * time, copying a cached ini file into place to switch dll sets, and spawning test model instances
 * at the main role. DrawTestAnimat edits shared static fields (test_res_id, test_count,
 * model_quality) through ValueFieldButton and then calls TestShow, which empties test_obj_list and
 * refills it up to test_count. These methods run on every GUI pass, so state lives in those
 * statics, not in locals.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using Random = UnityEngine.Random;
using resource;

namespace gmt {
internal partial class GMTControlPanel {
   /// <summary>
   /// Draws a toggle seeded from the camera's current state. The new value is written to both the
   /// camera and the UI manager only on a pass where the user changed it, so the two stay in step
   /// and nothing is set on unchanged frames.
   /// </summary>
   private void ConfigLayerVisible(ObjLayer layer){
     bool flag = PluginMM.camera.GetLayerVisible(layer);
     bool flag2 = GUILayout.Toggle(flag, "图层"+layer);
     bool flag3 = (flag == flag2);
     if (flag3) {
       return;
     }
     PluginMM.camera.SetLayerVisible(layer, flag2);
     mygui2.UIManager.SetLayerVisible((int)layer, flag2);
   }

   /// <summary>
   /// If ver parses as a long, it is read as a stamp through TimeUtils and the formatted time plus
   /// a release label is appended. Text that does not parse, such as "abc", is returned unchanged.
   /// </summary>
   private string FormatVersion(string ver){
     string text = ver;
     long stamp = 0;
     bool flag = !long.TryParse (ver, out stamp);
     if (flag) {
       return text;
     }
     DateTime timeFromStamp = TimeUtils.GetTimeFromStamp (stamp);
     text = text + "      " + TimeUtils.ToDateTimeStr(timeFromStamp) + "          发布";
     string result = text;
     return result;
   }

   /// <summary>
   /// Builds three lines: the remote dll version, the local file version (or just "name.dll" when
   /// FileManager has no entry), and the debug flag.
   /// </summary>
   private string GetDllVer(RemoteIniFile vi, string dll_name, bool is_debug){
     string str = this.FormatVersion(vi.GetDllVer ());
     string text2 = dll_name + ".dll";
     resource.FileInfo fileInfo = FileManager.FindFileInfo (text2);
     bool flag = (fileInfo == null);
     string arg;
     if (flag) {
       arg = text2;
     } else {
       arg = this.FormatVersion(fileInfo.version_str.ToString());
     }
     return string.Format("{0}\n{1}\ndebug:{2}", str, arg, is_debug);
   }

   /// <summary>
   /// is_base picks both the source ini name and the destination. The base file goes under the
   /// local save path and the debug file under the asset cache path. The source bytes come from the
   /// cached copy located through FileManager. If either lookup fails, an error is logged and
   /// nothing is written.
   /// </summary>
   private static void UseDebugDll(bool is_base){
     string text;
     bool flag = is_base;
     if (flag) {
       text = "Assetsys.ini";
     } else {
       text = "Assetdebugsys.ini";
     }
     string path;
     if (is_base) {
       path = App.GetLocalSavePath (null) + "/" + "Assetsys.ini";
     } else {
       path = CacheManager.GetAssetPath () + "/" + "Assetdebugsys.ini";
     }
     resource.FileInfo fileInfo = FileManager.FindFileInfo (text);
     bool flag2 = fileInfo == null;
     if (flag2) {
       Log.LogError ("!!BaseUpdate resource files don't exist:{0}", new object[]{
         text
       });
       return;
     }
     // The file entry's relative path is resolved under the cache directory, not the destination
     // directory.
     string cachedUrl = CacheManager.GetAssetPath () + "/" + fileInfo.rel_pathname;
     bool flag3 = !File.Exists (cachedUrl);
     if (flag3) {
       Log.LogError ("!!BaseUpdate resource files don't exist:{0}", new object[]{
         cachedUrl
       });
       return;
     }
     byte[] buffer = File.ReadAllBytes (cachedUrl);
     // Overwrites any existing file at the destination. The tip then tells the user to log in
     // again for the switch to take effect.
     File.WriteAllBytes (path, buffer);
     BaseMM.notice.ShowTip ("切换完成！请重新登录", false, false);
   }

   private void LabelField(string label, object value){
     string format;
     bool flag = !(value is float);
     if (flag) {
       format = "{0} : {1}";
     } else {
       format = "{0} : {1}";
     }
     // The value is printed with its own ToString through string.Format.
     GUILayout.Label (string.Format (format, label, value), new GUILayoutOption[0]);
   }

   /// <summary>
   /// The field text is rebuilt from value on each pass. If conversion throws (for example "12a"
   /// for an int, or an empty field), the exception is swallowed, value keeps its old content, and
   /// the typed text reverts on the next draw.
   /// </summary>
   private void InputField<T>(string label, ref T value){
     GUILayout.Label (label, new GUILayoutOption[0]);
     string text = GUILayout.TextField (value.ToString (), new GUILayoutOption[0]);
     try {
       value = (T)Convert.ChangeType (text, typeof(T));
     } catch (Exception) {
     }
   }

   /// <summary>
   /// Returns true only on the pass where the button was clicked. No button is drawn when btn is
   /// null or empty, so the result stays false.
   /// </summary>
   private bool ValueFieldButton<T>(string label, ref T value, string btn){
     GUILayout.BeginHorizontal (new GUILayoutOption[0]);
     this.InputField<T> (label, ref value);
     bool result = false;
     bool flag = !string.IsNullOrEmpty (btn);
     if (flag) {
       result = GUILayout.Button (btn, new GUILayoutOption[0]);
     }
     GUILayout.EndHorizontal ();
     return result;
   }

   private void DrawTestAnimat(){
     // Each ID row edits its own stored field and copies it into test_res_id only when its preview
     // button is pressed. That lets two IDs be kept and switched between.
     bool flag = this.ValueFieldButton<int>("[ID] : ", ref GMTControlPanel.test_res_id1, " 预览");
     if (flag) {
       GMTControlPanel.test_res_id = GMTControlPanel.test_res_id1;
       this.TestShow ();
     }
     bool flag2 = this.ValueFieldButton<int>("[ID] : ", ref GMTControlPanel.test_res_id2, " 预览");
     if (flag2) {
       GMTControlPanel.test_res_id = GMTControlPanel.test_res_id2;
       this.TestShow ();
     }
     // Changing the count alone does nothing until the button is pressed, which rebuilds the
     // instances.
     bool flag3 = this.ValueFieldButton<int>("添加数量 : ", ref GMTControlPanel.test_count, " 预览");
     if (flag3) {
       this.TestShow ();
     }
     GUILayout.BeginHorizontal (new GUILayoutOption[0]);
     bool flag4 = GUILayout.Button ("High", new GUILayoutOption[0]);
     if (flag4) {
       GMTControlPanel.model_quality = ObjModelQuality.High;
       this.TestShow ();
     }
     bool flag5 = GUILayout.Button ("Low", new GUILayoutOption[0]);
     if (flag5) {
       GMTControlPanel.model_quality = ObjModelQuality.Low;
       this.TestShow ();
     }
     GUILayout.EndHorizontal ();
     bool flag6 = GMTControlPanel.test_obj_list.Count > 0;
     if (flag6) {
       // Only the first instance is inspected. A destroyed Unity object compares equal to null,
       // and in that case the whole list is dropped.
       ObjBehaviour objBehaviour = GMTControlPanel.test_obj_list [0];
       bool flag7 = objBehaviour != null;
       if (!flag7) {
         GMTControlPanel.test_obj_list.Clear ();
         return;
       }
       SkinnedMeshRenderer componentInChildren = objBehaviour.gameObject.GetComponentInChildren<SkinnedMeshRenderer> ();
       bool flag8 = componentInChildren != null;
       if (flag8) {
         bool flag9 = GUILayout.Button ("修改Shader", new GUILayoutOption[0]);
         if (flag9) {
           string text = "Mobile/Unlit";
           string text2 = "Toon/Basic";
           // Alternates the shader: anything that is not Mobile/Unlit becomes Mobile/Unlit, and
           // Mobile/Unlit becomes Toon/Basic. Because sharedMaterial is changed, every renderer
           // sharing that material is affected.
           bool flag10 = componentInChildren.sharedMaterial.shader.name != text;
           if (flag10) {
             componentInChildren.sharedMaterial.shader = Shader.Find (text);
           } else {
             componentInChildren.sharedMaterial.shader = Shader.Find (text2);
           }
         }
         GUILayout.Label (string.Format ("实例{0}个[bones{1}]顶点[{2}][{3}]", new object[]{
           GMTControlPanel.test_obj_list.Count,
           componentInChildren.bones.Length,
           componentInChildren.sharedMesh.vertexCount,
           componentInChildren.sharedMaterial.shader.name
         }), new GUILayoutOption[0]);
       }
     }
     bool flag11 = GMTControlPanel.test_res_id == 0;
     if (flag11) {
       return;
     }
     // The label shows the resource id after adjustment for the selected quality, which may differ
     // from the raw test_res_id.
     int resId = ObjUtils.GetModelQualityResId (GMTControlPanel.test_res_id, GMTControlPanel.model_quality);
     ArtConfig artConfig = DBUtils.GetArtConfig (resId);
     bool flag12 = artConfig != null;
     if (flag12) {
       GUILayout.Label (string.Format ("[{0}] {1}", resId, artConfig.res_name), new GUILayoutOption[0]);
     }
   }

   private void TestShow(){
     // Removes every previous instance from both the list and the object manager before spawning
     // new ones.
     while (GMTControlPanel.test_obj_list.Count > 0) {
       ObjBehaviour current = GMTControlPanel.test_obj_list [0];
       GMTControlPanel.test_obj_list.Remove (current);
       PluginMM.obj.RemoveObject (current.Data.aoi_id);
     }
     // Every new instance is placed at the main role's current position.
     Vector3 position = PluginMM.mainRole.GetMainRole ().gameObject.transform.position;
     ArtConfig artConfig = DBUtils.GetArtConfig (GMTControlPanel.test_res_id);
     bool flag = artConfig == null;
     if (flag) {
       return;
     }
     // Names starting with neither "horse_" nor "avatar_" spawn as NPC objects with aoi_type 6 and
     // a fixed base id. The others spawn as copies of the player's role appearance, with avatar_id
     // replaced and no horse.
     bool flag2 = !artConfig.res_name.StartsWith ("horse_") && !artConfig.res_name.StartsWith ("avatar_");
     if (flag2) {
       int base_id = 10049;
       // Adds instances until the list reaches test_count. A count of zero or less spawns nothing.
       while (GMTControlPanel.test_obj_list.Count < GMTControlPanel.test_count) {
         NpcAppearData npcAppearData = new NpcAppearData ();
         npcAppearData.SetBaseId (base_id);
         npcAppearData.aoi_type = 6;
         npcAppearData.res_id = GMTControlPanel.test_res_id;
         npcAppearData.model_quality = GMTControlPanel.model_quality;
         ObjData objData = new ObjData ();
         objData.aoi_type = 6;
         objData.pos = position;
         objData.base_id = base_id;
         objData.appear = npcAppearData;
         ObjBehaviour objBehaviour = PluginMM.obj.AddObject (objData, true);
         GMTControlPanel.test_obj_list.Add (objBehaviour);
       }
     } else {
       while (GMTControlPanel.test_obj_list.Count < GMTControlPanel.test_count) {
         RoleAppearData roleAppearData = new RoleAppearData ();
         roleAppearData.FromEntity (PluginMM.role.model.role);
         roleAppearData.avatar_id = GMTControlPanel.test_res_id;
         roleAppearData.horse_id = 0;
         roleAppearData.model_quality = GMTControlPanel.model_quality;
         ObjData objData = new ObjData ();
         objData.aoi_type = roleAppearData.aoi_type;
         objData.pos = position;
         objData.appear = roleAppearData;
         ObjBehaviour objBehaviour = PluginMM.obj.AddObject (objData, true);
         GMTControlPanel.test_obj_list.Add (objBehaviour);
       }
     }
   }

   /// <summary>
   /// Draws the time-scale, overdraw and effect-playing sections, in that order, one after another.
   /// </summary>
   private void DrawTestEffect(){
     this._DrawTimeScale ();
     this._DrawOverDraw ();
     this._DrawPlayEffect ();
   }

 }
}
