/*
 * Parses CSV text into trigger records, compiles them into a trigger assembly, then prints the
 * assembly's dump followed by a runner dump for each Trigger or Element block. All output collects
 * in one StringBuilder and is written to the console once at the end.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace scenario
{
	public static class TriggerTest
	{
		public static void TestBuild(string csv_data)
		{
			StringBuilder sb = new StringBuilder();
            List<TriggerBase> lis = CSV.Deserialize<TriggerBase>(csv_data);
		    int i = 0;
            TriggerAssembly ass = new TriggerCompiler().Build(lis);
            sb.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(537908));
            ass.Dump(sb, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13304));
            sb.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(537922));
            while (i < ass.tri_list.Count)
            {
                var block = ass.tri_list[i];
                // Blocks of any other command type are skipped and produce no runner output.
                if (block.type == TriggerCommand.Trigger || block.type == TriggerCommand.Element)
                {
                    // The runner gets a null manager and is used here only to dump its block.
                    TriggerRunner runner = new TriggerRunner((TriggerManager)null, block);
                    runner.Dump(sb, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13304));
                }
                i++;
            }
            Console.WriteLine(sb.ToString());
        }
	}
}
