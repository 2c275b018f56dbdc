/*
 * Plain data record grouping an id with untyped lists of nodes, pet ids and horse ids.
 */
using System.Collections;

public class FakePlayerAction
{
    public int id;
    public ArrayList appear_nodes;
    public ArrayList nodes;
    public ArrayList end_nodes;
    public ArrayList pet_ids;
    public ArrayList horse_ids;
}
