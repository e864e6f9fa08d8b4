/*
 * IsAttEnabled always returns false, without checking platform or state.
 */
namespace LorraVia.Bundles.Internal.IdfaAuthorization
{
    public static class IdfaAuthorizationUtils
    {
        public static bool IsAttEnabled()
        {
            return false;
        }
    }
}
