/*
 * Holds one packet received from a server: its socket name, opcode, raw bytes with a read position
 * and size, decoded forms (plain string, hashtable or protobuf text and object), and timing
 * values. Dump and ToString turn it into log text, and GetData picks a single payload to show.
 */
using System.Collections;
using System.Text;

namespace Net
{
    public class NetPack
    {
        public string	sock_name;
        public uint 	lua_code;
        public int		packet_id;
        public int 		enc_type;
        public string	str;
        public Hashtable ht;
        public byte[]	bdata;
        public int 		bpos;
        public int		bsize;
        public BinByteBufReader	reader;

        public bool		is_probuf;
        public string	pb_str;
        public string	pb_err;
        public object	pb_obj;
        public bool		used;

        public int		time_decode = 0;
        public int		time_dispatch = 0;

        public float	time_create;

        public int		cpid;
        public object	socket_obj_rcv;

        public void Dump(StringBuilder sb, string prefix)
        {
            sb.AppendFormat(prefix);
            // Casting lua_code to OpCodes_S2C prints the opcode's enum name beside its raw number,
            // or the number twice when no name matches.
            sb.AppendFormat("\npacket_id={0}, opcode={1}, opcode_int={2}", this.packet_id, ((OpCodes_S2C)this.lua_code), this.lua_code);
            // Timings and decoded text are written only once used is set; otherwise a fixed marker
            // stands in for the decode details.
            if (used)
            {
                sb.AppendFormat("\ntime_decode={0}ms, time_dispatch={1}ms", time_decode, time_dispatch);
                if(is_probuf)
                {
                    sb.AppendFormat("pb_str={0}, pb_err={1}", pb_str, pb_err);
                }
                else
                {
                    sb.AppendFormat("str={0}", str);
                }
            }
            else
            {
                sb.Append("decode=(not dump)");
            }
            sb.Append("\n");
        }
        /// <summary>
        /// Returns the first payload present, in the order str, pb_str, bdata, and falls back to a
        /// fixed string; for example, 12 bytes with no strings gives "byte array, len = 12Bytes".
        /// </summary>
        public object	GetData()
        {
            if(str != null)
            {
                return str;
            }
            else if(pb_str != null)
            {
                return pb_str;
            }
            else if(bdata != null)
            {
                return "byte array, len = " + bdata.Length + "Bytes";
            }
            return "NetPack.GetData()";
        }

        public override string ToString()
        {
            return string.Format("NetPack: sockname={0},opcode={1},opcode_int={2}", sock_name, ((OpCodes_S2C)this.lua_code), this.lua_code);
        }
    }
}
