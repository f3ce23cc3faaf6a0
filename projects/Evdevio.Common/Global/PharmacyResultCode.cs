namespace Evdevio.Global
{
    /// <summary>
    /// The reason codes answered to the dispensing software; the number is the one in each name.
    /// </summary>
    public enum PharmacyResultCode
    {
        PC_ERR_00_UNKNOWN = 0,
        PC_ERR_01_AUTH_FAIL = 1,
        PC_ERR_03_NO_SERVICE = 3,
        PC_ERR_10_COMMUNICATION_FAILURE = 10,
        PC_ERR_13_TIMEOUT = 13,
    }
}
