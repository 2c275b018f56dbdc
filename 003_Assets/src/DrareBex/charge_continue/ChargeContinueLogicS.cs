/*
 * Wraps charm ranking and charm record entries so they are identified by an integer index, and
 * groups record entries into batches that can be merged and asked whether more records lie before
 * or after them. Equals and GetHashCode use only index, so two items with the same index count as
 * equal whatever their data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using mygui2;
using UnityEngine.UI;
using UnityEngine;
using entity;
using PackActive;

    public class CharmRankItem
    {
        public int index;
        public PackPkCharm.CharmRank data;
        public PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL detail;

        public CharmRankItem(PackPkCharm.CharmRank data)
        {
            // The rank from the server becomes the index used for equality.
            this.index = data.rank;
            this.data = data;
        }

        public override bool Equals(object obj)
        {
            if (obj is CharmRankItem)
            {
                CharmRankItem item = obj as CharmRankItem;
                return item.index == this.index;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.index;
        }

        public override string ToString()
        {
            // The separator is a full-width comma.
            return string.Format("{0}，{1}", this.index, this.data.nick);
        }
    }

    public class CharmRankInfo
    {
        public int from;
        public List<CharmRankItem> rank_list;
    }

    public class CharmRecordItem
    {
        public int index;
        public PackPkCharm.CharmRecord data;

        public CharmRecordItem(int index, PackPkCharm.CharmRecord data)
        {
            this.index = index;
            this.data = data;
        }

        public override bool Equals(object obj)
        {
            if (obj is CharmRecordItem)
            {
                CharmRecordItem item = obj as CharmRecordItem;
                return item.index == this.index;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.index;
        }
    }

    public class CharmRecordInfo
    {
        public int from;
        public List<CharmRecordItem> item_list;

        /// <summary>
        /// 将别的记录合并到这一批里
        /// </summary>
        public void Combine(CharmRecordInfo other)
        {
            // Appends, sorts by index, then removes repeated indices, e.g. 3,4 merged with 4,5
            // gives 3,4,5 and from becomes 3; List.Sort is unstable, so which duplicate survives
            // is not fixed.
            item_list.AddRange(other.item_list);
            item_list.Sort((a, b) => (a.index - b.index));
            int last_index = -1;
            for (int i = 0; i < item_list.Count; )
            {
                int index = item_list[i].index;
                if (index != last_index)
                {
                    last_index = index;
                    i++;
                }
                else
                {
                    item_list.RemoveAt(i);
                }
            }
            // On an empty result, from keeps its previous value.
            if (item_list.Count <= 0)
                return;
            from = item_list[0].index;
        }

        /// <summary>
        /// 是否有更新的记录
        /// </summary>
        public bool HasPrevDatas()
        {
            // True when the batch starts above index 1, so lower indices are not loaded.
            return from > 1;
        }

        /// <summary>
        /// 是否有更老的记录
        /// </summary>
        public bool HasNextDatas(int total_num)
        {
            bool b = false;
            // An unknown total or an empty batch counts as having more, so the caller keeps
            // requesting.
            if (total_num <= 0 || this.item_list.Count <= 0)
            {
                b = true;
            }
            else
            {
                CharmRecordItem last_item = item_list[item_list.Count - 1];
                // E.g. last index 20 with total_num 50 gives true.
                if (last_item.index < total_num)
                {
                    b = true;
                }
            }
            return b;
        }
    }
