/*
 * MonoBehaviour holding client settings and debug switches as public fields, persisted as one
 * object under the key "config2" through MyPlayerPrefs. LoadConfig reads the stored object into
 * this component and then resets a fixed group of fields, so saved values for that group have no
 * effect after loading. SaveConfig writes the current component back under the same key.
 */
using UnityEngine;
using Hashtable = System.Collections.Hashtable;


public class BaseConfig : MonoBehaviour {
	public bool use_fog = true;
	public bool use_crossfade = true;
	public bool main_role_fight_back = false;
	public bool draw_scenario = true;
	public bool list_fly_anim = true;
	public bool pause_logic = false;
	public bool pause_object = false;
	public bool auto_hide_ui = false;
	public bool has_open_gmt = false;
	public bool show_fight_partical = true;
	public bool show_fight_effect = true;
	public bool can_fight = true;
	public bool fight_jitui = true;
	public bool stop_monster_ai = false;
	public string normal_game_path = ""; // 场景特效预设的目录前缀
	public bool fight_fix_harm = false;
	public bool show_fight_text = true;
	public bool trace_guide = false;
	public bool trace_autoplay = false;
	public bool trace_protobuf = false;
	public bool trace_layout = false;
	public bool trace_small_map = false;
	public bool send_reprot_in_editor = false;
	public bool voice_autoplay_world = false;
	public bool voice_autoplay_gang = true;
	public bool voice_autoplay_team = false;
	public bool voice_autoplay_near = false;
	public bool voice_autoplay_pkall = false;
	public bool not_chat_world_show_gang = false;
	public bool not_chat_world_show_team = false;
	public bool not_chat_world_show_scene = false;
	public bool not_chat_world_show_world = false;
	public bool not_chat_world_show_pigeon = false;
	public bool not_chat_kill_show_system = false;
	public bool not_chat_gang_show_system = false;
	public bool area_world_test = false;
	public bool show_fps = false;
	public bool show_mouse_pos = false;
	public bool show_other_appear = true;
	public bool show_other_attack = true;
	public bool show_alliance = true;
	public bool music_enable = true;
	public bool sound_enable = true;
	public bool show_shadow = true;
	public bool show_ex_effect = true;
	public bool show_scene_things = true;
	public bool show_move_bar = true;
	public int max_3d_model = 30;
	public int move_bar_type = 0;
	public GameObject test_go;

	public void LoadConfig()
	{
		Log.LogGameState("BaseConfig.LoadConfig");
		// The key "config2" must stay identical to the one SaveConfig uses, or saved settings are
		// not found.
		MyPlayerPrefs.LoadObject("config2", this);
		// These assignments override whatever was just loaded, so these switches start every
		// session at these values. list_fly_anim is forced to false here, although its field
		// initialiser is true.
		list_fly_anim = false;
        pause_logic = false;
        pause_object = false;
        show_fight_partical = true;
        show_fight_effect = true;
		auto_hide_ui = false;
		can_fight = true;
        stop_monster_ai = false;
        fight_fix_harm = false;
        show_fight_text = true;
		fight_jitui = true;
	}

	public void SaveConfig()
	{
		Log.LogGameState("BaseConfig.SaveConfig");
		MyPlayerPrefs.SaveObject("config2", this, null);
	}
}
