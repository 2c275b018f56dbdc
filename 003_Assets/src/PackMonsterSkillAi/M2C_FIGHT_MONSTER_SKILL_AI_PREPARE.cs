/*
 * Holds seven scalar values (four ints, a ulong and two floats) for one message and builds, once
 * per process, a descriptor that maps each property to a numbered field with a type code. Each
 * property writes into a nullable backing field, but its getter reads .Value, so reading a
 * property that was never assigned throws InvalidOperationException. GetPBMsgInfo fills the static
 * descriptor on its first call and returns that same instance on every later call.
 */
namespace PackMonsterSkillAi
{
	public class M2C_FIGHT_MONSTER_SKILL_AI_PREPARE : PBBase.IPBData
	{
		/// <summary>
		/// Shared by all instances; null until GetPBMsgInfo first runs, and nothing shown here
		/// resets it.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Each backing field stays null until its setter runs; the public property exposes only
		/// the non-null value.
		/// </summary>
		private int? _aoi_id;
		private int? _ai_id;
		private ulong? _play_time;
		private int? _ai_targeter_aoi_id;
		private int? _scene_ins_id;
		private float? _prepare_x;
		private float? _prepare_y;
		public M2C_FIGHT_MONSTER_SKILL_AI_PREPARE() => mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
		public int aoi_id
		{
			get
			{
				// Throws InvalidOperationException when aoi_id was never assigned; every getter in
				// this class behaves the same way for its own field.
				return this._aoi_id.Value;
			}
			set
			{
				this._aoi_id = new int?(value);
			}
		}

		public int ai_id
		{
			get
			{
				return this._ai_id.Value;
			}
			set
			{
				this._ai_id = new int?(value);
			}
		}

		public ulong play_time
		{
			get
			{
				return this._play_time.Value;
			}
			set
			{
				this._play_time = new ulong?(value);
			}
		}

		public int ai_targeter_aoi_id
		{
			get
			{
				return this._ai_targeter_aoi_id.Value;
			}
			set
			{
				this._ai_targeter_aoi_id = new int?(value);
			}
		}

		public int scene_ins_id
		{
			get
			{
				return this._scene_ins_id.Value;
			}
			set
			{
				this._scene_ins_id = new int?(value);
			}
		}

		public float prepare_x
		{
			get
			{
				return this._prepare_x.Value;
			}
			set
			{
				this._prepare_x = new float?(value);
			}
		}

		public float prepare_y
		{
			get
			{
				return this._prepare_y.Value;
			}
			set
			{
				this._prepare_y = new float?(value);
			}
		}

		/// <summary>
		/// The null check makes only the first call build anything, and later calls return the
		/// cached object unchanged.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo == null)
			{
				// The new object is stored in the static before its fields are added, so it is
				// complete only once this block has finished.
				PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(133706);
				PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(133746);
				PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo.tpCreateMsg = typeof(PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE);
				PBBase.CPBFieldInfo fieldInfo;
				// Field numbers 1 to 7 follow the property declaration order, and the seventh
				// argument pairs each CLR type with its code: 12 for int, 19 for ulong, 18 for
				// float.
				fieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18550), false, false, null, typeof(int), 12, false, false);
				PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(133818), false, false, null, typeof(int), 12, false, false);
				PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(133832), false, false, null, typeof(ulong), 19, false, false);
				PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(133854), false, false, null, typeof(int), 12, false, false);
				PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(69044), false, false, null, typeof(int), 12, false, false);
				PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(133894), false, false, null, typeof(float), 18, false, false);
				PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(133916), false, false, null, typeof(float), 18, false, false);
				PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Runs after the last AddFldInfo, so the field list is closed before the
				// descriptor is first returned.
				PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE.gs_PBMsgInfo;
		}
	}
}
