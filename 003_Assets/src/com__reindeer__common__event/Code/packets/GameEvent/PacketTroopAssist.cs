/*
 * Describes a nested set of messages for the PBBase serializer. TroopAssistTFEffect pairs a string
 * effect_type with an integer tf_rate. TroopAssistTFRate groups a list of those under bar_id, and
 * TroopAssistTFRates groups those under troop_id. M2C_CH_PET_TROOP_ASSIST_CONF_GET carries a
 * Hashtable, a list of TroopAssistTFRates and a byte ver, while C2M_CH_PET_TROOP_ASSIST_CONF_GET
 * holds only a ver byte. Each class caches its schema in a static field on the first GetPBMsgInfo
 * call. An outer schema calls the inner class's GetPBMsgInfo while it is being built, so asking
 * for the outermost one builds all four nested schemas in turn.
 */
using System;
using PBBase;																				//For dll code. 
using System.Collections;
using System.Collections.Generic;


namespace PackChPetTroop
{
	public class TroopAssistTFEffect : IPBData
	{
		private static  CPBMessageInfo gs_PBMsgInfo = null;
		/// <summary>
		/// The else branch returns the cached schema at once. Only the first call sets the names,
		/// the creating type and both fields, and AddFldInfoFinished runs after the last field is
		/// added.
		/// </summary>
		public static  CPBMessageInfo GetPBMsgInfo()
		{
			if( TroopAssistTFEffect.gs_PBMsgInfo == null)
			{
				TroopAssistTFEffect.gs_PBMsgInfo = new CPBMessageInfo();
			}
			else
			{
				return TroopAssistTFEffect.gs_PBMsgInfo;
			}
			TroopAssistTFEffect.gs_PBMsgInfo.strMsgName = "TroopAssistTFEffect";
			TroopAssistTFEffect.gs_PBMsgInfo.strPkgName = "PackChPetTroop";
			TroopAssistTFEffect.gs_PBMsgInfo.tpCreateMsg = typeof(TroopAssistTFEffect);
			CPBFieldInfo fieldInfo;
			fieldInfo = new  CPBFieldInfo( 1, "effect_type", false, false, null, typeof(System.String), 20, false, false);
			TroopAssistTFEffect.gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new  CPBFieldInfo( 2, "tf_rate", false, false, null, typeof(System.Int32), 12, false, false);
			TroopAssistTFEffect.gs_PBMsgInfo.AddFldInfo(fieldInfo);
			
			TroopAssistTFEffect.gs_PBMsgInfo.AddFldInfoFinished();
			return TroopAssistTFEffect.gs_PBMsgInfo;
		}
		private string _effect_type;
		public string effect_type
		{
			get { return _effect_type;}
			set{ _effect_type = value;}
		}
		/// <summary>
		/// The nullable backing makes reading tf_rate before it is set throw
		/// InvalidOperationException from .Value instead of giving 0. The same holds for bar_id,
		/// troop_id and both ver properties.
		/// </summary>
		private System.Nullable<int> _tf_rate;
		public int tf_rate
		{
			get { return _tf_rate.Value;}
			set{ _tf_rate = value;}
		}
	}
	public class TroopAssistTFRate : IPBData
	{
		private static  CPBMessageInfo gs_PBMsgInfo = null;
		public static  CPBMessageInfo GetPBMsgInfo()
		{
			if( TroopAssistTFRate.gs_PBMsgInfo == null)
			{
				TroopAssistTFRate.gs_PBMsgInfo = new CPBMessageInfo();
			}
			else
			{
				return TroopAssistTFRate.gs_PBMsgInfo;
			}
			TroopAssistTFRate.gs_PBMsgInfo.strMsgName = "TroopAssistTFRate";
			TroopAssistTFRate.gs_PBMsgInfo.strPkgName = "PackChPetTroop";
			TroopAssistTFRate.gs_PBMsgInfo.tpCreateMsg = typeof(TroopAssistTFRate);
			CPBFieldInfo fieldInfo;
			fieldInfo = new  CPBFieldInfo( 1, "bar_id", false, false, null, typeof(System.Int32), 12, false, false);
			TroopAssistTFRate.gs_PBMsgInfo.AddFldInfo(fieldInfo);
			// This is a list field of nested messages, so it passes TroopAssistTFEffect's schema,
			// and that call builds and caches the inner schema first if no earlier call has. It
			// passes true for the two flags that scalar fields leave false and uses the code 21
			// shared by every list field here.
			fieldInfo = new  CPBFieldInfo( 2, "tf_effects", true, true, TroopAssistTFEffect.GetPBMsgInfo(), typeof( System.Collections.Generic.List<PackChPetTroop.TroopAssistTFEffect> ), 21, false, false);
			TroopAssistTFRate.gs_PBMsgInfo.AddFldInfo(fieldInfo);
			
			TroopAssistTFRate.gs_PBMsgInfo.AddFldInfoFinished();
			return TroopAssistTFRate.gs_PBMsgInfo;
		}
		private System.Nullable<int> _bar_id;
		public int bar_id
		{
			get { return _bar_id.Value;}
			set{ _bar_id = value;}
		}
		/// <summary>
		/// The property never creates a list. It stays null until a caller assigns one, and the
		/// setter keeps the reference it is given.
		/// </summary>
		private System.Collections.Generic.List<TroopAssistTFEffect> _tf_effects;
		public System.Collections.Generic.List<TroopAssistTFEffect> tf_effects
		{
			get { return _tf_effects;}
			set{ _tf_effects = value;}
		}
	}
	public class TroopAssistTFRates : IPBData
	{
		private static  CPBMessageInfo gs_PBMsgInfo = null;
		public static  CPBMessageInfo GetPBMsgInfo()
		{
			if( TroopAssistTFRates.gs_PBMsgInfo == null)
			{
				TroopAssistTFRates.gs_PBMsgInfo = new CPBMessageInfo();
			}
			else
			{
				return TroopAssistTFRates.gs_PBMsgInfo;
			}
			TroopAssistTFRates.gs_PBMsgInfo.strMsgName = "TroopAssistTFRates";
			TroopAssistTFRates.gs_PBMsgInfo.strPkgName = "PackChPetTroop";
			TroopAssistTFRates.gs_PBMsgInfo.tpCreateMsg = typeof(TroopAssistTFRates);
			CPBFieldInfo fieldInfo;
			fieldInfo = new  CPBFieldInfo( 1, "troop_id", false, false, null, typeof(System.Int32), 12, false, false);
			TroopAssistTFRates.gs_PBMsgInfo.AddFldInfo(fieldInfo);
			// The same nesting repeats one level up. Requesting this schema pulls in
			// TroopAssistTFRate's, which pulls in TroopAssistTFEffect's, so a first call here
			// fills three caches.
			fieldInfo = new  CPBFieldInfo( 2, "tf_rate_conf", true, true, TroopAssistTFRate.GetPBMsgInfo(), typeof( System.Collections.Generic.List<PackChPetTroop.TroopAssistTFRate> ), 21, false, false);
			TroopAssistTFRates.gs_PBMsgInfo.AddFldInfo(fieldInfo);
			
			TroopAssistTFRates.gs_PBMsgInfo.AddFldInfoFinished();
			return TroopAssistTFRates.gs_PBMsgInfo;
		}
		private System.Nullable<int> _troop_id;
		public int troop_id
		{
			get { return _troop_id.Value;}
			set{ _troop_id = value;}
		}
		private System.Collections.Generic.List<TroopAssistTFRate> _tf_rate_conf;
		public System.Collections.Generic.List<TroopAssistTFRate> tf_rate_conf
		{
			get { return _tf_rate_conf;}
			set{ _tf_rate_conf = value;}
		}
	}
	public class C2M_CH_PET_TROOP_ASSIST_CONF_GET : IPBData
	{
		private static  CPBMessageInfo gs_PBMsgInfo = null;
		public static  CPBMessageInfo GetPBMsgInfo()
		{
			if( C2M_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo == null)
			{
				C2M_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo = new CPBMessageInfo();
			}
			else
			{
				return C2M_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo;
			}
			C2M_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo.strMsgName = "C2M_CH_PET_TROOP_ASSIST_CONF_GET";
			C2M_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo.strPkgName = "PackChPetTroop";
			C2M_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_TROOP_ASSIST_CONF_GET);
			CPBFieldInfo fieldInfo;
			// Here ver is registered as field number 1. The same-named byte field in
			// M2C_CH_PET_TROOP_ASSIST_CONF_GET is field number 3, so the two messages do not share
			// a number for it.
			fieldInfo = new  CPBFieldInfo( 1, "ver", false, false, null, typeof(System.Byte), 14, false, false);
			C2M_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
			
			C2M_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo.AddFldInfoFinished();
			return C2M_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo;
		}
		private System.Nullable<byte> _ver;
		public byte ver
		{
			get { return _ver.Value;}
			set{ _ver = value;}
		}
	}
	public class M2C_CH_PET_TROOP_ASSIST_CONF_GET : IPBData
	{
		private static  CPBMessageInfo gs_PBMsgInfo = null;
		public static  CPBMessageInfo GetPBMsgInfo()
		{
			if( M2C_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo == null)
			{
				M2C_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo = new CPBMessageInfo();
			}
			else
			{
				return M2C_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo;
			}
			M2C_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo.strMsgName = "M2C_CH_PET_TROOP_ASSIST_CONF_GET";
			M2C_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo.strPkgName = "PackChPetTroop";
			M2C_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_TROOP_ASSIST_CONF_GET);
			CPBFieldInfo fieldInfo;
			// Unlike the list fields, this Hashtable field passes no nested schema. It also sets
			// the eighth argument to true, the only field in this document that does so.
			fieldInfo = new  CPBFieldInfo( 1, "troop_assist_fc_conds", false, true, null, typeof(System.Collections.Hashtable), 12, true, false);
			M2C_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
			// A first call on this class builds the TroopAssistTFRates, TroopAssistTFRate and
			// TroopAssistTFEffect schemas if they are not yet cached. That leaves every cache in
			// this namespace filled except the C2M one.
			fieldInfo = new  CPBFieldInfo( 2, "tf_rate_confs", true, true, TroopAssistTFRates.GetPBMsgInfo(), typeof( System.Collections.Generic.List<PackChPetTroop.TroopAssistTFRates> ), 21, false, false);
			M2C_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
			fieldInfo = new  CPBFieldInfo( 3, "ver", false, false, null, typeof(System.Byte), 14, false, false);
			M2C_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo.AddFldInfo(fieldInfo);
			
			M2C_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo.AddFldInfoFinished();
			return M2C_CH_PET_TROOP_ASSIST_CONF_GET.gs_PBMsgInfo;
		}
		/// <summary>
		/// Left null until assigned, and the setter keeps the reference as given.
		/// </summary>
		private System.Collections.Hashtable _troop_assist_fc_conds;
		public System.Collections.Hashtable troop_assist_fc_conds
		{
			get { return _troop_assist_fc_conds;}
			set{ _troop_assist_fc_conds = value;}
		}
		private System.Collections.Generic.List<TroopAssistTFRates> _tf_rate_confs;
		public System.Collections.Generic.List<TroopAssistTFRates> tf_rate_confs
		{
			get { return _tf_rate_confs;}
			set{ _tf_rate_confs = value;}
		}
		private System.Nullable<byte> _ver;
		public byte ver
		{
			get { return _ver.Value;}
			set{ _ver = value;}
		}
	}
}
