/*
 * Holds a single integer constant that identifies the protocol version.
 */
namespace entity
{
public class ProtoDefs {
	public const int PROTO_VER_ID = 2016030101;
}

}
