/*
 * Indexes a flat list of compiled trigger blocks by id and collects their initial state bytes. The
 * constructor makes two passes. The first registers every Template block. The second links each
 * Element to its template and registers Elements and Triggers, so a template may come after the
 * elements that use it in the list. Each Element or Trigger whose GetInitState is non-negative
 * gets a slot in a shared byte list, which GetStates copies out. Lookups return null for unknown
 * ids, and Dump writes the state bytes followed by each block's own dump.
 */
using System;
using System.Text;
using System.Collections.Generic;


namespace scenario
{
    class TriggerAssembly
    {
        public List<TriggerBlock> tri_list;
        Dictionary<string, TriggerBlock> _tri_map;
        Dictionary<string, TriggerBlock> _tmp_map;

        /// <summary>
        /// One byte per Element or Trigger with a non-negative initial state; that block's
        /// state_idx is its position in this list.
        /// </summary>
        List<byte>                       _state_list;

        public TriggerAssembly(List<TriggerBlock> tri_list)
        {
            this.tri_list = tri_list;
            this._tri_map = new Dictionary<string, TriggerBlock>();
            this._tmp_map = new Dictionary<string, TriggerBlock>();
            this._state_list = new List<byte>();

            for (int i = 0; i < tri_list.Count; ++i)
            {
                var tri = tri_list[i];
                if (tri.type == TriggerCommand.Template)
                {
                    if (this._tmp_map.ContainsKey(tri.id))
                        throw new Exception("duplicate template id" + tri.id);

                    this._tmp_map.Add(tri.id, tri);
                }
            }

            // This pass relies on the first having registered all templates, so the GetTemplate
            // lookup below can see every one of them.
            for (int i = 0; i < tri_list.Count; ++i)
            {
                var tri = tri_list[i];
                if (tri.type == TriggerCommand.Element || tri.type == TriggerCommand.Trigger)
                {
                    if (tri.type == TriggerCommand.Element)
                    {
                        TriggerBlock tmp = GetTemplate(tri.tmp_id);
                        if (tmp == null)
                            throw new Exception("not found template by id:" + tri.tmp_id);

                        tri.tmp_block = tmp;
                    }

                    int init_state = tri.GetInitState();
                    if (init_state >= 0)
                    {
                        // The first state-holding block gets index 0, the next 1, and so on, in
                        // list order; blocks with a negative initial state get no slot.
                        tri.state_idx = _state_list.Count;
                        _state_list.Add((byte)init_state);
                    }

                    // Elements and Triggers share one id map, but Templates live in a separate
                    // map, so a Template may reuse an element's id.
                    if (this._tri_map.ContainsKey(tri.id))
                        throw new Exception("duplicate element id" + tri.id);

                    this._tri_map.Add(tri.id, tri);
                }
            }
        }

        public byte[] GetStates()
        {
            return _state_list.ToArray();
        }

        public TriggerBlock GetTrigger(string id)
        {
            TriggerBlock ret;
            if (this._tri_map.TryGetValue(id, out ret))
                return ret;

            return null;
        }

        public TriggerBlock GetTemplate(string id)
        {
            TriggerBlock ret;
            if (this._tmp_map.TryGetValue(id, out ret))
                return ret;

            return null;
        }

        public void Dump(StringBuilder sb, string prefix)
        {
            string state_code;

            // With states [0, 1, 0], state_code becomes "0,1,0".
            state_code = string.Join(",", Array.ConvertAll<byte, string>(this._state_list.ToArray(), (byte x) => x.ToString()));

            sb.AppendFormat("{0}##########-------- Trigger Asembly -------", prefix);
            sb.AppendFormat("\n{0}##########- state_code:{1}", prefix, state_code);

            prefix = prefix + "\t";

            // Every block is dumped in list order, templates included.
            foreach (var tri in this.tri_list)
            {
                tri.Dump(sb, prefix, null);
            }
        }
    }
}
