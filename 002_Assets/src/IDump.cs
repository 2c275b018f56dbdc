using System.Text;

// 可以把自己的状态输出到调试信息
public interface IDump
{
    void Dump(StringBuilder sb, string sp);
}
