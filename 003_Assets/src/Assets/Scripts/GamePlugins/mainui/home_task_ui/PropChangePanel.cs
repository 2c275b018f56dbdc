/*
 * Shows floating pop-ups on the panel when player values change: stat gains, score, experience,
 * images, and an animated combat-power counter. On a role change, PlayRoleChange compares the
 * current role with a stored earlier copy and sends each difference through PlayAnim. PlayAnim
 * sends "战力" to the coroutine pair started by PlayZhanLi and everything else to a sprite-number
 * pop-up. Every pop-up is a copy of a hidden template child of the panel. PlayFlyEffect loads a
 * particle effect and moves it smoothly from a source point to each visible target node, using the
 * settings in PropChangeConfig.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using resource;
using entity;
using easing;
using mygui2;
using UnityEngine.UI;

namespace mainui
{
	/// <summary>
	/// Panel that hosts the templates and runs the pop-up animations; its children are templates,
	/// never shown directly.
	/// </summary>
	class PropChangePanel : MyPanel2
	{
		// shown once, on the first scene entry (MainUIControl.ShowInitPanels): it stays when a scene is left
		public PropChangePanel()
		{
			_hide_when_leave_scene = false;
		}

 		#region methods

        protected override void OnInit()
        {
			// Hides every template child, so only the copies made by CreateItem are ever visible.
			gameObject.SetChildsActive(false);
            _cfg = gameObject.AddComponent<PropChangeConfig>();
        }

        /// <summary>
        /// Shows only the rise from value1 to value2, counted up from zero, and only while the gang
        /// view is open and a role exists. The long difference is cast to int.
        /// </summary>
        void tutengFighUpdate(long value1, long value2)
        {
            if( !PluginMM.gang.isInGangView())
                return;

            var role = PluginMM.role.model.role;

            if( role == null)
                return;

            PlayAnim("战力", 0, (int)(value2 - value1));
        }

        /// <summary>
        /// Finds a template child by name (a path such as "战力/战力提升动画" also works) and makes an
        /// active copy under the same root. The template itself stays hidden.
        /// </summary>
        GameObject CreateItem(string name)
        {
            GameObject go;
            var root = base.gameObject.transform;
            var prefab = root.FindChild(name).gameObject;
            go = Instantiate(prefab) as GameObject;
            go.transform.SetParent(root, false);
            go.SetActive(true);
            return go;
        }

        void SetSprite(SpriteList sl, string title, string num_type, bool has_plus, int num)
        {
			// Resets the shared builder first, so fields from an earlier call cannot carry over
			// into this sprite list.
			_builder.Reset();
			_builder.title1 = title;
			_builder.num_type = num_type;
			_builder.has_plus = has_plus;
			_builder.num = num;
			sl.SetSpriteList(_builder.Build());
        }

        /// <summary>
        /// Clears the baseline, so the next role change records values again without animating
        /// them.
        /// </summary>
        void OnRestart()
        {
            _prev_role = null;
        }

        void OnRoleChange()
        {
            // Defers the comparison through GlobalAnim instead of running it at once.
            GlobalAnim.DelayPlay(new Action(PlayRoleChange));
        }

        void PlayRoleChange()
        {
            var role = PluginMM.role.model.role;

            if( role == null)
                return;
            
            // With no baseline yet, makes an empty one and turns animation off. The CheckProp
            // calls below then only record the current values, so logging in does not pop up the
            // full stats.
            if( _prev_role == null)
            {
                _prev_role = new Character();
                _play_anim = false;
            }

            _prev_role.fight_capacity = CheckProp(_prev_role.fight_capacity, role.fight_capacity, "战力");
            _prev_role.max_attack = CheckProp(_prev_role.max_attack, role.max_attack, "攻击力");

            // From now on, differences animate. For example, a stored fight_capacity of 1000 and a
            // new one of 1200 calls PlayZhanLi(1000, 1200).
            _play_anim = true;
        }

        /// <summary>
        /// Returns value2 so the caller can store it as the new baseline whether or not anything
        /// was played.
        /// </summary>
        public int CheckProp(int value1, int value2, string prop_name)
        {
            var changed = value1 != value2;

            if( changed)
            {
                PlayAnim(prop_name, value1, value2);
            }

            return value2;
        }

        public void PlayAnim(string prop_name, int value1, int value2)
        {
            // PlayJiFen, PlayExp and the other public entry points also go through this check, so
            // nothing plays before the first role baseline has been taken.
            if( !_play_anim)
                return;

            if( prop_name == "战力")
            {
                PlayZhanLi(value1, value2);
            }
            else
            {
                PlayProp(null, prop_name, value2 - value1);
            }
        }

        public void PlayJiFen(int value)
        {
            PlayAnim("积分", 0, value);
        }

        public void PlayFenshu(int value)
        {
            PlayAnim("PropAnim", 0, value);
        }

		public void PlayExp(int value)
		{
			PlayAnim("经验", 0, value);
		}

        /// <summary>
        /// Uses img_id itself as the title sprite, with no number type and a value of 0.
        /// </summary>
        public void PlayImage(string img_id, string anim_type = null)
        {
            PlayDetail(anim_type, img_id, null, false, 0);
        }

        void PlayProp(string anim_type, string prop_name, int value)
        {
            string title;
            string num_type;
            // The title is null when the atlas has no matching sprite; such properties are skipped
            // without any pop-up.
            GetPlayInfo(prop_name, out title, out num_type);

            if( title != null)
            {
                PlayDetail(anim_type, title, num_type, true, value);
            }
        }

        void PlayDetail(string anim_type, string title, string num_type, bool has_plus, int value)
        {
            GameObject go;
            GameObject content;
            SpriteList sl;
            Animation anim;
            
            if (anim_type == null)
                anim_type = "PropAnim";

            go = CreateItem(anim_type);
            content = go.FindChild("content", false, true);
            sl = content.GetComponent<SpriteList>();
            anim = content.GetComponent<Animation>();

			// Note that has_plus is sent as true here, not the parameter.
			SetSprite(sl, title, num_type, true, value);

            // The copy is removed once its animation clip has had time to finish playing.
            UnityEngine.Object.Destroy(go, anim.clip.length);
        }

        static void GetPlayInfo(object prop_name, out string title, out string num_type)
        {
            string name;

            title = num_type = null;

            // The sprite name is "Sprite" plus the property name, looked up in the "PropAnim/Type"
            // atlas. For example, "积分" gives "Sprite积分".
            name = "Sprite" + (string)prop_name;

            if (UIResPool.instance.HasSprite("PropAnim/Type", name))
            {
                title = name;
                num_type = GetPropNumType(prop_name);
            }
        }

        /// <summary>
        /// Every branch, including the fallback, returns "PropAnimValue".
        /// </summary>
        static string GetPropNumType(object prop_name)
        {
            string num_type;
            string name;

            name = (string)prop_name;

            if (name == "经验")
            {
                num_type = "PropAnimValue";
            }
            else if (name == "积分")
            {
                num_type = "PropAnimValue";
            }
            else if (name == "PropAnim")
            {
                num_type = "PropAnimValue";
            }
            else if (name == "战力")
            {
                num_type = "PropAnimValue";
            }
            else
            {
                num_type = "PropAnimValue";
            }

            return num_type;
        }

        void PlayZhanLi(int value1, int value2)
        {
            // The counter display always uses the same task name, while each rise pop-up gets a
            // numbered name from _zhanli_hi_count, so that several rises in a row each get their
            // own task name.
            StartTask("PlayZhanLiLow", _PlayZhanLiLow(value1, value2));
            StartTask("PlayZhanLiUp" + (_zhanli_hi_count++), _PlayZhanLiUp(value2 - value1));
        }

        System.Collections.IEnumerator _PlayZhanLiLow(int value1, int value2)
        {
            GameObject go;
            SpriteList sl;
            int index, count;
            float t;
            int display_value;

            go = CreateItem("战力/战力过程动画");
            sl = go.GetComponent<SpriteList>();

            // Destroys the copy when the task ends, including when it is stopped early. The bool
            // check covers a copy that Unity has already destroyed.
            Task.SetLeave(delegate
            {
                if (!go)
                    return;

                Destroy(go);
            });

            PlayFlyEffect(go.transform, "fly_target_1");
            PlayFlyEffect(go.transform, "fly_target_2");

            SetSprite(sl, "Sprite战斗力", "PropAnimValue", false, value1);
            // Fades the number in, waits, then counts up in four steps of t = 0.25, 0.5, 0.75 and
            // 1. For example, 1000 to 1200 shows 1050, 1100, 1150 and 1200, and the last step
            // lands exactly on value2.
            yield return Task.Call(TweenUtils.ChangeAlpha(sl.canvasRenderer, 0f, 1f, 0.5f));

            yield return 500;

            index = 1;
            count = 4;

            while (index <= count)
            {
                t = (float)index / count;
                display_value = (int)Mathf.Lerp(value1, value2, t);

                SetSprite(sl, "Sprite战斗力", "PropAnimValue", false, display_value);
                yield return 250;

                ++index;
            }

            // Numbers yielded here are waits handled by the task runner. The final value stays on
            // screen before fading out.
            yield return 1000;

            yield return Task.Call(TweenUtils.ChangeAlpha(sl.canvasRenderer, 1f, 0f, 0.5f));
        }

        System.Collections.IEnumerator _PlayZhanLiUp(int change)
        {
            GameObject go;
            SpriteList sl;

            // Waits before showing the rise, so it appears after the counter has started.
            yield return 1000;

            go = CreateItem("战力/战力提升动画");
            sl = go.GetComponentInFirstChild<SpriteList>();

            Task.SetLeave(delegate
            {
                if (!go)
                    return;

                Destroy(go);
            });

            SetSprite(sl, null, "PropAnimValue", true, change);

            yield return 1500;
        }

        /// <summary>
        /// Sends one fly effect to each visible node found under the id t2_id. If no node is found,
        /// nothing happens.
        /// </summary>
        public void PlayFlyEffect(Transform t1, string t2_id)
        {
            List<GameObject> nodes;
			
            nodes = new List<GameObject>();
            mygui2.UILogic.FindVisibleNodes(t2_id, nodes);

            foreach( var t2 in nodes)
            {
                PlayFlyEffect(t1, t2.transform);
            }
        }

        public void PlayFlyEffect(Vector3 world_pos1, Transform t2, Action on_fly_end = null)
        {
            Task.Run(_PlayFlyEffect(_cfg, world_pos1, Vector3.zero, null, t2, on_fly_end));
        }

        public void PlayFlyEffect(Transform t1, Transform t2, Action on_fly_end = null)
        {
            Task.Run(_PlayFlyEffect(_cfg, Vector3.zero, Vector3.zero, t1, t2, on_fly_end));
        }

        public void PlayFlyEffect(PropChangeConfig conf, Vector3 p1, Vector3 p2, Transform t1, Transform t2, Action on_fly_end = null)
        {
            Task.Run(_PlayFlyEffect(conf, p1, p2, t1, t2, on_fly_end));
        }

        /// <summary>
        /// A transform given for either end replaces the matching Vector3 with its position in this
        /// panel's local space. If that conversion fails, the coroutine stops before loading
        /// anything.
        /// </summary>
        public System.Collections.IEnumerator _PlayFlyEffect(PropChangeConfig conf, Vector3 p1, Vector3 p2, Transform t1 = null, Transform t2 = null, Action on_fly_end = null)
        {
            resource.PrefabBundle pb;
            Vector3 vel;
            bool ok;
            RectTransform parent;
            string effectid;
            string res_name;
            RectTransform eft_container;
            float eft_scale;
            GameObject go;
            Transform go_t;
            bool scaling;
            float sq_dist;
            float start_sq_dist;

            parent = cachedRectTransform;

            if (t1 != null)
            {
                ok = TransformUtils.GetLocalPos(parent, t1, out p1);
            }
            else
            {
                ok = true;
            }
            if (!ok)
                yield break;

            if (t2 != null)
            {
                ok = TransformUtils.GetLocalPos(parent, t2, out p2);
            }
            else
            {
                ok = true;
            }
            if (!ok)
                yield break;

            effectid = conf.use_debug_eft ? "特效/soulbook_buff_1" : "特效/飞行粒子特效";
            // A non-empty effectid in the config takes priority over both built-in effects.
            if (conf.effectid != "")
            {
                effectid = conf.effectid;
            }
            res_name = PrefabBundle.GetResName(effectid);
            pb = BundleManager.GetBundle<PrefabBundle>(res_name, false);

            // Polls each frame until the bundle has loaded; on a load error nothing is built.
            while (!pb.IsDone)
            {
                yield return null;
            }

            if (pb.HasError)
                yield break;

            go = pb.Build() as GameObject;
            eft_container = cachedRectTransform;
            // Places the effect in front of the UI on z. For example, a lossyScale.z of 0.01 gives
            // a z of -10000 in local units.
            eft_scale = 100f / eft_container.transform.lossyScale.z;
            go_t = go.transform;
            go_t.SetParent(eft_container, false);
            go_t.localPosition = new Vector3(p1.x, p1.y, -eft_scale);
            go.SetActive(true);
            // The effect object is destroyed whenever the task ends, also when it is stopped
            // mid-flight.
            Task.SetLeave(delegate
            {
                pb = null;
                Destroy(go);
            });

            yield return conf.fly_start_wait_time;

            vel = Vector3.zero;
            scaling = false;
            // Distances are compared as squares to avoid square roots. For example, a start
            // distance of 50 becomes 2500.
            start_sq_dist = conf.fly_scale_start_dist * conf.fly_scale_start_dist;

            do
            {
                yield return null;

                p1 = Vector3.SmoothDamp(p1, p2, ref vel, conf.fly_smooth_time, conf.fly_max_speed, Time.deltaTime);
                go_t.localPosition = new Vector3(p1.x, p1.y, -eft_scale);
                sq_dist = (p2 - p1).sqrMagnitude;

                // Runs once, on the first frame inside the start distance: the target gets a sine
                // scale pulse and the particles stop emitting, while the effect keeps moving.
                if (!scaling && sq_dist < start_sq_dist)
                {
                    scaling = true;
                    if (t2 != null)
                    {
                        Task.RunSubTask(TweenUtils.PlaySin(t2, conf.fly_scale_value, conf.fly_scale_time));
                    }
                    ParticleSystemUtils.EnableEmission(go, false);
                }
            } while (sq_dist >= 1f);

            // Runs as soon as the effect arrives, before the optional wait. The config's
            // delay_endcb runs only after that wait.
            if (on_fly_end != null)
            {
                on_fly_end();
            }

            if (conf.waittime > 0f)
            {
                yield return conf.waittime;
            }

            if (conf.delay_endcb != null)
            {
                conf.delay_endcb();
            }
        }

		#endregion

		#region property

		/// <summary>
		/// Config added in OnInit; it is the default for every PlayFlyEffect overload that takes no
		/// config.
		/// </summary>
		PropChangeConfig _cfg;
        FightTextBuilder _builder;

		/// <summary>
		/// Last seen role values; null until the first role change after a start or restart.
		/// </summary>
		Character _prev_role;
		/// <summary>
		/// Gates every animation; it stays false until the first baseline has been recorded.
		/// </summary>
		bool _play_anim;
        /// <summary>
        /// Grows with each combat-power rise and is used only to build its task name.
        /// </summary>
        int _zhanli_hi_count;

        #endregion
	}
}
