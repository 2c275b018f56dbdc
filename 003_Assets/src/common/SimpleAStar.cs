/*
 * Finds the cheapest route through a directed graph of integer-keyed nodes. AddLink builds the
 * graph one one-way edge at a time. FindPath runs a uniform-cost search with no heuristic,
 * expanding the open node with the smallest accumulated distance each time. The per-search fields
 * of every node are reset at the start of each FindPath, so the graph can be searched again after
 * more links are added.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// A*算法. 为简单实现，每步节点扩展搜索量为1格，因此对地图网格没有依赖。
/// </summary>
public class SimpleAStar {
	/// <summary>
	/// Holds a graph node and its per-search bookkeeping. linked_node and linked_dist are parallel
	/// lists, so index i of each describes the same outgoing edge.
	/// </summary>
	private class NodeInfo {
		public int id;
		public List<NodeInfo> linked_node;
		public List<float> linked_dist;
		public NodeState state;

		public NodeInfo parent;
		public float dist;
		
		public NodeInfo() {
		}
	}

	private enum NodeState : int {
		None = 0,
		Open,
		Closed,
	}
	
	Dictionary<int, NodeInfo> node_map = new Dictionary<int, NodeInfo>();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddLink(int src, int dst, float dist) {
		NodeInfo src_info, dst_info;
		// Self-loops and weights of zero or less are rejected. Positive weights are what allow an
		// expanded node to be closed for good.
		if (src == dst || dist <= 0f) {
			throw new Exception("SimpleAStar.AddLink: dist < 0");
		}
		src_info = GetNode(src, true);
		dst_info = GetNode(dst, true);
		// Only the forward edge is stored, so a two-way connection needs two calls. A second link
		// for the same ordered pair throws instead of replacing the weight.
		if (src_info.linked_node.Find((x) => x.id == dst) == null) {
			// 添加正向指针即可。
			src_info.linked_node.Add(dst_info);
			src_info.linked_dist.Add(dist);
		} else {
			throw new Exception("SimpleAStar.AddLink: link exists");
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool FindPath(int start, int end, out List<int> out_path, out float out_dist) {
		List<NodeInfo> open_list;
		NodeInfo cur_info, tmp_info;
		int i;
		float dist;

		// 初始化
		foreach (var item in node_map.Values) {
			item.state = NodeState.None;
			item.parent = null;
			item.dist = 0f;
		}
		// If start was never linked, GetNode returns null and reading id throws. An unknown end
		// lets the search run out and return false.
		start = GetNode(start, false).id;
		cur_info = node_map[start];
		open_list = new List<NodeInfo>();
		while (cur_info != null) {
			// end点扩展到了,可以退出了
			if (cur_info.id == end) {
				// 路径追回
				out_path = new List<int>();
				// If start equals end, the result is a one-node path with distance 0. Example with
				// links 1->2 (5), 1->3 (2) and 3->2 (1): expanding 1 opens 3 at 2 and 2 at 5, then
				// expanding 3 lowers 2 to 3, so the path is [1,3,2] with distance 3.
				out_dist = cur_info.dist;
				while (cur_info != null) {
					out_path.Add(cur_info.id);
					cur_info = cur_info.parent;
				}
				// 反序得到路径
				out_path.Reverse();
				return true;
			}

			for (i = 0; i < cur_info.linked_node.Count; i++) {
				float dist_cur_next;
				tmp_info = cur_info.linked_node[i];
				dist_cur_next = cur_info.linked_dist[i];
				dist = cur_info.dist + dist_cur_next;
				if (tmp_info.state == NodeState.Open) {
					if (dist < tmp_info.dist) {
						// 更新时，先从老列表中摘除，再插入到新列表中
						open_list.Remove(tmp_info);
						tmp_info.dist = dist;
						tmp_info.parent = cur_info;
						AddToOpenList(open_list, tmp_info);
					}
				} else if (tmp_info.state == NodeState.None) {
					tmp_info.state = NodeState.Open;
					tmp_info.parent = cur_info;
					tmp_info.dist = dist;
					AddToOpenList(open_list, tmp_info);
				}
			}
			cur_info.state = NodeState.Closed;

			// 获取最优开启节点
			if (open_list.Count > 0) {
				cur_info = open_list[0];
				open_list.RemoveAt(0);
			} else {
				cur_info = null;
			}
		}

		// 未找到路径
		out_path = null;
		out_dist = 0f;
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private NodeInfo GetNode(int id, bool create_new) {
		NodeInfo info;
		if (!node_map.TryGetValue(id, out info)) {
			info = null;
		}
		if (info == null) {
			if (create_new) {
				info = new NodeInfo();
				node_map.Add(id, info);
				info.id = id;
				info.linked_node = new List<NodeInfo>();
				info.linked_dist = new List<float>();
			}
		}
		return info;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void AddToOpenList(List<NodeInfo> open_list, object node) {
		int i;
		for (i = 0; i < open_list.Count; i++) {
			NodeInfo tmp = open_list[i];
			// Keeps the list sorted by ascending dist. Because of <=, a node goes ahead of
			// existing nodes with equal distance, so among ties the newest is expanded first.
			if (((NodeInfo)node).dist <= tmp.dist) {
				break;
			}
		}
		open_list.Insert(i, (NodeInfo)node);
	}
}
