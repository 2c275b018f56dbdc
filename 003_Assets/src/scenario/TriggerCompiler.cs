/*
 * Turns a flat, ordered list of TriggerBase rows into a tree: triggers hold events, events hold
 * conditions, and each condition gets one action block. Build reads cmd_type 1 to 4 to choose
 * trigger, event, condition or action. The open block at each level is kept in fields. The Check
 * methods create a missing level (and, below trigger level, its missing parent) and clear the
 * levels beneath it. Rows with a zero or non-numeric cmd_type, or an empty cmd, are skipped, and
 * the finished list is handed to TriggerAssembly for indexing.
 */
using System;
using System.Collections.Generic;


namespace scenario
{
    class TriggerCompiler
    {
        List<TriggerBlock>   tri_list;

        /// <summary>
        /// Counter for ids given to triggers that have none; Build resets it to 1.
        /// </summary>
        int                  next_auto_id;

        TriggerBlock         tri_block;

        EventBlock           evt_block;

        ConditionBlock       cond_block;

        ActionBlock          act_block;

        void CheckTriggerBlock(TriggerBase tbase)
        {
            if (this.tri_block != null)
                return;

            this.tri_block = new TriggerBlock(tbase);
            this.tri_list.Add(this.tri_block);
            if (string.IsNullOrEmpty(this.tri_block.id))
            {
                // The first unnamed trigger gets "auto_1", the next "auto_2".
                this.tri_block.id = "auto_" + (this.next_auto_id++);
            }

            this.evt_block = null;
            this.cond_block = null;
            this.act_block = null;
        }

        void CheckEventBlock()
        {
            if (this.evt_block != null)
                return;

            // Condition and action rows reach this check through CheckCondBlock, so any of them
            // before the first type-1 row throws.
            if (this.tri_block == null)
                throw new Exception("TriggerCompiler can only active A when T exist");

            this.evt_block = new EventBlock();
            this.tri_block.evt_list.Add(this.evt_block);

            this.cond_block = null;
            this.act_block = null;
        }

        void CheckCondBlock()
        {
            if (this.cond_block != null)
                return;

            CheckEventBlock();

            this.cond_block = new ConditionBlock();
            this.evt_block.cond_list.Add(this.cond_block);

            this.act_block = null;
        }

        void CheckActionBlock()
        {
            if (this.act_block != null)
                return;

            CheckCondBlock();

            // The action block keeps its condition, and the condition points back to it, so each
            // condition has at most one action block.
            this.act_block = new ActionBlock(this.cond_block);
            this.cond_block.act_block = this.act_block;
        }

        public TriggerAssembly Build(List<TriggerBase> list)
        {
            this.tri_list = new List<TriggerBlock>();
            this.next_auto_id = 1;

            this.tri_block = null;
            this.evt_block = null;
            this.cond_block = null;
            this.act_block = null;

            for (int i = 0; i < list.Count; ++i)
            {
                var tri = list[i];
                int char_type = 0;

                // Values other than 1 to 4 pass this test but match no case below, so they are
                // ignored.
                if (!(int.TryParse(tri.cmd_type, out char_type) && char_type != 0))
                    continue;

                if (string.IsNullOrEmpty(tri.cmd))
                    continue;

                switch (char_type)
                {
					case 1:
						{
							// Clearing first forces a fresh trigger for every type-1 row.
							this.tri_block = null;
						}
						CheckTriggerBlock(tri);
						break;

					case 2:
						{
							// Consecutive event rows share one event block; an event row after
							// conditions starts a new event.
							if (this.cond_block != null)
								this.evt_block = null;
						}
						CheckEventBlock();
						this.evt_block.evt_list.Add(tri);
						break;

					case 3:
						{
							// Likewise, a condition row after actions starts a new condition group
							// instead of joining the old one.
							if (this.act_block != null)
								this.cond_block = null;
						}
						CheckCondBlock();
						this.cond_block.cond_list.Add(tri);
						break;

					case 4:
						// Consecutive action rows fill the same block until a row of another type
						// resets it.
						CheckActionBlock();
						this.act_block.cmd_list.Add(tri);
						break;
				}
            }

            var assembly = new TriggerAssembly(tri_list);
            return assembly;
        }
    }
}
