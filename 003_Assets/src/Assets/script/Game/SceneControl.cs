/*
 * Keeps named temporary terrain overlays in _tmp_block and merges them into the pathfinding grid.
 * Callers change entries, which sets _tmp_block_changed, and then call ApplyTempBlock, which does
 * nothing unless that flag is set. The rebuild copies the base mask from _mm into a shared buffer,
 * stamps the blocking overlays by order, loads the result into _astar, and then adds one-way and
 * extra-passable limits. Debug helpers draw the merged mask into a mesh, rescale the terrain and
 * list the overlays as text.
 */
using UnityEngine;
using System.Collections.Generic;
using easing;
using System;
using System.Text;
using System.Linq;
using findpath;
using System.Runtime.CompilerServices;

internal partial class SceneControl : Control
{
	/// <summary>
	/// One overlay is either the rectangle rc or, when pos_list is set, a flat list of x,y pairs.
	/// Its flags choose which pass applies it.
	/// </summary>
	private class TmpBlockInfo
	{
		// 標識名稱
		public string name;

		// 區域
		public Rect rc;

		// 坐標列表
		public List<int> pos_list;

		// 是否阻挡
		public bool is_block;

		// 地形値
		public int value;

		// 优先级
		public int order;

		// 填满
		public bool set_all;

		// 单向阻挡
		public bool is_one_way;
		public uint one_way_mask;

		// 额外可行走
		public bool is_extra_passable;
		public uint extra_passable;

		public override string ToString()
		{
			// Flags are checked in a fixed order, so an entry with both is_block and is_one_way
			// prints as "block".
			string sem;
			if (is_block) {
				sem = "block ";
			} else if (is_one_way) {
				sem = "1 way ";
			} else if (is_extra_passable) {
				sem = "extra ";
			} else {
				sem = "pos ";
			}

			return string.Format("[{0}{1}]", sem, rc);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveAllTempBlock(string prefix)
	{
		if (_tmp_block == null) {
			return;
		}

		// Keys are gathered first because removing from a Dictionary while enumerating it throws.
		var removes = new List<string>();
		foreach (string key in _tmp_block.Keys) {
			if (key.StartsWith(prefix)) {
				removes.Add(key);
			}
		}

		foreach (var key in removes) {
			_tmp_block.Remove(key);
			// The flag is set only when a key matched, so a prefix with no matches leaves
			// ApplyTempBlock with nothing to do.
			_tmp_block_changed = true;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ApplyTempBlock()
	{
		if (_mm == null) {
			return;
		}
		if (!_tmp_block_changed) {
			return;
		}

		// The flag is cleared before the rebuild, so a failure is logged once and is not retried
		// until the next change.
		_tmp_block_changed = false;

		// 合并临时地形
		try {
			var list = _tmp_block.Values.ToList();
			var new_mask = CreateTempMask(_mm.masks, _mm.width, _mm.height, list);
			_astar.LoadMask(_mm.width, _mm.height, new_mask);

			// Limits are added after LoadMask, so they land on the grid that was just loaded.
			AddNoBlock(_mm.width, _mm.height, list, _astar);
		} catch (Exception ex) {
			Log.LogError("SceneControl.ApplyTempBlock() error: {0}", ex.Message);
		}
		// guq runs even when the rebuild threw.
		if (guq != null) {
			guq();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DebugLoadMaskMesh(MapMaskMesh mm)
	{
		if (_tmp_block == null) {
			_tmp_block = new Dictionary<string, TmpBlockInfo>();
		}
		// Builds the same merged mask as ApplyTempBlock, but leaves _astar and the changed flag
		// untouched.
		List<TmpBlockInfo> list = _tmp_block.Values.ToList();
		byte[] new_mask = CreateTempMask(_mm.masks, _mm.width, _mm.height, list);
		mm.LoadMask(_mm.width, _mm.height, new_mask);
	}

	// 根据 MapMask & TempBlock, 创建一个临时结果
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static byte[] CreateTempMask(object src, int width, int height, List<TmpBlockInfo> block_list)
	{
		int size = height * width;

		// The static buffer is reused while the size stays the same, so each call overwrites the
		// array returned by the previous call.
		byte[] dst = s_tmp_mask;
		if (dst == null || dst.Length != size) {
			s_tmp_mask = dst = new byte[size];
		}

		System.Array.Copy((System.Array)src, (System.Array)dst, dst.Length);

		// 按 order 从小到大排序
		SortUtils.InsertionSort(block_list, (a, b) => a.order - b.order);

		var bound = new Rect(0, 0, width, height);

		// 逐区域计算
		foreach (var data in block_list) {
			// Non-blocking entries are left to AddNoBlock.
			if (!data.is_block) {
				// 不覆盖可行走结果
			} else if (data.pos_list != null) {
				var val = (byte)MapMask.GetRuntimeValue(data.value);
				var set_all = data.set_all;
				var pos_list = data.pos_list;

				// Pairs that fall outside the grid are skipped.
				for (int i = 0; i < pos_list.Count; i += 2) {
					int x = pos_list[i];
					int y = pos_list[i + 1];
					if (x >= 0 && x < width
						&& y >= 0 && y < height
						) {
						int index = y * width + x;
						// A cell holding 0xff keeps that value unless set_all is true. Otherwise a
						// later, higher-order overlay overwrites an earlier one.
						if (set_all || dst[index] != 0xff) {
							dst[index] = val;
						}
					}
				}
			} else {
				var rc = data.rc;
				// The rectangle is rounded outward. With xMin 1.5 and xMax 3.2, left is 1 and
				// right is 4, which covers columns 1 to 3.
				int left = Mathf.FloorToInt(rc.xMin);
				int right = Mathf.CeilToInt(rc.xMax);
				int top = Mathf.FloorToInt(rc.yMin);
				int bottom = Mathf.CeilToInt(rc.yMax);
				int index = top * width + left;

				// Moves the index from the end of one row to the start of the next. With width 10,
				// left 1 and right 4, the index advances by 7 after three cells.
				int more = width - (right - left);

				var val = (byte)MapMask.GetRuntimeValue(data.value);
				var set_all = data.set_all;

				for (int y = top; y < bottom; ++y) {
					for (int x = left; x < right; ++x) {
						if (set_all || dst[index] != 0xff) {
							dst[index] = val;
						}
						index += 1;
					}

					index += more;
				}
			}
		}

		return dst;
	}

	// 添加无阻挡区域
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void AddNoBlock(int width, int height, List<TmpBlockInfo> block_list, object astar)
	{
		var bound = new Rect(0, 0, width, height);

		for (int i = 0; i < block_list.Count; ++i) {
			var data = block_list[i];

			if (!data.is_block && !data.is_one_way && !data.is_extra_passable) {
				continue;
			}

			// Point-list entries only get one-way limits. Rectangles get either ApplyLimit or
			// ApplyExtraPassable.
			if (data.pos_list != null) {
				var pos_list = data.pos_list;
				for (int ii = 0; ii < pos_list.Count; ii += 2) {
					int x = pos_list[ii];
					int y = pos_list[ii + 1];
					if (x >= 0 && x < width
						&& y >= 0 && y < height
						) {
						if (data.is_one_way) {
							((AStar)astar).ApplyLimitFast(x, y, data.one_way_mask);
						}
					}
				}
			} else {
				var rc = data.rc;
				int left = Mathf.FloorToInt(rc.xMin);
				int right = Mathf.CeilToInt(rc.xMax);
				int top = Mathf.FloorToInt(rc.yMin);
				int bottom = Mathf.CeilToInt(rc.yMax);

				if (data.is_one_way) {
					((AStar)astar).ApplyLimit(left, top, right, bottom, data.one_way_mask);
				} else if (data.is_extra_passable) {
					((AStar)astar).ApplyExtraPassable(left, top, right, bottom, data.extra_passable);
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DebugSetTerrainScale(float scale)
	{
		if (_cur_bundle == null) {
			return;
		}

		ClearMap();
		_map_width = int.MaxValue;
		_map_height = int.MaxValue;

		// The scale is applied uniformly to the bundle root after the map has been cleared.
		_cur_bundle.GetRoot().transform.localScale = new Vector3(scale, scale, scale);
	}

	// 调试信息解析
	[MethodImpl(MethodImplOptions.NoInlining)]
	public string DebugDumpTempBlocks()
	{
		var sb = new StringBuilder();
		if (_tmp_block == null) {
			// Otherwise each overlay is printed on its own line as "[key] " followed by its
			// ToString.
			sb.AppendFormat("No temp blocks.\n");
		} else {
			foreach (var data in _tmp_block) {
				sb.AppendFormat("[{0}] {1}\n", data.Key, data.Value);
			}
		}

		return sb.ToString();
	}
}
