/*
 * Plain data holder for a grid cell: coordinates, integer costs, flags, a parent link and a list
 * of other cells.
 */
using System.Collections.Generic;

namespace findpath
{
    public class AStarCell
    {
        public int x;

        public int y;

        public uint time;

        public uint passable;

        public byte mask;

        public AStarCell parent;

        public int g;

        public int h;

        public bool is_extra;

        public List<AStarCell> list;

    }
}
