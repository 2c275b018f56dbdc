/*
 * Holds one ring's state as public fields. Four of them are object-typed and must be cast on read,
 * and tupostatus and status are plain ints with no range check.
 */
namespace entity
{
  public class Ring
  {
    public int level;
    public object active_indexes;
    public int tupostatus;
    public int status;
    public object added_attr;
    public object added_jlattr;
    public int weid;
    public int jllv;
    public int jlexp;
    public object jlconf;
  }
}
