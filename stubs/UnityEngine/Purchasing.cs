// Stand-in for Unity IAP's Windows store interface, as far as part 001 names it.
namespace UnityEngine.Purchasing
{
    public interface IWindowsIAP
    {
    }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }
}
