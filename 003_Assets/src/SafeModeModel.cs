/*
 * Keeps the client's safe-mode state and red-name timing, updated by four server messages whose
 * handlers are registered in OnAppInit. A full info reply replaces the stored info, while an
 * update message patches only the fields it carries. Both then recompute the red-name restore time
 * and raise SafeModeUpdateEvent. Setting safe mode goes first to the PK server, whose reply is
 * forwarded with its token to the game server, whose reply shows a tip. OnRestart must run, or a
 * full info reply must arrive, before any update message, since the update writes into the stored
 * info object.
 */
using System;
class SafeModeModel : Model
{
	public SafeModeControl control;
	private entity.SafeModeInfo _safe_mode_info;
	/// <summary>
	/// Seconds-based server time supplied by the server; zero or less means none is set.
	/// </summary>
	public int redname_restore_ltime;
	/// <summary>
	/// Derived time in seconds at which the red-name count is projected to reach zero, set only by
	/// UpdateRednameRestore0Time.
	/// </summary>
	public int redname_restore_0_time;
	/// <summary>
	/// Raised after each full or partial info message, once the restore time has been recomputed.
	/// </summary>
	public event Action SafeModeUpdateEvent;
	public entity.SafeModeInfo SafeModeInfoData
	{
		get
		{
			return this._safe_mode_info;
		}
	}
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SAFE_MODE_INFO_GET, new OpcodeMap.NetPackProbufCallback(this.RecvSafeModeInfoGet), typeof(PackSafeMode.M2C_SAFE_MODE_INFO_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SAFE_MODE_SET, new OpcodeMap.NetPackProbufCallback(this.RecvSafeModeSetGameServ), typeof(PackSafeMode.M2C_SAFE_MODE_SET));
		OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_SAFE_MODE_SET, new OpcodeMap.NetPackProbufCallback(this.RecvSafeModeSetPKServ), typeof(PackSafeMode.PKM2C_SAFE_MODE_SET));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SAFE_MODE_INFO_UPDATE, new OpcodeMap.NetPackProbufCallback(this.RecvSafeModeInfoUpdate), typeof(PackSafeMode.M2C_SAFE_MODE_INFO_UPDATE));
	}
	public override void OnRestart()
	{
		this._safe_mode_info = new entity.SafeModeInfo();
		this.redname_restore_0_time = 0;
		this.redname_restore_ltime = 0;
	}
	public void SendGetSafeModeInfo()
	{
		PackSafeMode.C2M_SAFE_MODE_INFO_GET p = new PackSafeMode.C2M_SAFE_MODE_INFO_GET();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SAFE_MODE_INFO_GET, p);
	}
	private void RecvSafeModeInfoGet(object obj)
	{
		PackSafeMode.M2C_SAFE_MODE_INFO_GET m2C_SAFE_MODE_INFO_GET = obj as PackSafeMode.M2C_SAFE_MODE_INFO_GET;
		this._safe_mode_info = new entity.SafeModeInfo();
		ConvertUtils.CopyProbufFields<PackSafeMode.SafeModeInfo, entity.SafeModeInfo>(m2C_SAFE_MODE_INFO_GET.safe_mode_info, this._safe_mode_info);
		this.redname_restore_ltime = m2C_SAFE_MODE_INFO_GET.redname_restore_ltime;
		this.UpdateRednameRestore0Time();
		if (this.SafeModeUpdateEvent != null)
		{
			this.SafeModeUpdateEvent();
		}
	}
	private void RecvSafeModeInfoUpdate(object obj)
	{
		PackSafeMode.M2C_SAFE_MODE_INFO_UPDATE m2C_SAFE_MODE_INFO_UPDATE = obj as PackSafeMode.M2C_SAFE_MODE_INFO_UPDATE;
		PackSafeMode.SafeModeInfo safe_mode_info = m2C_SAFE_MODE_INFO_UPDATE.safe_mode_info;
		// Each nullable field is copied only when present, so absent fields keep their previous
		// values.
		int? redname = safe_mode_info.redname;
		if (redname != null)
		{
			this._safe_mode_info.redname = (int)redname.Value;
		}
		byte? safe_mode = safe_mode_info.safe_mode;
		if (safe_mode != null)
		{
			this._safe_mode_info.safe_mode = (int)safe_mode.Value;
		}
		int? safe_mode_cool = safe_mode_info.safe_mode_cool;
		if (safe_mode_cool != null)
		{
			this._safe_mode_info.safe_mode_cool = (int)safe_mode_cool.Value;
		}
		byte? is_rn_dead = safe_mode_info.is_rn_dead;
		if (is_rn_dead != null)
		{
			this._safe_mode_info.is_rn_dead = is_rn_dead.Value;
		}
		int? redname2 = m2C_SAFE_MODE_INFO_UPDATE.redname_restore_ltime;
		if (redname2 != null)
		{
			this.redname_restore_ltime = redname2.Value;
		}
		this.UpdateRednameRestore0Time();
		if (this.SafeModeUpdateEvent != null)
		{
			this.SafeModeUpdateEvent();
		}
	}
	/// <summary>
	/// Each red-name point counts as 120 seconds. With redname 3 the span is 360; if now is 1000
	/// and ltime is 950, the result is 950+360=1310. If ltime is 800, which is 200 seconds old, or
	/// is zero or less, the result is 1000+360=1360.
	/// </summary>
	private void UpdateRednameRestore0Time()
	{
		int num = this._safe_mode_info.redname * 2 * 60;
		// Milliseconds are divided by 1000 so the comparison below works in seconds.
		int serverTimeMs = (int)(TimeUtils.GetServerTimeMs() / 1000L);
		bool flag = this.redname_restore_ltime <= 0 || serverTimeMs - this.redname_restore_ltime >= 120;
		if (flag)
		{
			this.redname_restore_0_time = serverTimeMs + num;
		}
		else
		{
			this.redname_restore_0_time = this.redname_restore_ltime + num;
		}
	}
	public void SendSetSafeMode2PKServ(int safe_mode)
	{
		PackSafeMode.C2PKM_SAFE_MODE_SET c2PKM_SAFE_MODE_SET = new PackSafeMode.C2PKM_SAFE_MODE_SET();
		// The int is narrowed to a byte, so only values from 0 to 255 are carried as-is.
		c2PKM_SAFE_MODE_SET.safe_mode = (byte)safe_mode;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKM_SAFE_MODE_SET, c2PKM_SAFE_MODE_SET);
	}
	public void SendSetSafeMode2GameServ(int safe_mode, string token)
	{
		PackSafeMode.C2M_SAFE_MODE_SET c2M_SAFE_MODE_SET = new PackSafeMode.C2M_SAFE_MODE_SET();
		c2M_SAFE_MODE_SET.safe_mode = (byte)safe_mode;
		c2M_SAFE_MODE_SET.token = token;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SAFE_MODE_SET, c2M_SAFE_MODE_SET);
	}
	private void RecvSafeModeSetGameServ(object obj)
	{
		PackSafeMode.M2C_SAFE_MODE_SET m2C_SAFE_MODE_SET = obj as PackSafeMode.M2C_SAFE_MODE_SET;
		// A value of 2 means the change was refused, 1 means safe mode was entered, and any other
		// value means it was left.
		bool flag = m2C_SAFE_MODE_SET.safe_mode == 2;
		string text;
		if (flag)
		{
			text = Lang.GetString("ST_MSG_SAFE_MODE_CANNOT_SETTING");
		}
		else
		{
			bool flag2 = m2C_SAFE_MODE_SET.safe_mode == 1;
			if (flag2)
			{
				text = Lang.GetString("ST_MSG_ENTER_SAFE_MODE");
			}
			else
			{
				text = Lang.GetString("ST_MSG_LEAVE_SAFE_MODE");
			}
		}
		BaseMM.notice.ShowTip(text, false, false);
	}
	private void RecvSafeModeSetPKServ(object obj)
	{
		PackSafeMode.PKM2C_SAFE_MODE_SET pKM2C_SAFE_MODE_SET = obj as PackSafeMode.PKM2C_SAFE_MODE_SET;
		// The PK server's reply is not shown to the player; its mode and token are sent on to the
		// game server.
		this.SendSetSafeMode2GameServ(pKM2C_SAFE_MODE_SET.safe_mode, pKM2C_SAFE_MODE_SET.token);
	}
	public void SendClearRedname(int use_num)
	{
		PackSafeMode.C2M_SAFE_MODE_REDNAME_CLEAR c2M_SAFE_MODE_REDNAME_CLEAR = new PackSafeMode.C2M_SAFE_MODE_REDNAME_CLEAR();
		c2M_SAFE_MODE_REDNAME_CLEAR.use_num = (byte)use_num;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SAFE_MODE_REDNAME_CLEAR, c2M_SAFE_MODE_REDNAME_CLEAR);
	}
}
