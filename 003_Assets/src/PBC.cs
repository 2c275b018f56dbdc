using PBBase;

public class PBC
{
	public static bool PB_PROTOBUF_ENABLE_PBC;
	public static bool PBC_ENABLE_DEBUG_BIN_PKG;

    static PBC()
    {
		PB_PROTOBUF_ENABLE_PBC = true;
		PBC_ENABLE_DEBUG_BIN_PKG = true;
    }
}
