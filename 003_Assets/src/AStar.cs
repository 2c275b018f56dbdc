/*
 * Grid pathfinding over a per-cell byte map: LoadMask turns each cell's byte and its eight
 * neighbours' bytes into an 8-bit mask of allowed moves, and every query reads those masks plus
 * optional higher "extra" bits. Search runs A* with a 16-bucket open list, the int FindNearest and
 * GetRange run breadth-first floods, and HasBlock/GetFarest walk a straight line. The cell array
 * carries a one-cell border around the grid, so a neighbour offset taken from any grid cell stays
 * inside the array. Cells are not cleared between queries; each query reserves fresh values from a
 * shared time counter and compares cell stamps against them. LoadMask must run before any query,
 * and limits or extra bits must be applied after it, because it rewrites each cell's passable
 * value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

namespace findpath
{
	public class AStar
	{
		/// <summary>
		/// Step cost per direction index: 5 for the four straight moves and 7 for the diagonals
		/// (indices 0, 2, 5, 7), the same weights GetDistance uses.
		/// </summary>
		static readonly int[] COST_MAP = new int[8] { 7, 5, 7, 5, 5, 7, 5, 7 };
		/// <summary>
		/// Bit j stands for direction j in _link_span order: 0..2 are the y-1 row from x-1 to x+1,
		/// 3 and 4 are x-1 and x+1, and 5..7 are the y+1 row.
		/// </summary>
		static readonly uint[] masks = new uint[8] { 1, 2, 4, 8, 16, 32, 64, 128 };
		/// <summary>
		/// Exit bits HasBlock requires for each quadrant. This one holds the y-1, x+1/y-1 and x+1
		/// directions, and mrb, mlt and mlb cover the other three quadrants the same way.
		/// </summary>
		static readonly uint mrt = masks[1] | masks[2] | masks[4];
		static readonly uint mrb = masks[4] | masks[6] | masks[7];
		static readonly uint mlt = masks[0] | masks[1] | masks[3];
		static readonly uint mlb = masks[3] | masks[5] | masks[6];
		static readonly uint ml = masks[3];
		static readonly uint mt = masks[1];
		static readonly uint mr = masks[4];
		static readonly uint mb = masks[6];
		/// <summary>
		/// When neighbour j fails CanPass these bits are removed. A blocked diagonal removes only
		/// itself, while a blocked straight neighbour also removes the two diagonals on its side,
		/// so diagonal moves cannot cut a corner. Example: a blocked neighbour 1 (x, y-1) clears
		/// bits 0, 1 and 2.
		/// </summary>
		static readonly uint[] CLEAR_MASK_MAP = new uint[8]
		{
			M(0),
			M(0, 1, 2),
			M(2),
			M(0, 3, 5),
			M(2, 4, 7),
			M(5),
			M(5, 6, 7),
			M(7)
		};
		/// <summary>
		/// Indexed [sign(dx)+1, sign(dy)+1] to give the direction index; the centre entry -1 means
		/// no movement.
		/// </summary>
		static readonly int[,] offset2index = new int[3, 3]
		{
			{ 0, 3, 5 },
			{ 1, -1, 6 },
			{ 2, 4, 7 }
		};
		/// <summary>
		/// Both lists are static, so every AStar instance shares them and they are reused from call
		/// to call; two searches running at the same time would overwrite each other's data.
		/// </summary>
		static List<AStarCell>[] s_open_list_buff;
		static List<AStarCell> s_tmp_cell_list = new List<AStarCell>();
		int _width;
		int _height;
		int _width2;
		int _height2;
		/// <summary>
		/// Index of cell (0,0); cell (x,y) lives at _start + y*_rwid + x.
		/// </summary>
		int _start;
		int _rwid;
		int _count;
		AStarCell[] _buf;
		int[] _link_span;
		uint _time;
		/// <summary>
		/// Buffer index of the cell where the last HasBlock walk stopped, read by GetLastPassPos.
		/// </summary>
		int _last_pass_id;
		/// <summary>
		/// Allocates the bordered array and gives each cell its coordinates, so border cells get x
		/// or y of -1, width or height. Example: width 4 gives _rwid 6 and _start 7, and index 7
		/// becomes (0,0). Masks, limits and stamps held in the old array are discarded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Create(int width, int height)
		{
			_width = width;
			_height = height;
			_width2 = width + 2;
			_height2 = height + 2;
			_rwid = _width2;
			_start = _width2 + 1;
			_count = _width2 * _height2;
			_buf = new AStarCell[_count];
			int i = 0;
			while (i < _count)
			{
				AStarCell cell;
				_buf[i] = cell = new AStarCell();
				cell.x = i % _rwid - 1;
				cell.y = i / _rwid - 1;
				i++;
			}
			// Neighbour offsets in the same order as masks and COST_MAP. Adding one to a cell
			// index gives the neighbour's index; with _rwid 6, direction 0 is -7 and direction 7
			// is +7.
			int num = _rwid;
			_link_span = new int[8]
			{
				-1 - num,
				-num,
				1 - num,
				-1,
				1,
				-1 + num,
				num,
				1 + num
			};
			_time = 0u;
		}
		/// <summary>
		/// Builds each cell's move mask from a row-major array of width*height bytes, rebuilding
		/// the grid first when the size differs. Border cells are never written here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadMask(int width, int height, byte[] mask_buff)
		{
			if (width != _width || height != _height)
			{
				Create(width, height);
			}
			// Per-direction x and y offsets, in _link_span order.
			int[] array = new int[8] { -1, 0, 1, -1, 1, -1, 0, 1 };
			int[] array2 = new int[8] { -1, -1, -1, 0, 0, 1, 1, 1 };
			AStarCell[] buf = _buf;
			int num4 = _start;
			int num5 = 0;
			for (int i = 0; i < _height; i++)
			{
				for (int k = 0; k < _width; k++)
				{
					AStarCell aStarCell = buf[num4];
					byte block_mask = mask_buff[num5];
					uint num = 0u;
					for (int j = 0; j < 8; j++)
					{
						int num3 = k + array[j];
						int num2 = i + array2[j];
						// Neighbours outside the grid count as 255, so CanPass decides edge moves
						// by the same rule as inner ones.
						byte neighbor_mask = 255;
						bool inside = num2 >= 0 && num2 < height && num3 >= 0 && num3 < width;
						if (inside)
						{
							neighbor_mask = mask_buff[num2 * width + num3];
						}
						bool flag = CanPass(block_mask, neighbor_mask);
						if (!flag)
						{
							num |= CLEAR_MASK_MAP[j];
						}
					}
					aStarCell.mask = block_mask;
					// Bit j set means direction j is allowed. The whole value is replaced, which
					// drops any extra bits and limits applied earlier.
					aStarCell.passable = (~num) & 0xFF;
					num4++;
					num5++;
				}
				num4 += 2;
			}
		}
		/// <summary>
		/// No bounds check is made; only coordinates from -1 up to width or height map onto the
		/// bordered array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AStarCell GetCell(int x, int y)
		{
			int num = _start + y * _rwid + x;
			return _buf[num];
		}
		/// <summary>
		/// Packs the given bit positions into one mask, e.g. M(0, 3, 5) is 1 + 8 + 32 = 41.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static uint M(params int[] args)
		{
			uint num = 0u;
			for (int i = 0; i < args.Length; i++)
			{
				int num2 = args[i];
				num |= 1u << num2;
			}
			return num;
		}
		/// <summary>
		/// Maps any offset to the direction index of its signs, e.g. (5,-2) reads offset2index[2,0]
		/// = 2, the x+1/y-1 diagonal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static int GetIndex(int dx, int dy)
		{
			dx = ((dx > 0) ? 1 : ((dx < 0) ? (-1) : 0)) + 1;
			dy = ((dy > 0) ? 1 : ((dy < 0) ? (-1) : 0)) + 1;
			return offset2index[dx, dy];
		}
		/// <summary>
		/// A cell valued 255 may leave in any direction. Otherwise a step is allowed when the
		/// target value is at most 1 above and at most 2 below the source. Example: from 3, targets
		/// 1..4 pass, and 0 and 5 do not.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CanPass(byte m1, byte m2)
		{
			bool result = true;
			if (m1 != 255)
			{
				int num = m2 - m1;
				result = num >= -2 && num <= 1;
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsValid(int x, int y)
		{
			bool flag = x >= 0 && x < _width && y >= 0 && y < _height;
			return flag;
		}
		/// <summary>
		/// Breadth-first flood from (x0,y0) that returns the first cell of dst_list (flat x,y
		/// pairs) it reaches, so the answer takes the fewest moves, not the lowest weighted cost.
		/// Returns false with (0,0) when none is reached.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FindNearest(int x0, int y0, List<int> dst_list, out int x, out int y)
		{
			// Reserves stamp values: targets get num2, queued cells num4 and expanded cells num5.
			// A neighbour is queued only while its stamp is at most num3.
			uint num = UpdateTime(3u);
			uint num2 = num - 3u;
			uint num3 = num - 2u;
			uint num4 = num - 1u;
			uint num5 = num;
			int i;
			for (i = dst_list.Count; i > 0; i -= 2)
			{
				int num6 = dst_list[i - 2];
				int num7 = dst_list[i - 1];
				int num8 = _start + num6 + num7 * _rwid;
				AStarCell aStarCell = _buf[num8];
				aStarCell.time = num2;
			}
			Queue<AStarCell> queue = new Queue<AStarCell>();
			int num9 = _start + x0 + y0 * _rwid;
			AStarCell aStarCell2 = _buf[num9];
			// A start that is itself a target returns at once, without looking at its moves.
			bool flag = aStarCell2.time == num2;
			bool result;
			if (flag)
			{
				x = aStarCell2.x;
				y = aStarCell2.y;
				result = true;
			}
			else
			{
				aStarCell2.time = num4;
				queue.Enqueue(aStarCell2);
				while (queue.Count > 0)
				{
					AStarCell aStarCell3 = queue.Dequeue();
					AStarCell aStarCell = aStarCell3;
					aStarCell.time = num5;
					int num10 = _start + aStarCell3.x + aStarCell3.y * _rwid;
					uint num11 = 1;
					uint passable = aStarCell3.passable;
					for (int j = 0; j < 8; j++)
					{
						bool flag2 = (num11 & passable) != 0;
						if (flag2)
						{
							int num12 = num10 + _link_span[j];
							AStarCell aStarCell4 = _buf[num12];
							// Neighbours with no allowed move are skipped, including a target
							// whose passable is 0, so such a target is never returned.
							bool flag3 = aStarCell4.passable != 0;
							if (flag3)
							{
								// The target test comes before the queued test, so a target is
								// returned the first time any expanded cell touches it.
								bool flag4 = aStarCell4.time == num2;
								if (flag4)
								{
									x = aStarCell4.x;
									y = aStarCell4.y;
									return true;
								}
								bool flag5 = aStarCell4.time <= num3;
								if (flag5)
								{
									aStarCell4.time = num4;
									queue.Enqueue(aStarCell4);
								}
							}
						}
						num11 <<= 1;
					}
				}
				x = (y = 0);
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Scans the square from (int)in - max_dist to (int)in + max_dist - 1 on each axis, clipped
		/// to the grid, for cells whose byte equals mask. It returns the one closest to the point,
		/// or false with (0,0) when none matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FindNearest(float in_x, float in_y, byte mask, int max_dist, out int out_x, out int out_y)
		{
			out_x = (out_y = 0);
			int num = (int)in_x;
			int num2 = (int)in_y;
			int num3 = num - max_dist;
			int num4 = num + max_dist;
			int num5 = num2 - max_dist;
			int num6 = num2 + max_dist;
			bool flag = num3 < 0;
			if (flag)
			{
				num3 = 0;
			}
			bool flag2 = num4 > _width;
			if (flag2)
			{
				num4 = _width;
			}
			bool flag3 = num5 < 0;
			if (flag3)
			{
				num5 = 0;
			}
			bool flag4 = num6 > _height;
			if (flag4)
			{
				num6 = _height;
			}
			// The 0.5 shift compares the point against cell centres. For in_x 3.2, column 3 scores
			// 0.09 and column 2 scores 0.49, so column 3 wins.
			float f = in_x - 0.5f;
			float f2 = in_y - 0.5f;
			float num11 = float.MaxValue;
			int k = _start + num5 * _rwid + num3;
			// Added after each row to jump past the rest of the bordered row to the next row's
			// first scanned column.
			int num8 = _rwid - (num4 - num3);
			for (int i = num5; i < num6; i++)
			{
				float num14 = (float)i - f2;
				num14 *= num14;
				for (int j = num3; j < num4; j++)
				{
					AStarCell aStarCell = _buf[k++];
					bool flag5 = aStarCell.mask == mask;
					if (flag5)
					{
						float num13 = (float)j - f;
						float num16 = num13 * num13 + num14;
						// Strict less-than keeps the first cell in row-major order on a tie.
						bool flag6 = num16 < num11;
						if (flag6)
						{
							num11 = num16;
							out_x = j;
							out_y = i;
						}
					}
				}
				k += num8;
			}
			bool result = num11 != float.MaxValue;
			return result;
		}
		/// <summary>
		/// Reserves add consecutive stamp values and returns the highest, so every stamp left by an
		/// earlier query is lower than the new ones. Just before the counter would wrap, all cell
		/// stamps are reset to 0 and counting restarts at add.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		uint UpdateTime(uint add)
		{
			uint num2 = _time + add;
			bool flag = num2 > 4294967280u;
			if (flag)
			{
				int num = 0;
				while (num < _count)
				{
					_buf[num].time = 0u;
					num++;
				}
				_time = add;
			}
			else
			{
				_time = num2;
			}
			return _time;
		}
		/// <summary>
		/// Counts the cells reachable from (x0,y0), start included, stopping once the count reaches
		/// max_grid. An invalid start gives 0, and a max_grid of 1 or less gives 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetRange(int x0, int y0, int max_grid)
		{
			int num = 0;
			bool flag = !IsValid(x0, y0);
			int result;
			if (flag)
			{
				result = 0;
			}
			else
			{
				// One stamp value marks queued cells; any stamp below it means the cell has not
				// been seen in this call.
				uint add = UpdateTime(1u);
				int num2 = _start + x0 + y0 * _rwid;
				AStarCell aStarCell = _buf[num2];
				Queue<AStarCell> queue = new Queue<AStarCell>();
				aStarCell.time = add;
				queue.Enqueue(aStarCell);
				while (queue.Count > 0)
				{
					AStarCell aStarCell3 = queue.Dequeue();
					aStarCell3.time = add;
					num++;
					bool flag6 = num >= max_grid;
					if (flag6)
					{
						break;
					}
					int num3 = _start + aStarCell3.x + aStarCell3.y * _rwid;
					uint num4 = 1u;
					uint passable = aStarCell3.passable;
					for (int i = 0; i < 8; i++)
					{
						bool flag3 = (num4 & passable) != 0;
						if (flag3)
						{
							int num5 = num3 + _link_span[i];
							AStarCell aStarCell4 = _buf[num5];
							bool flag4 = aStarCell4.passable != 0;
							if (flag4)
							{
								bool flag5 = aStarCell4.time >= add;
								if (!flag5)
								{
									aStarCell4.time = add;
									queue.Enqueue(aStarCell4);
								}
							}
						}
						num4 <<= 1;
					}
				}
				result = num;
			}
			return result;
		}
		/// <summary>
		/// A* from (x0,y0) to (x1,y1). On success, and when not is_test, pos_list gets the path as
		/// flat x,y pairs reduced to turning points. The result is Ok, TimeOut when max_loop
		/// iterations run out, or Failed. extra_passable enables extra straight moves, and
		/// cut_extra trims the path at the first one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Result Search(int x0, int y0, int x1, int y1, int error, int max_loop, List<int> pos_list, out int used_loops, bool is_test, uint extra_passable, bool cut_extra)
		{
			used_loops = 0;
			bool flag = max_loop <= 0;
			if (flag)
			{
				max_loop = int.MaxValue;
			}
			// Turns error into a heuristic limit that ends the search. 1 gives 0, so only the goal
			// itself counts; 2 gives 5, so a cell one straight step away also counts, but a
			// diagonal neighbour (7) does not.
			error = (error - 1) * 5;
			int num = _start + x0 + y0 * _rwid;
			int num2 = _start + x1 + y1 * _rwid;
			bool flag2 = !IsValid(x0, y0) || !IsValid(x1, y1);
			Result result;
			if (flag2)
			{
				result = Result.Failed;
			}
			else
			{
				bool flag3 = num < 0 || num >= _count || num2 < 0 || num2 >= _count;
				if (flag3)
				{
					result = Result.Failed;
				}
				else
				{
					bool flag4 = num == num2;
					if (flag4)
					{
						// Start equals goal: the path is the start point written twice.
						bool flag5 = !is_test;
						if (flag5)
						{
							pos_list.Clear();
							pos_list.Add(x0);
							pos_list.Add(y0);
							pos_list.Add(x0);
							pos_list.Add(y0);
						}
						result = Result.Ok;
					}
					else
					{
						bool flag6 = _buf[num].passable == 0 || _buf[num2].passable == 0;
						if (flag6)
						{
							result = Result.Failed;
						}
						else
						{
							// A stamp at or below num4 means not seen in this search, num5 marks
							// cells on an open list, and num6 marks closed cells. Closed cells are
							// never reopened.
							uint num3 = UpdateTime(2u);
							uint num4 = num3 - 2u;
							uint num5 = num3 - 1u;
							uint num6 = num3;
							// Each bucket holds cells sharing one f = g + h, filed at num7 plus
							// the f difference, modulo 16.
							List<AStarCell>[] array = GetOpenListBuff();
							int num7 = 0;
							List<AStarCell> list = array[num7];
							AStarCell aStarCell = _buf[num];
							aStarCell.parent = null;
							aStarCell.is_extra = false;
							aStarCell.g = 0;
							aStarCell.h = GetDistance(x0, y0, x1, y1);
							aStarCell.list = list;
							list.Add(aStarCell);
							AStarCell aStarCell2 = null;
							bool flag7 = false;
							int num8 = max_loop;
							bool flag8;
							while (true)
							{
								// Each iteration takes one unit of the budget; num8 is tested
								// before it is decremented.
								flag8 = num8-- > 0;
								if (!flag8)
								{
									break;
								}
								flag8 = list.Count == 0;
								if (flag8)
								{
									// The current bucket is empty, so the scan moves forward
									// circularly to the next non-empty bucket, which holds the
									// next higher f. If all 16 are empty, the open set is
									// exhausted.
									for (int i = 1; i < 16; i++)
									{
										int num9 = (num7 + i) % 16;
										List<AStarCell> list2 = array[num9];
										flag8 = list2.Count > 0;
										if (flag8)
										{
											num7 = num9;
											list = array[num7];
											break;
										}
									}
									flag8 = list.Count == 0;
									if (flag8)
									{
										break;
									}
								}
								AStarCell aStarCell3 = list[0];
								// Cells enter and leave a bucket at index 0, so cells tied on f
								// are expanded newest first.
								list.RemoveAt(0);
								aStarCell3.list = null;
								aStarCell3.time = num6;
								int num10 = _start + aStarCell3.x + aStarCell3.y * _rwid;
								flag8 = num10 == num2 || aStarCell3.h <= error;
								if (flag8)
								{
									aStarCell2 = aStarCell3;
									break;
								}
								int num11 = aStarCell3.g + aStarCell3.h;
								uint num12 = 1u;
								uint passable = aStarCell3.passable;
								for (int j = 0; j < 8; j++, num12 <<= 1)
								{
									bool flag9 = (num12 & passable) == 0;
									bool is_extra;
									int num13;
									AStarCell aStarCell4;
									if (flag9)
									{
										// A move the mask forbids can still be taken when
										// extra_passable is set and the move is straight (90 is
										// the bits of directions 1, 3, 4 and 6). The neighbour
										// must then carry an extra bit, or the current cell must
										// carry one while the neighbour's byte is not 255.
										flag8 = extra_passable != 0 && (num12 & 90u) != 0u;
										if (!flag8)
										{
											continue;
										}
										num13 = num10 + _link_span[j];
										aStarCell4 = _buf[num13];
										flag8 = (aStarCell4.passable & extra_passable) == 0u && (aStarCell4.mask == 255 || (passable & extra_passable) == 0u);
										if (flag8)
										{
											continue;
										}
										is_extra = true;
										// flag7 records that an extra move was taken up; BuildPath
										// trims only when it is set.
										flag7 = true;
									}
									else
									{
										num13 = num10 + _link_span[j];
										aStarCell4 = _buf[num13];
										is_extra = false;
									}
									flag8 = aStarCell4.passable == 0;
									if (flag8)
									{
										continue;
									}
									int num14 = COST_MAP[j];
									bool flag10 = false;
									// First visit in this search: the cell gets its parent, costs
									// and heuristic and is marked open.
									flag8 = aStarCell4.time <= num4;
									if (flag8)
									{
										aStarCell4.time = num5;
										aStarCell4.parent = aStarCell3;
										aStarCell4.is_extra = is_extra;
										aStarCell4.g = aStarCell3.g + num14;
										aStarCell4.h = GetDistance(aStarCell4.x, aStarCell4.y, x1, y1);
										flag10 = true;
									}
									else
									{
										flag8 = aStarCell4.time == num5;
										if (flag8)
										{
											// Already open with a worse g: unlink it from its
											// bucket and file it again. h stays as it is because
											// the cell has not moved.
											flag8 = aStarCell3.g + num14 < aStarCell4.g;
											if (flag8)
											{
												aStarCell4.list.Remove(aStarCell4);
												aStarCell4.list = null;
												aStarCell4.parent = aStarCell3;
												aStarCell4.is_extra = is_extra;
												aStarCell4.g = aStarCell3.g + num14;
												flag10 = true;
											}
										}
									}
									if (flag10)
									{
										// The neighbour's f minus the current f. Step costs of 5
										// or 7 against the 5/7 octile heuristic keep this between
										// 0 and 14, so 16 buckets suffice; anything outside 0..15
										// throws.
										int num15 = aStarCell4.g + aStarCell4.h - num11;
										flag8 = num15 < 0 || num15 >= 16;
										if (flag8)
										{
											string message = string.Format("Sort cost out of range. sx=[{0} {1}], dx=[{2} {3}], p0x=[{4} {5}], p1x=[{6} {7}], sum_g={8}, p1.g={9}, p1.h={10}, diff={11}", new object[]
											{
												x0,
												y0,
												x1,
												y1,
												aStarCell3.x,
												aStarCell3.y,
												aStarCell4.x,
												aStarCell4.y,
												num11,
												aStarCell4.g,
												aStarCell4.h,
												num15
											});
											throw new Exception(message);
										}
										int num16 = (num7 + num15) % 16;
										List<AStarCell> list3 = array[num16];
										list3.Insert(0, aStarCell4);
										aStarCell4.list = list3;
									}
								}
							}
							result = Result.Failed;
							used_loops = max_loop - num8;
							flag8 = aStarCell2 != null;
							if (flag8)
							{
								flag8 = !is_test;
								if (flag8)
								{
									BuildPath(aStarCell2, flag7 && cut_extra, pos_list);
								}
								result = Result.Ok;
							}
							else
							{
								flag8 = num8 <= 0;
								if (flag8)
								{
									result = Result.TimeOut;
								}
							}
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Returns the shared 16 buckets, creating them on first use and emptying them on every
		/// later call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		List<AStarCell>[] GetOpenListBuff()
		{
			List<AStarCell>[] array = s_open_list_buff;
			if (array == null)
			{
				array = new List<AStarCell>[16];
				int i = 0;
				while (i < 16)
				{
					array[i] = new List<AStarCell>();
					i++;
				}
				s_open_list_buff = array;
			}
			else
			{
				int i2 = 0;
				while (i2 < 16)
				{
					array[i2].Clear();
					i2++;
				}
			}
			return array;
		}
		/// <summary>
		/// Follows parent links from the found cell and reverses them into start-to-goal order. It
		/// writes the start, each cell where the direction changes, and the last cell. Example:
		/// (0,0),(1,0),(2,0),(2,1) becomes (0,0),(2,0),(2,1).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void BuildPath(AStarCell c_found, bool cut_extra, List<int> pos_list)
		{
			List<AStarCell> list = s_tmp_cell_list;
			list.Clear();
			AStarCell aStarCell = c_found;
			while (aStarCell != null)
			{
				list.Add(aStarCell);
				aStarCell = aStarCell.parent;
			}
			list.Reverse();
			int num = list.Count;
			bool flag = cut_extra;
			// With cut_extra the path ends just before the first cell entered by an extra move.
			// The start is never marked extra, so at least it remains.
			if (flag)
			{
				for (int i = 0; i < num; i++)
				{
					bool is_extra = list[i].is_extra;
					if (is_extra)
					{
						list.RemoveRange(i, list.Count - i);
						num = list.Count;
						break;
					}
				}
			}
			pos_list.Clear();
			bool flag2 = num > 0;
			if (flag2)
			{
				AStarCell aStarCell2 = list[0];
				pos_list.Add(aStarCell2.x);
				pos_list.Add(aStarCell2.y);
				bool flag3 = num > 1;
				if (flag3)
				{
					bool flag4 = num > 2;
					if (flag4)
					{
						AStarCell aStarCell3 = list[1];
						for (int j = 2; j < num; j++)
						{
							AStarCell aStarCell4 = list[j];
							// The middle cell is kept only when the step into it differs from the
							// step out of it.
							bool flag5 = aStarCell2.x - aStarCell3.x != aStarCell3.x - aStarCell4.x || aStarCell2.y - aStarCell3.y != aStarCell3.y - aStarCell4.y;
							if (flag5)
							{
								pos_list.Add(aStarCell3.x);
								pos_list.Add(aStarCell3.y);
							}
							aStarCell2 = aStarCell3;
							aStarCell3 = aStarCell4;
						}
					}
					aStarCell = list[num - 1];
					pos_list.Add(aStarCell.x);
					pos_list.Add(aStarCell.y);
				}
			}
			list.Clear();
		}
		/// <summary>
		/// Reachability test only: no path is written and no extra moves are used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Result Search(int x0, int y0, int x1, int y1, int error, int max_loop)
		{
			int num;
			return Search(x0, y0, x1, y1, error, max_loop, null, out num, true, 0u, false);
		}
		/// <summary>
		/// ANDs limit_mask into the low 8 move bits of every cell in [x0,x1)×[y0,y1). The OR with
		/// 0xFFFFFF00 leaves the extra bits untouched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyLimit(int x0, int y0, int x1, int y1, uint limit_mask)
		{
			AssertRangeValid(x0, y0, x1, y1);
			limit_mask |= 0xFFFFFF00u;
			int num = _rwid - (x1 - x0);
			int num2 = y0;
			int num3 = _start + x0 + y0 * _rwid;
			while (num2 < y1)
			{
				int num4 = x0;
				while (num4 < x1)
				{
					_buf[num3].passable &= limit_mask;
					num3++;
					num4++;
				}
				num2++;
				num3 += num;
			}
		}
		/// <summary>
		/// Single-cell form of ApplyLimit, without the range check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyLimitFast(int x, int y, uint limit_mask)
		{
			limit_mask |= 0xFFFFFF00u;
			int num = _start + x + y * _rwid;
			_buf[num].passable &= limit_mask;
		}
		/// <summary>
		/// ORs only the bits above the low 8 into cells of the rectangle whose byte is not 255.
		/// These are the bits Search matches against extra_passable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyExtraPassable(int x0, int y0, int x1, int y1, uint extra_mask)
		{
			AssertRangeValid(x0, y0, x1, y1);
			extra_mask &= 0xFFFFFF00u;
			int num = _rwid - (x1 - x0);
			int num2 = y0;
			int num3 = _start + x0 + y0 * _rwid;
			while (num2 < y1)
			{
				int num4 = x0;
				while (num4 < x1)
				{
					AStarCell aStarCell = _buf[num3];
					bool flag2 = aStarCell.mask == 255;
					if (!flag2)
					{
						aStarCell.passable |= extra_mask;
					}
					num3++;
					num4++;
				}
				num2++;
				num3 += num;
			}
		}
		/// <summary>
		/// Throws unless the grid exists and the half-open rectangle lies within it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void AssertRangeValid(int x0, int y0, int x1, int y1)
		{
			bool flag = _buf != null && x0 <= x1 && x1 <= _width && y0 <= y1 && y1 <= _height && x0 >= 0 && y0 >= 0;
			if (!flag)
			{
				string message = string.Format("Range out of buffer. input=[{0} {1} {2} {3}], buf_size=[{4} {5}], buff={6}", new object[]
				{
					x0,
					y0,
					x1,
					y1,
					_width,
					_height,
					_buf
				});
				throw new Exception(message);
			}
		}
		/// <summary>
		/// Throws unless (x,y) lies within 0..width by 0..height, ends included.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void AssertPosValid(int x, int y)
		{
			bool flag = _buf != null && x <= _width && y <= _height && x >= 0 && y >= 0;
			if (!flag)
			{
				string message = string.Format("Position out of buffer. input=[{0} {1}], buf_size=[{2} {3}], buff={4}", new object[]
				{
					x,
					y,
					_width,
					_height,
					_buf
				});
				throw new Exception(message);
			}
		}
		/// <summary>
		/// Octile distance in COST_MAP units: min(|dx|,|dy|) diagonal steps at 7 plus the remainder
		/// at 5. Example: (0,0) to (3,1) gives 1*7 + 2*5 = 17.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static int GetDistance(int x0, int y0, int x1, int y1)
		{
			bool flag = x0 < x1;
			int num, num2;
			if (flag)
			{
				num = x1 - x0;
				num2 = y0 - y1;
			}
			else
			{
				num = x0 - x1;
				num2 = y1 - y0;
			}
			bool flag2 = num2 < 0;
			if (flag2)
			{
				num2 = -num2;
			}
			bool flag3 = num <= num2;
			int result;
			if (flag3)
			{
				result = (num2 - num) * 5 + num * 7;
			}
			else
			{
				int num3 = num - num2;
				result = num3 * 5 + num2 * 7;
			}
			return result;
		}
		/// <summary>
		/// Subtracting _start leaves y*_rwid + x, which splits back into grid coordinates.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetLastPassPos(out int x, out int y)
		{
			int num = _last_pass_id - _start;
			x = num % _rwid;
			y = num / _rwid;
		}
		/// <summary>
		/// Returns false with the end point when the line is clear, or true with the cell where
		/// HasBlock stopped. Any exception is logged and reported as blocked at the start point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetFarest(int x0, int y0, int x1, int y1, out int fx, out int fy, bool dump = false)
		{
			bool result;
			try
			{
				bool flag = HasBlock(x0, y0, x1, y1);
				bool flag2 = !flag;
				if (flag2)
				{
					fx = x1;
					fy = y1;
					result = false;
				}
				else
				{
					GetLastPassPos(out fx, out fy);
					result = true;
				}
			}
			catch (Exception ex)
			{
				int num = _start + y0 * _rwid + x0;
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.AppendFormat("GetFarest error {0} \n", ex);
				stringBuilder.AppendFormat("x0={0} y0={1} x1={2} y1={3} offset={4}\n", new object[]
				{
					x0,
					y0,
					x1,
					y1,
					num
				});
				stringBuilder.AppendFormat("width={0} height={1} rwid={2} buflen={3} start={4}\n", new object[]
				{
					_width,
					_height,
					_rwid,
					_buf.Length,
					_start
				});
				Log.LogError(stringBuilder.ToString(), new object[0]);
				fx = x0;
				fy = y0;
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Walks the line's cells from (x0,y0) toward (x1,y1). Returns true when a cell before the
		/// end lacks the exit bits the line's direction needs, and leaves that cell's index in
		/// _last_pass_id. The end cell's own bits never cause a block, and a zero-length line is
		/// never blocked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasBlock(int x0, int y0, int x1, int y1)
		{
			AStarCell[] buf = _buf;
			int num5 = _start + y0 * _rwid + x0;
			int num = x1 - x0;
			int num2 = y1 - y0;
			int num3 = (num > 0) ? 1 : (-1);
			int num4 = (num2 > 0) ? 1 : (-1);
			num = Math.Abs(num);
			num2 = Math.Abs(num2);
			// num4 becomes a row step in buffer index units.
			num4 *= _rwid;
			_last_pass_id = num5;
			if (num == 0)
			{
				if (num2 == 0)
				{
					return false;
				}
				// Vertical walk: each cell needs the single exit bit toward y+1 (mb) or y-1 (mt).
				uint num6 = (num4 > 0) ? mb : mt;
				for (int i = 0; i <= num2; i++)
				{
					bool flag = (buf[num5].passable & num6) == num6;
					if (!flag)
					{
						_last_pass_id = num5;
						return i < num2;
					}
					num5 += num4;
				}
				return false;
			}
			if (num2 == 0)
			{
				uint num7 = (num3 > 0) ? mr : ml;
				for (int j = 0; j <= num; j++)
				{
					bool flag2 = (buf[num5].passable & num7) == num7;
					if (!flag2)
					{
						_last_pass_id = num5;
						return j < num;
					}
					num5 += num3;
				}
				return false;
			}
			// On any slanted line every cell must allow all three moves of its quadrant: the two
			// straight ones and the diagonal.
			uint num8 = (num3 > 0) ? ((num4 > 0) ? mrb : mrt) : ((num4 > 0) ? mlb : mlt);
			int num9 = 0;
			if (num == num2)
			{
				int num10 = num3 + num4;
				for (int k = 0; k <= num; k++)
				{
					bool flag3 = (buf[num5].passable & num8) == num8;
					if (!flag3)
					{
						_last_pass_id = num5;
						return k < num;
					}
					num5 += num10;
				}
				return false;
			}
			// Steep line: one y step per iteration, with num9 accumulating dx to decide when x
			// also advances. Example (0,0) to (1,3): the walk visits (0,0), (0,1), (0,2), then
			// num9 reaches 3, so x and y both advance to (1,3).
			if (num < num2)
			{
				for (int m = 0; m <= num2; m++)
				{
					bool flag4 = (buf[num5].passable & num8) == num8;
					if (!flag4)
					{
						_last_pass_id = num5;
						return m < num2;
					}
					num9 += num;
					if (num9 >= num2)
					{
						num9 -= num2;
						num5 += num3;
						// When num9 is left non-zero, the cell reached by the x step is tested too
						// before the y step.
						bool flag5 = num9 > 0 && (buf[num5].passable & num8) != num8;
						if (flag5)
						{
							_last_pass_id = num5;
							return m < num2;
						}
					}
					num5 += num4;
				}
				return false;
			}
			// Shallow line: the same scheme with the roles of x and y swapped.
			for (int n = 0; n <= num; n++)
			{
				bool flag6 = (buf[num5].passable & num8) == num8;
				if (!flag6)
				{
					_last_pass_id = num5;
					return n < num;
				}
				num9 += num2;
				if (num9 >= num)
				{
					num9 -= num;
					num5 += num4;
					bool flag7 = num9 > 0 && (buf[num5].passable & num8) != num8;
					if (flag7)
					{
						_last_pass_id = num5;
						return n < num;
					}
				}
				num5 += num3;
			}
			return false;
		}
		/// <summary>
		/// Calls to these helpers are dropped unless ENABLE_TRACE is defined. Text collects in s_sb
		/// only between TraceStart(true) and TraceStop, which logs it.
		/// </summary>
		[Conditional("ENABLE_TRACE"), MethodImpl(MethodImplOptions.NoInlining)]
		static void Trace(object fmt, params object[] args)
		{
			bool flag = s_sb == null;
			if (!flag)
			{
				s_sb.AppendFormat((string)fmt, args);
			}
		}
		[Conditional("ENABLE_TRACE"), MethodImpl(MethodImplOptions.NoInlining)]
		static void TraceStart(bool enabled)
		{
			s_sb = (enabled ? new StringBuilder() : null);
		}
		[Conditional("ENABLE_TRACE"), MethodImpl(MethodImplOptions.NoInlining)]
		static void TraceStop()
		{
			bool flag = s_sb == null;
			if (!flag)
			{
				Log.LogInfo(s_sb.ToString(), new object[0]);
				s_sb = null;
			}
		}
		static StringBuilder s_sb;
	}
}
