/*
 * Keeps the latest server reply to a get request and answers lookups from it. AskInfo sends the
 * request, and the handler registered in OnAppInit stores the reply and raises EventInfoUpdate, so
 * listeners should read through the lookup methods after that event. Before the first reply, every
 * lookup returns its default of false, null or 0.
 */
using System;
using UnityEngine;
using entity;

public class QiYueModel : Model
{
	public QiYueControl control;

	public event Action EventInfoUpdate;

	public PackPetRefresh.M2C_CH_PET_JITAN_GET_QIYUE CurrentInfo
    {
		get { return _current_info; }
    }

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(typeof(PackPetRefresh.M2C_CH_PET_JITAN_GET_QIYUE), ON_M2C_CH_PET_JITAN_GET_QIYUE);
		OpcodeMap.AddCallback(typeof(PackPetRefresh.M2C_CH_PET_JITAN_SIGN_QIYUE), ON_M2C_CH_PET_JITAN_SIGN_QIYUE);
	}

	/// <summary>
	/// True only if sort_id has a stored value of at least appitude; a stored 5 gives true for 4
	/// and false for 6.
	/// </summary>
	public bool IsPetConditionOK(int sort_id, int appitude)
    {
		if (_current_info == null || _current_info.pets == null || !_current_info.pets.ContainsKey(sort_id))
			return false;

		int pet_appitude;
		pet_appitude = ConvertUtils.ToInt(_current_info.pets[sort_id].ToString());
		bool result = false;
		if (pet_appitude >= appitude)
		{
			result = true;
		}
		return result;

	}

	/// <summary>
	/// sort_id picks an entry in sort_2_fin, whose ap_2_ap maps appitude to the value used to fetch
	/// the pet; a missing key at either step gives null.
	/// </summary>
	public PetBase GetActivePet(int sort_id, int appitude)
    {
		if (_current_info == null || _current_info.sort_2_fin == null || !_current_info.sort_2_fin.ContainsKey(sort_id))
			return null;

		PackPetRefresh.qiyue_dc_info info = (PackPetRefresh.qiyue_dc_info)_current_info.sort_2_fin[sort_id];
		if (info.ap_2_ap == null || !info.ap_2_ap.ContainsKey(appitude))
			return null;

		int new_appitude;
		new_appitude = ConvertUtils.ToInt(info.ap_2_ap[appitude].ToString());
		return PetUtils.GetPetBySortAndAptitude(sort_id, new_appitude);
	}

	public int GetNvShenLevel(int id)
    {
		// 0 means both "no reply yet" and "id absent".
		if (_current_info == null || _current_info.goddesses == null || !_current_info.goddesses.ContainsKey(id))
			return 0;

		int level;
        level = ConvertUtils.ToInt(_current_info.goddesses[id].ToString());

		return level;
	}

	public void AskInfo()
	{
		PackPetRefresh.C2M_CH_PET_JITAN_GET_QIYUE cs = new PackPetRefresh.C2M_CH_PET_JITAN_GET_QIYUE();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_JITAN_GET_QIYUE, cs);
	}

	public void Sign(int id)
    {
		PackPetRefresh.C2M_CH_PET_JITAN_SIGN_QIYUE cs = new PackPetRefresh.C2M_CH_PET_JITAN_SIGN_QIYUE();
		cs.qiyue_id = id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_JITAN_SIGN_QIYUE, cs);
	}

	private void ON_M2C_CH_PET_JITAN_GET_QIYUE(object obj)
	{
		PackPetRefresh.M2C_CH_PET_JITAN_GET_QIYUE msg = (PackPetRefresh.M2C_CH_PET_JITAN_GET_QIYUE)obj;
		// The whole cached reply is replaced, not merged.
		_current_info = msg;

		// The event is null when nothing has subscribed.
		if (EventInfoUpdate == null)
			return;
		EventInfoUpdate();
	}

	private void ON_M2C_CH_PET_JITAN_SIGN_QIYUE(object obj)
	{
		PackPetRefresh.M2C_CH_PET_JITAN_SIGN_QIYUE msg = (PackPetRefresh.M2C_CH_PET_JITAN_SIGN_QIYUE)obj;
	}

	/// <summary>
	/// Null until the first reply, and written only by the get handler.
	/// </summary>
	PackPetRefresh.M2C_CH_PET_JITAN_GET_QIYUE _current_info;
}
