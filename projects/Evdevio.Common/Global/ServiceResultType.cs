/*
 * Result types; DTS_HNS_PRINTING (12) equals DTS_PRINTING plus HNS_PRINTING (4 + 8).
 */
namespace Evdevio.Global
{
    public enum ServiceResultType
    {
	    UNKNOWN = 0,
	    
	    DTS_ENVL_DATA = 1,
	    DTS_ENVL_IMG = 2,

        DTS_PRINTING = 4,
        HNS_PRINTING = 8,
        DTS_HNS_PRINTING = 12,
        DTS_ENVL_PRINTING = 16

    }
}
