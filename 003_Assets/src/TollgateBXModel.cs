/*
 * Keeps the state of the current tollgate BX instance, fed by two server messages registered in
 * OnAppInit. A discover message replaces the instance, clears is_attacked, sets the expiry and
 * raises TollgateBXDiscoverEvent with the online-response flag. SendAttack sends the stored
 * instance's chapter and id. The attack reply stores the result, copies the new hp into the
 * instance and raises TollgateBXAttackedEvent. OnRestart resets all four fields.
 */
using System;
using PackTollgateBX;

public class TollgateBXModel:Model
{
	public TollgateBXControl control;

	public TollgateBXIns tollgate_bx_ins;
	public B2C_TOLLGATE_BX_ATTACK attack_finish_info;
	public bool is_attacked;
	public int bx_expire_time;

	public event Action TollgateBXAttackedEvent;

	public event Action<bool> TollgateBXDiscoverEvent;

	public override void OnAppInit ()
	{
		OpcodeMap.AddCallback (OpCodes_S2C.B2C_TOLLGATE_BX_DISCOVER, RecvTollgateBXDiscover, typeof (B2C_TOLLGATE_BX_DISCOVER));
		OpcodeMap.AddCallback (OpCodes_S2C.B2C_TOLLGATE_BX_ATTACK, RecvTollgateBXAttack, typeof (B2C_TOLLGATE_BX_ATTACK));
	}

	public override void OnRestart ()
	{
		tollgate_bx_ins = null;
		attack_finish_info = null;
		is_attacked = false;
		bx_expire_time = 0;
	}

	/// <summary>
	/// Needs tollgate_bx_ins from an earlier discover message; it is null after OnRestart.
	/// </summary>
	public void SendAttack ()
	{
		var _C2B_TOLLGATE_BX_ATTACK = new C2B_TOLLGATE_BX_ATTACK ();
		_C2B_TOLLGATE_BX_ATTACK.chapter_id = tollgate_bx_ins.chapter_id;
		_C2B_TOLLGATE_BX_ATTACK.bx_ins_id = tollgate_bx_ins.id;
		PluginApp.network.SendProbuf (OpCodes_C2S.C2B_TOLLGATE_BX_ATTACK, _C2B_TOLLGATE_BX_ATTACK);
	}

	private void RecvTollgateBXAttack (object obj)
	{
		var _B2C_TOLLGATE_BX_ATTACK = obj as B2C_TOLLGATE_BX_ATTACK;
		attack_finish_info = _B2C_TOLLGATE_BX_ATTACK;
		tollgate_bx_ins.hp = attack_finish_info.bx_ins_hp;
		is_attacked = true;
		if (TollgateBXAttackedEvent == null) {
			return;
		}
		TollgateBXAttackedEvent ();
	}

	private void RecvTollgateBXDiscover (object obj)
	{
		var _B2C_TOLLGATE_BX_DISCOVER = obj as B2C_TOLLGATE_BX_DISCOVER;
		tollgate_bx_ins = _B2C_TOLLGATE_BX_DISCOVER.tollgate_bx_ins;
		is_attacked = false;
		// Without an expiry from the server, the expiry becomes server time plus 300, e.g. 1000
		// gives 1300.
		bx_expire_time = _B2C_TOLLGATE_BX_DISCOVER.bx_expire_time ?? TimeUtils.GetServerTimeSec () + 300;
		if (TollgateBXDiscoverEvent == null) {
			return;
		}
		TollgateBXDiscoverEvent (_B2C_TOLLGATE_BX_DISCOVER.is_online_rsp ?? false);
	}
}
