/*
 * One price-plan product in subscription replies: code, group, usage code, name and description.
 */
namespace Evdevio.Message.Service
{
    public class PricePlanProduct
    {
        public string productCode;
        public string productGroup;
        public string productUsageCode;
        public string productName;
        public string productDesc;
    }
}
