/*
 * Two integers, a write position and a maximum size, with nothing here keeping write_pos below
 * max_size.
 */
namespace entity
{
  public class RobotBuffer
  {
    public int write_pos;
    public int max_size;
  }
}
