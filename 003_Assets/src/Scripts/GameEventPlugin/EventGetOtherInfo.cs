/*
 * Routes requests for another player's pet, fight pet, equipment, item bar and strengthening data
 * through the other-role model and hands each result to a caller callback. Each Request method
 * attaches the callback to a private event, pushes the returned sign id onto a list kept for that
 * kind, then asks the model's cache. On a hit it raises the event at once; on a miss it sends a
 * request or dispatch through the model and leaves the callback attached. The _Ext handlers pop
 * the newest sign id for their kind and raise the same event with the incoming event's data, cast
 * to the expected type.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using entity;




public delegate void OnRequestCPetInfo(ChPet chPet);
public delegate void OnRequestEquipInfo(ChEquip chEquip);
public delegate void OnRequestItemBarInfo(ChItemBar chItemBar);
public delegate void OnRequestItemStrongInfo(ChItemStrong chItemStrong);


public partial class EventDispatch
{
    /// <summary>
    /// Callbacks from RequestCPetInfo accumulate on this event; the list beside it grows by one
    /// sign id per call, whether or not the cache hit.
    /// </summary>
    private event OnRequestCPetInfo onRequestCPetInfo;
    private List<uint> requestCPetInfoSignIds = new List<uint>();
    public void RequestCPetInfo(ulong gcid, int cPetId, OnRequestCPetInfo onRequestCPetInfo)
    {
        // The callback is attached before the cache lookup so that the immediate raise on a hit
        // reaches it.
        requestCPetInfoSignIds.Add(this.onRequestCPetInfo.RegisterSign(onRequestCPetInfo));
        OtherRoleModel otherRoleModel = PluginManager.GetInstance().GetModel<OtherRoleModel>(MMConst.OTHER_ROLE_PLUGIN);
        ChPet chPet = otherRoleModel.GetOtherChPet((ulong)gcid, cPetId);
        if (null == chPet)
        {
            // On a miss the model is dispatched a uint array of gcid then cPetId, and the callback
            // stays attached for a later raise.
            otherRoleModel.dispatch(OtherRoleModel.REQUEST_USER_PET_INFO, new uint[] { (uint)gcid, (uint)cPetId});
        }
        else
        {
            this.onRequestCPetInfo(chPet);
        }
    }

    private event OnRequestCPetInfo onRequestFightPetInfo;
    private List<uint> requestFigthPetInfoSignIds = new List<uint>();
    public void RequestFightCPetInfo(ulong gcid, OnRequestCPetInfo onRequestFightPetInfo)
    {
        requestFigthPetInfoSignIds.Add(this.onRequestFightPetInfo.RegisterSign(onRequestFightPetInfo));
        OtherRoleModel otherRoleModel = PluginManager.GetInstance().GetModel<OtherRoleModel>(MMConst.OTHER_ROLE_PLUGIN);
        // GetOtherHtFightCpets puts the fight pet first, so index 0 is the fight pet when one is
        // cached, otherwise the first ht pet.
        List<ChPet> fightHtPets = otherRoleModel.GetOtherHtFightCpets(gcid);
        if ((null == fightHtPets) || fightHtPets.Count <= 0 )
        {
            otherRoleModel.dispatch(OtherRoleModel.REQUEST_FIGHT_PET_INFO, gcid);
        }
        else
        {
            this.onRequestFightPetInfo(fightHtPets[0]);
        }
    }

    private event OnRequestEquipInfo onRequestEquipInfo;
    private List<uint> requestEquipInfoSignIds = new List<uint>();
    public void RequestEquipInfo(ulong gcid, int chEquipId, OnRequestEquipInfo onRequestEquipInfo, int equipId = 0)
    {
        requestEquipInfoSignIds.Add(this.onRequestEquipInfo.RegisterSign(onRequestEquipInfo));
        OtherRoleModel otherRoleModel = PluginManager.GetInstance().GetModel<OtherRoleModel>(MMConst.OTHER_ROLE_PLUGIN);
        // Passing true makes GetOtherChEquip send its own request on a cache miss; the dispatch
        // below then carries gcid, chEquipId and equipId as uints.
        ChEquip chEquip = otherRoleModel.GetOtherChEquip(gcid, chEquipId, equipId, true);
        if (null == chEquip)
        {
            otherRoleModel.dispatch(OtherRoleModel.REQUEST_USER_EQUP_INFO, new uint[]{
                (uint)gcid,
                (uint)chEquipId,
                (uint)equipId
            });
        }
        else
        {
            this.onRequestEquipInfo(chEquip);
        }
    }

    private event OnRequestItemBarInfo onRequestItemBarInfo;
    private List<uint> requestItemBarInfoSignIds = new List<uint>();
    public void RequestItemBarInfo(ulong gcid, int orderBy, OnRequestItemBarInfo onRequestItemBarInfo)
    {
        requestItemBarInfoSignIds.Add(this.onRequestItemBarInfo.RegisterSign(onRequestItemBarInfo));
        OtherRoleModel otherRoleModel = PluginManager.GetInstance().GetModel<OtherRoleModel>(MMConst.OTHER_ROLE_PLUGIN);
        // GetOtherChItem returns an empty bar holding only orderBy when nothing is cached, so the
        // callback can receive that placeholder.
        ChItemBar chItemBar = otherRoleModel.GetOtherChItem(gcid, orderBy);
        if (null == chItemBar)
        {
            otherRoleModel.SendGetItemBar(gcid, orderBy);
        }
        else
        {
            this.onRequestItemBarInfo(chItemBar);
        }
    }

    private event OnRequestItemStrongInfo onRequestItemStrongInfo;
    private List<uint> requestItemStrongInfoSignIds = new List<uint>();
    public void RequestItemStrongInfo(ulong gcid, int orderBy, OnRequestItemStrongInfo onRequestItemStrongInfo)
    {
        requestItemStrongInfoSignIds.Add(this.onRequestItemStrongInfo.RegisterSign(onRequestItemStrongInfo));
        OtherRoleModel otherRoleModel = PluginManager.GetInstance().GetModel<OtherRoleModel>(MMConst.OTHER_ROLE_PLUGIN);
        // GetOtherChItemStrong follows the same placeholder rule as GetOtherChItem.
        ChItemStrong chItemStrong = otherRoleModel.GetOtherChItemStrong(gcid, orderBy);
        if (null == chItemStrong)
        {
            otherRoleModel.SendGetItemStrong(gcid, orderBy);
        }
        else
        {
            this.onRequestItemStrongInfo(chItemStrong);
        }
    }

    /// <summary>
    /// Both pet lists are checked independently, so when the plain and fight lists each hold an id,
    /// one answer raises both events with the same ChPet; an empty list (last_index of -1) skips
    /// its event.
    /// </summary>
    private void OnPlugin_requestUserPetInfo_Handler_Ext(IEvent ievent)
    {
        int last_index = requestCPetInfoSignIds.Count - 1;
        if (last_index >= 0)
        {
            requestCPetInfoSignIds.RemoveAt(last_index);
            ChPet chPet = (ChPet)ievent.data;
            onRequestCPetInfo(chPet);
        }
        last_index = requestFigthPetInfoSignIds.Count - 1;
        if (last_index >= 0)
        {
            requestFigthPetInfoSignIds.RemoveAt(last_index);
            ChPet chPet = (ChPet)ievent.data;
            onRequestFightPetInfo(chPet);
        }
    }

    /// <summary>
    /// Pops the newest equip sign id and raises the equip event only when one is pending; the event
    /// data must be a ChEquip or the cast throws InvalidCastException.
    /// </summary>
    private void OnPlugin_userEquipInfo_Handler_Ext(IEvent ievent)
    {
        int last_index = requestEquipInfoSignIds.Count - 1;
        if (last_index >= 0)
        {
            requestEquipInfoSignIds.RemoveAt(last_index);
            ChEquip chEquip = (ChEquip)ievent.data;
            onRequestEquipInfo(chEquip);
        }
    }

    private void OnPlugin_userItemStrongInfo_Handler_Ext(IEvent ievent)
    {
        int last_index = requestItemStrongInfoSignIds.Count - 1;
        if (last_index >= 0)
        {
            requestItemStrongInfoSignIds.RemoveAt(last_index);
            ChItemStrong chItemStrong = (ChItemStrong)ievent.data;
            onRequestItemStrongInfo(chItemStrong);
        }
    }

    private void OnPlugin_userOrderByItemInfo_Handler_Ext(IEvent ievent)
    {
        int last_index = requestItemBarInfoSignIds.Count - 1;
        if (last_index >= 0)
        {
            requestItemBarInfoSignIds.RemoveAt(last_index);
            ChItemBar chItemBar = (ChItemBar)ievent.data;
            onRequestItemBarInfo(chItemBar);
        }
    }

}
