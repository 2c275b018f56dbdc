/*
 * Holds one scenario trigger row: a command type, a command name, up to sixteen raw argument
 * strings and a comment. On first use, CheckParams splits the arguments into a cached ParamInfo
 * array. The typed getters find a parameter by name in that array and, when a TriggerRunner is
 * given, resolve its value through the runner. They then convert it to ints, floats, '|'-separated
 * arrays, scene GameObjects, components, positions or ObjBehaviour lists. The CondCommand and
 * ActionCommand enums are parsed lazily from cmd and cached, in the same way as the parameter
 * array.
 */
using System;
using System.Collections.Generic;
using System.Text;
using scenario;
using UnityEngine;

namespace scenario
{
    class TriggerBase
    {
        public bool trace_event;

        /// <summary>
        /// Cached enums parsed from cmd. None means not parsed yet. The cache is not reset if cmd
        /// is changed after the first read.
        /// </summary>
        CondCommand _cond_cmd;
        ActionCommand _act_cmd;

        /// <summary>
        /// Stays null until the first GetParams call, and after that is reused. Edits to
        /// arg1..arg16 after that call do not show up in it.
        /// </summary>
        ParamInfo[] _params_arr;
        /// <summary>
        /// Scratch list shared by every instance. CheckParams clears it before and after building
        /// each array.
        /// </summary>
        static List<ParamInfo> s_param_list = new List<ParamInfo>();

        public string cmd_type;
        public string cmd;  //action type
        /// <summary>
        /// Each arg is either "name=value" or a bare "name". Null or empty args are ignored when
        /// the parameters are built.
        /// </summary>
        public string arg1;
        public string arg2;
        public string arg3;
        public string arg4;
        public string arg5;
        public string arg6;
        public string arg7;
        public string arg8;
        public string arg9;
        public string arg10;
        public string arg11;
        public string arg12;
        public string arg13;
        public string arg14;
        public string arg15;
        public string arg16;
        public string comment;

        public override string ToString()
        {
            // Shows only the first four raw args, without splitting or resolving them.
            return string.Format("{0}: cmd={1}, arg1={2}, arg2={3}, arg3={4}, arg4={5}", cmd_type, cmd, arg1, arg2, arg3, arg4);
        }


        /// <summary>
        /// Builds a readable list of parameters, each followed by a comma and a space. Example with
        /// has_cmd true, cmd "Move" and params a=1 and flag: "Move" then ", a=1" then ", flag",
        /// giving "Move, a=1, flag". With has_cmd false the cmd is left out, so the text starts
        /// with a space.
        /// </summary>
        public string DumpArgs(TriggerRunner runner, bool has_cmd = true)
        {
            StringBuilder sb = new StringBuilder();
            bool has_prev = false;
            if (has_cmd)
            {
                sb.Append(cmd);
                has_prev = true;
            }

            ParamInfo[] arr = GetParams();
            for (int i = 0; i < arr.Length; i++)
            {
                ParamInfo par = arr[i];
                // Without the cmd prefix, a parameter whose name equals GET_ARG_VAR is skipped.
                if (!has_cmd && !IsTempArgName(par.name))
                    continue;

                string value;
                // With no runner the raw stored value is printed unresolved.
                if (runner == null)
                    value = par.value;
                else
                    value = runner.ParseValue(par.value);

                if (has_prev)
                {
                    sb.Append(",");
                }

                // A parameter with an empty or null value is printed as its bare name.
                if (!string.IsNullOrEmpty(value))
                {
                    sb.AppendFormat(" {0}={1}", par.name, value);
                }
                else
                {
                    sb.AppendFormat(" {0}", par.name);
                }

                has_prev = true;
            }

            return sb.ToString();
        }

        /// <summary>
        /// True for any name other than GET_ARG_VAR. A non-string argument becomes null under the
        /// as cast and is compared as null.
        /// </summary>
        public static bool IsTempArgName(object name)
        {
            return name as string != GetArgNames.GET_ARG_VAR;
        }

        public CondCommand CondCommand
        {
            get
            {
                // Parses on the first read. A result other than None is kept, so later reads skip
                // the parse.
                if (_cond_cmd == CondCommand.None)
                {
                    _cond_cmd = EnumUtils.Parse<CondCommand>(cmd, CondCommand.Invalid);
                }

                return _cond_cmd;
            }
        }

        public ActionCommand ActionCommand
        {
            get
            {
                if (_act_cmd == ActionCommand.None)
                {
                    _act_cmd = EnumUtils.Parse<ActionCommand>(cmd, ActionCommand.Invalid);
                }

                return _act_cmd;
            }
        }


        /// <summary>
        /// Builds the parameter array on the first call through CheckParams. Every getter below
        /// goes through here.
        /// </summary>
        public ParamInfo[] GetParams()
        {
            if(_params_arr == null)
            {
                CheckParams();
            }

            return _params_arr;
        }

        /// <summary>
        /// Exact, case-sensitive comparison of names. A bare parameter without '=' still counts as
        /// present.
        /// </summary>
        public bool HasArg(string name)
        {
            foreach(var par in GetParams())
            {
                if (par.name == name)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the value of the first parameter with this name. The value is resolved through
        /// runner.ParseValue only when parse_value is true and runner is not null. A missing name
        /// returns null, and an error is logged only if raise_error is set.
        /// </summary>
        public string GetArg(TriggerRunner runner, string name, bool parse_value = true, bool raise_error = false)
        {
            foreach (var par in GetParams())
            {
                if (par.name == name)
                {
                    string str_val = par.value;
                    if (parse_value && runner != null)
                    {
                        str_val = runner.ParseValue(str_val);
                    }
                    return str_val;
                }
            }

            if(raise_error)
            {
                Log.LogError("GetArg param:'{0}' can not find in cmd:'{1}'.", name, cmd);
            }

            return null;
        }
        
        /// <summary>
        /// A missing or non-numeric value returns def, because TryParse fails on null. Example:
        /// "count=5" gives 5, and "count=abc" gives def.
        /// </summary>
        public int GetInt(TriggerRunner runner, string name, int def = 0)
        {
            string str = GetArg(runner, name);
            int val;
            if (int.TryParse(str, out val))
                return val;

            return def;
        }

        public int[] GetIntArr(TriggerRunner runner, string name, bool raise_error = false)
        {
            // The whole string is resolved once in GetStringArr. Each '|' piece is then passed
            // through ParseValue again before int.Parse, which throws on text that is not an
            // integer. Example: "1|2|3" gives [1, 2, 3], and a missing parameter gives an empty
            // array.
            string[] str_arr = GetStringArr(runner, name, true, raise_error: raise_error);
            int[] int_arr = Array.ConvertAll<string, int>(str_arr, x => { if (runner != null) x = runner.ParseValue(x); return int.Parse(x); } );
            if (int_arr.Length == 0)
            {
                if (raise_error)
                    Log.LogError("GetIntArr cmd:'{0}' name:'{1}' wrong", cmd, name);
            }

            return int_arr;
        }
        
        /// <summary>
        /// float.TryParse uses the current culture's number format. A missing or unparsable value
        /// returns def.
        /// </summary>
        public float GetFloat(TriggerRunner runner, string name, float def = 0)
        {
            string str = GetArg(runner, name);
            float val;
            if (float.TryParse(str, out val))
                return val;

            return def;
        }

        /// <summary>
        /// def is used only when GetArg returns null, which covers a missing parameter.
        /// </summary>
        public string GetString(TriggerRunner runner, string name, string def = null)
        {
            string str = GetArg(runner, name);
            if (str == null)
                return def;

            return str;
        }

        public string GetText(TriggerRunner runner)
        {
            // The TEXT value is first resolved by ParseValue inside GetArg, then passed through
            // runner.ParseText.
            string text = GetString(runner, GetArgNames.TEXT);
            if (runner != null)
                return runner.ParseText(text);
            return text;
        }

        /// <summary>
        /// A missing parameter gives an empty array. Otherwise the resolved string is split on '|',
        /// so "a|b" gives ["a", "b"] and "" gives [""].
        /// </summary>
        public string[] GetStringArr(TriggerRunner runner, string name, bool parse_value = true, bool raise_error = false)
        {
            string str = GetArg(runner, name, parse_value, raise_error);
            string[] str_arr;
            if (str == null)
            {
                return new string[0];
            }
            else
            {
                str_arr = str.Split('|');
                if (str_arr.Length == 0)
                {
                    if (raise_error)
                    {
                        Log.LogError("GetStringArr: Can not find argment param:'{0}' in cmd:'{1}'", name, cmd);
                    }
                }

                return str_arr;
            }
        }

        public GameObject GetGameObject(TriggerRunner runner, string name, bool raise_error = false)
        {
            GameObject go = null;
            // name is overwritten with the resolved argument value, so the error message below
            // shows that value, or null when the argument is missing.
            name = GetArg(runner, name, true, false);

            if (name != null)
                go = FindGameObject(name);

            if (go == null)
            {
                if (raise_error)
                {
                    Log.LogError("GetGameObject name:'{0}' 在cmd:'{1}' 中无法找到 GameObject", name, cmd);
                }
            }

            return go;
        }

        public GameObject GetGameObject(TriggerRunner runner, bool raise_error = false)
        {
            // Uses the OBJ_NAME argument as the object name.
            return GetGameObject(runner, GetArgNames.OBJ_NAME, raise_error: raise_error);
        }

        /// <summary>
        /// Every name that cannot be found is logged, whatever raise_error is. raise_error only
        /// adds the summary error when nothing at all was found.
        /// </summary>
        public List<GameObject> GetGameObjects(TriggerRunner runner, string name = null, bool raise_error = false)
        {
            List<GameObject> res = new List<GameObject>();
            if (name == null) name = GetArgNames.OBJ_NAME;
            string[] name_arr = GetStringArr(runner, name: name, raise_error: raise_error);
            foreach (var one_name in name_arr)
            {
                var go = FindGameObject(one_name);
                if (go != null)
                    res.Add(go);
                else
                {
                    Log.LogError("GetGameObjects name:'{0}' 在cmd:'{1}' 中无法找到", one_name, cmd);
                }
            }

            if(raise_error && res.Count == 0)
            {
                Log.LogError("GetGameObject{0} cmd:'{1}' 中无法找到 GameObject", name, cmd);
            }

            return res;
        }

        /// <summary>
        /// First looks up the name as given. If that finds nothing, it tries CHECK_POINT_NAME plus
        /// the name, so "A" is tried as "A" and then as CHECK_POINT_NAME + "A". The string cast
        /// throws for a non-string object.
        /// </summary>
        public static GameObject FindGameObject(object name)
        {
            GameObject obj = global::PluginMM.scene.FindGo((string)name, false);
            if (obj == null)
            {
                obj = global::PluginMM.scene.FindGo(GameDefine.CHECK_POINT_NAME + (string)name, false);
            }

            return obj;
        }

        /// <summary>
        /// Looks for an Animation on the OBJ_NAME object, then in its children through
        /// GetComponentInChildrenEx. An Animation that has no clip is treated as not found and
        /// returns null.
        /// </summary>
        public Animation GetAnimation(TriggerRunner runner, bool raise_error = false)
        {
            Animation anim = null;

            GameObject obj = GetGameObject(runner, false);
            if (obj)
            {
                anim = obj.GetComponent<Animation>();

                if (anim == null)
                    anim = obj.GetComponentInChildrenEx<Animation>();
            }

            if (anim == null || anim.clip == null)
            {
                if (raise_error)
                {
                    Log.LogError("GetAnimation{0} cmd:'{1}' 中无法找到 Animation", cmd, anim);
                }
                
                return null;
            }

            return anim;
        }

        /// <summary>
        /// Searches only the OBJ_NAME object itself, not its children.
        /// </summary>
        public T GetComponent<T>(TriggerRunner runner, bool raise_error = false) where T : MonoBehaviour
        {
            GameObject go = GetGameObject(runner, raise_error: false);
            if (go)
            {
                T com = go.GetComponent<T>();
                if (com)
                    return com;
            }

            if (raise_error)
            {
                Log.LogError("GetComponent cmd:'{0}' 中无法找到 GameObject", cmd);
            }

            return null;
        }

        /// <summary>
        /// A listed object that lacks T is logged every time. raise_error controls only the lookup
        /// errors and the final error when the result is empty.
        /// </summary>
        public  List<T> GetComponents<T>(TriggerRunner runner, string name = null, bool raise_error = false) where T : MonoBehaviour
        {
            List<T> res = new List<T>();
            List<GameObject> list = GetGameObjects(runner, name: name, raise_error: raise_error); //obj name
            foreach (var go in list)
            {
                T com = go.GetComponent<T>();
                if (com != null)
                    res.Add(com);
                else
                {
                    Log.LogError("GetComponents{0} cmd:'{1}' 中无法找到 GameObject '{2}'", typeof(T).Name, go.name, cmd);
                }
            }

            if (raise_error && res.Count == 0)
            {
                Log.LogError("GetComponents{0} cmd:'{1}' 中无法找到 GameObject", name, cmd);
            }

            return res;
        }

        /// <summary>
        /// The id "self" resolves to the main role. With use_mainrole true, a missing argument
        /// defaults to "self". Any other non-empty id is looked up by object id. A failed lookup is
        /// logged in every case.
        /// </summary>
        public ObjBehaviour GetObjById(TriggerRunner runner, string name = null, bool use_mainrole = false)
        {
            if (name == null)
                name = GetArgNames.OBJ_ID;

            string objid = GetString(runner, name, use_mainrole ? "self" : null);
            ObjBehaviour obj = null;

            if (objid == "self")
            {
                obj = global::PluginMM.mainRole.GetMainRole();
            }

            else if (!string.IsNullOrEmpty(objid))
            {
                //find obj
                obj = global::PluginMM.obj.FindObjByObjId(objid, false);
            }

            if (obj == null)
            {
                Log.LogError("GetObjById: can not find obj_id:'{0}'", objid);
            }

            return obj;
        }

        /// <summary>
        /// One id can match several objects, and all of them are added. The ids come from splitting
        /// the argument on '|'.
        /// </summary>
        public List<ObjBehaviour> GetObjArrById(TriggerRunner runner, string name = null, bool raise_error = true)
        {
            if (name == null) name = GetArgNames.OBJ_ID;

            var objid_arr = GetStringArr(runner, name: name, raise_error: raise_error);
            List<ObjBehaviour> res = new List<ObjBehaviour>();
            foreach (var objid in objid_arr)
            {
                var obj = global::PluginMM.obj.FindObjsByObjId(objid);
                if (obj != null && obj.Count > 0)
                {
                    res.AddRange(obj);
                }
                else
                {
                    if (raise_error)
                    {
                        Log.LogError("GetObjArrById cmd:'{0}' can not find obj_id:'{1}'", cmd, objid);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Phase ids come from the PHASE_ID argument, split on '|'. LocalAI_GetObjList fills the
        /// list passed in.
        /// </summary>
        public List<ObjBehaviour> GetObjArrByPhase(TriggerRunner runner, bool raise_error = true)
        {
            int[] phase_arr = this.GetIntArr(runner, GetArgNames.PHASE_ID, raise_error: raise_error);
            var phase_list = new List<int>(phase_arr);

            List<ObjBehaviour> list = new List<ObjBehaviour>();
            global::PluginMM.obj.LocalAI_GetObjList(phase_list, list);
            if(raise_error && list.Count == 0)
            {
                Log.LogError("GetObjArrByPhase cmd:'{0}' can not find any obj", StringUtils.FormatArray(phase_arr));
            }

            return list;
        }

        /// <summary>
        /// OBJ_ID takes priority over PHASE_ID. When neither argument is present, the result is
        /// null rather than an empty list.
        /// </summary>
        public List<ObjBehaviour> GetObjArrByObjIdOrPhaseId(TriggerRunner runner, bool raise_error = true)
        {
            List<ObjBehaviour> list = null;
            if(HasArg(GetArgNames.OBJ_ID))
            {
                list = GetObjArrById(runner, GetArgNames.OBJ_ID, true);
            }
            else if(HasArg(GetArgNames.PHASE_ID))
            {
                list = GetObjArrByPhase(runner, true);
            }

            return list;
        }

        //Vector3 XZR
        public Vector3 GetPosDir(TriggerRunner runner)
        {
            // Packs a ground position and a yaw into one Vector3 as (x, z, yaw). With POS "3,4"
            // and ROTATION 90, the result is (3, 4, 90). ROTATION is read with GetInt, so
            // non-integer text becomes 0.
            string str = GetString(runner, GetArgNames.POS, null);

            Vector3 dir;
            if (!string.IsNullOrEmpty(str)) //解析  "x,z,r"
            {
                var tmp = DataParse.GetVector2(str); //x,y
                int r = GetInt(runner, GetArgNames.ROTATION, 0);

                dir = new Vector3(tmp.x, tmp.y, r);
            }
            else
            {
                // Without POS, the result is taken from the OBJ_NAME object: position x, position
                // z and euler y. If the object is not found, the result is Vector3.zero.
                var go = GetGameObject(runner, raise_error: true);
                dir = go ? new Vector3(go.transform.position.x, go.transform.position.z, go.transform.eulerAngles.y) : Vector3.zero;
            }

            return dir;
        }

        //Vector3 XZ
        public Vector3? GetPos(TriggerRunner runner, bool raise_error = true)
        {
            // POS is parsed as a Vector3 with Vector3.zero as the fallback. Otherwise the OBJ_NAME
            // object's world position is used. The result is null when neither is available.
            string str = GetString(runner, GetArgNames.POS, null);
            if (!string.IsNullOrEmpty(str))
            {
                return DataParse.GetVector3(str, Vector3.zero);
            }
            else
            {

                GameObject go = GetGameObject(runner, raise_error: false);
                if (go)
                {
                    return go.transform.position;
                }

                if (raise_error)
                {
                    Log.LogError("GetPos target_pos cmd:'{0}' 中无法找到 GameObject", cmd);
                }

                return null;
            }
        }

        /// <summary>
        /// Splits each non-empty arg at its first '='. "a=b=c" gives name "a" and value "b=c". A
        /// leading '=' fails the pos &gt; 0 test, so "=x" becomes a bare name "=x" with no value.
        /// Skipped args leave no gap, so array order follows the args that are present.
        /// </summary>
        void CheckParams()
        {
            if (_params_arr != null)
                return;

            s_param_list.Clear();
            string[] arr = new string[] {
                                    arg1,
                                    arg2,
                                    arg3,
                                    arg4,
                                    arg5,
                                    arg6,
                                    arg7,
                                    arg8,
                                    arg9,
                                    arg10,
                                    arg11,
                                    arg12,
                                    arg13,
                                    arg14,
                                    arg15,
                                    arg16
                                  };
            foreach (string str in arr)
            {
                if (string.IsNullOrEmpty(str)) continue;

                ParamInfo par = new ParamInfo();
                s_param_list.Add(par);

                int pos = str.IndexOf('=');
                if (pos > 0)
                {
                    par.name = str.Substring(0, pos);
                    par.value = str.Substring(pos + 1);
                }
                else
                {
                    par.name = str;
                }

                // Keeps the unsplit original text beside the parsed name and value.
                par.str = str;
            }

            // The array is copied out before the shared list is cleared. Because of this, no
            // instance's parameters stay referenced by the static list.
            _params_arr = s_param_list.ToArray();
            s_param_list.Clear();
        }
    }
}
