/*
 * Caches the latest server replies for the fuzhan feature and tells listeners when each one
 * arrives. OnAppInit registers one handler per incoming message type with OpcodeMap. The Send
 * methods build a request and pass it to PluginApp.network. Each reply handler stores its message
 * in the matching public field, replacing the previous one, and then raises its event, so
 * listeners should read that field inside their event handler. The small-map handler instead shows
 * countdown markers on the main UI. It remembers their ids so each marker is shown only once until
 * Clear runs, which OnRestart calls.
 */
using System;
using System.Collections.Generic;
using PackFuzhan;
using UnityEngine;

	internal class FuzhanModel : Model
	{
		public FuzhanControl control;

		public B2C_FUZHAN_GET_TIME_INFO _time_info;

		public B2C_FUZHAN_VS_INFO _fuzhan_info;

		public B2C_FUZHAN_VS_INFO_DETAIL _fuzhan_detail;

		public B2C_FUZHAN_TOPLIST _toplist;

		public B2C_FUZHAN_GET_HISTORY _history_info;

		public M2C_FUZHAN_BATTLE_INFO _battle_info;

		public M2C_FUZHAN_CH_INFO _role_info;

		public M2C_FUZHAN_BATTLE_FINISH _finish_info;

		/// <summary>
		/// Ids of small-map entries whose countdown has already been shown.
		/// RecvM2C_FUZHAN_SMALL_MAP checks this list so a repeated id does not start a second
		/// countdown, and only Clear empties it.
		/// </summary>
		private List<int> _exist_count_down_key = new List<int>();

		public event Action OnReceiveFuzhanTime;

		public event Action OnReceiveVsInfo;

		public event Action OnReceiveVsDetailInfo;

		public event Action OnReceiveTopList;

		public event Action OnReceiveBattleInfo;

		public event Action OnReceiveRoleInfo;

		public event Action OnReceiveFinishInfo;

		public event Action OnReceiveHistoryInfo;

		/// <summary>
		/// Maps each incoming message type to its handler. The handler receives the message as
		/// object and casts it back to that type.
		/// </summary>
		public override void OnAppInit()
		{
			OpcodeMap.AddCallback(typeof(B2C_FUZHAN_GET_TIME_INFO), RecvB2C_FUZHAN_GET_TIME_INFO);
			OpcodeMap.AddCallback(typeof(B2C_FUZHAN_VS_INFO), RecvB2C_FUZHAN_VS_INFO);
			OpcodeMap.AddCallback(typeof(B2C_FUZHAN_VS_INFO_DETAIL), RecvB2C_FUZHAN_VS_INFO_DETAIL);
			OpcodeMap.AddCallback(typeof(B2C_FUZHAN_TOPLIST), RecvB2C_FUZHAN_TOPLIST);
			OpcodeMap.AddCallback(typeof(B2C_FUZHAN_GET_HISTORY), RecvB2C_FUZHAN_GET_HISTORY);
			OpcodeMap.AddCallback(typeof(M2C_FUZHAN_BATTLE_INFO), RecvM2C_FUZHAN_BATTLE_INFO);
			OpcodeMap.AddCallback(typeof(M2C_FUZHAN_CH_INFO), RecvM2C_FUZHAN_CH_INFO);
			OpcodeMap.AddCallback(typeof(M2C_FUZHAN_BATTLE_FINISH), RecvM2C_FUZHAN_BATTLE_FINISH);
			OpcodeMap.AddCallback(typeof(M2C_FUZHAN_SMALL_MAP), RecvM2C_FUZHAN_SMALL_MAP);
		}

		public override void OnRestart()
		{
			Clear();
		}

		/// <summary>
		/// Resets only the finish result and the shown-countdown ids, while the other cached
		/// replies stay until the next reply overwrites them. After this, an id that was already
		/// shown gets its countdown shown again if a later message sends it.
		/// </summary>
		public void Clear()
		{
			_finish_info = null;
			_exist_count_down_key.Clear();
		}

		public void SendC2B_FUZHAN_GET_TIME_INFO()
		{
			C2B_FUZHAN_GET_TIME_INFO c2B_FUZHAN_GET_TIME_INFO = new C2B_FUZHAN_GET_TIME_INFO();
			PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FUZHAN_GET_TIME_INFO, c2B_FUZHAN_GET_TIME_INFO);
		}

		private void RecvB2C_FUZHAN_GET_TIME_INFO(object obj)
		{
			B2C_FUZHAN_GET_TIME_INFO b2C_FUZHAN_GET_TIME_INFO = (B2C_FUZHAN_GET_TIME_INFO)obj;
			_time_info = b2C_FUZHAN_GET_TIME_INFO;
			// The null check means that when nobody is subscribed, the reply is only cached and
			// nothing else happens; the other handlers follow the same pattern.
			if (this.OnReceiveFuzhanTime != null)
			{
				this.OnReceiveFuzhanTime();
			}
		}

		public void SendC2B_FUZHAN_VS_INFO()
		{
			C2B_FUZHAN_VS_INFO c2B_FUZHAN_VS_INFO = new C2B_FUZHAN_VS_INFO();
			PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FUZHAN_VS_INFO, c2B_FUZHAN_VS_INFO);
		}

		private void RecvB2C_FUZHAN_VS_INFO(object obj)
		{
			B2C_FUZHAN_VS_INFO b2C_FUZHAN_VS_INFO = (B2C_FUZHAN_VS_INFO)obj;
			_fuzhan_info = b2C_FUZHAN_VS_INFO;
			if (this.OnReceiveVsInfo != null)
			{
				this.OnReceiveVsInfo();
			}
		}

		/// <summary>
		/// Both arguments are copied into the request unchanged, and the answer arrives in
		/// RecvB2C_FUZHAN_VS_INFO_DETAIL, which stores it in _fuzhan_detail.
		/// </summary>
		public void SendC2B_FUZHAN_VS_INFO_DETAIL(int fuzhan_id, int fuzhan_lv)
		{
			C2B_FUZHAN_VS_INFO_DETAIL c2B_FUZHAN_VS_INFO_DETAIL = new C2B_FUZHAN_VS_INFO_DETAIL();
			c2B_FUZHAN_VS_INFO_DETAIL.fuzhan_id = fuzhan_id;
			c2B_FUZHAN_VS_INFO_DETAIL.fuzhan_lv = fuzhan_lv;
			PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FUZHAN_VS_INFO_DETAIL, c2B_FUZHAN_VS_INFO_DETAIL);
		}

		private void RecvB2C_FUZHAN_VS_INFO_DETAIL(object obj)
		{
			B2C_FUZHAN_VS_INFO_DETAIL b2C_FUZHAN_VS_INFO_DETAIL = (B2C_FUZHAN_VS_INFO_DETAIL)obj;
			_fuzhan_detail = b2C_FUZHAN_VS_INFO_DETAIL;
			if (this.OnReceiveVsDetailInfo != null)
			{
				this.OnReceiveVsDetailInfo();
			}
		}

		private void RecvB2C_FUZHAN_GET_HISTORY(object obj)
		{
			_history_info = (B2C_FUZHAN_GET_HISTORY)obj;
			if (this.OnReceiveHistoryInfo != null)
			{
				this.OnReceiveHistoryInfo();
			}
		}

		/// <summary>
		/// When no index is given, the request carries index 1. The reply is stored in
		/// _history_info.
		/// </summary>
		public void SendC2B_FUZHAN_GET_HISTORY(int index = 1)
		{
			C2B_FUZHAN_GET_HISTORY c2B_FUZHAN_GET_HISTORY = new C2B_FUZHAN_GET_HISTORY();
			c2B_FUZHAN_GET_HISTORY.index = index;
			PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FUZHAN_GET_HISTORY, c2B_FUZHAN_GET_HISTORY);
		}

		public void SendC2B_FUZHAN_TOPLIST()
		{
			C2B_FUZHAN_TOPLIST c2B_FUZHAN_TOPLIST = new C2B_FUZHAN_TOPLIST();
			PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FUZHAN_TOPLIST, c2B_FUZHAN_TOPLIST);
		}

		private void RecvB2C_FUZHAN_TOPLIST(object obj)
		{
			B2C_FUZHAN_TOPLIST toplist = (B2C_FUZHAN_TOPLIST)obj;
			_toplist = toplist;
			if (this.OnReceiveTopList != null)
			{
				this.OnReceiveTopList();
			}
		}

		private void RecvM2C_FUZHAN_BATTLE_INFO(object obj)
		{
			M2C_FUZHAN_BATTLE_INFO battle_info = (M2C_FUZHAN_BATTLE_INFO)obj;
			_battle_info = battle_info;
			if (this.OnReceiveBattleInfo != null)
			{
				this.OnReceiveBattleInfo();
			}
		}

		private void RecvM2C_FUZHAN_CH_INFO(object obj)
		{
			M2C_FUZHAN_CH_INFO role_info = (M2C_FUZHAN_CH_INFO)obj;
			_role_info = role_info;
			if (this.OnReceiveRoleInfo != null)
			{
				this.OnReceiveRoleInfo();
			}
		}

		private void RecvM2C_FUZHAN_BATTLE_FINISH(object obj)
		{
			M2C_FUZHAN_BATTLE_FINISH finish_info = (M2C_FUZHAN_BATTLE_FINISH)obj;
			_finish_info = finish_info;
			if (this.OnReceiveFinishInfo != null)
			{
				this.OnReceiveFinishInfo();
			}
		}

		private void RecvM2C_FUZHAN_SMALL_MAP(object obj)
		{
			M2C_FUZHAN_SMALL_MAP m2C_FUZHAN_SMALL_MAP = (M2C_FUZHAN_SMALL_MAP)obj;
			// Server time is read once, so every entry in one message is compared against the same
			// second.
			int serverTimeSec = TimeUtils.GetServerTimeSec();
			for (int i = 0; i < m2C_FUZHAN_SMALL_MAP.small_maps.Count; i++)
			{
				small_map small_map = m2C_FUZHAN_SMALL_MAP.small_maps[i];
				// An entry qualifies once the server time reaches its start_time. For example,
				// with start_time 100, a server time of 100 passes but 99 does not. Entries that
				// have not started yet are skipped without being recorded, so a later message can
				// still show them. end_time is not compared here and is only passed on to
				// ShowCountDown.
				bool num = serverTimeSec >= small_map.start_time;
				int end_time = small_map.end_time;
				if (num)
				{
					Vector3 world_pos = VectorUtils.VECTOR3(new Vector2(small_map.x, small_map.y));
					// The id is recorded before the countdown is shown, so later messages
					// repeating this id are ignored.
					if (!_exist_count_down_key.Contains(small_map.id))
					{
						_exist_count_down_key.Add(small_map.id);
						PluginMM.mainui.small_map.ShowCountDown(small_map.id.ToString(), end_time, world_pos, true);
					}
				}
			}
		}
	}
