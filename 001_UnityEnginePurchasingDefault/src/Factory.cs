/*
 * Declares a static factory method whose return type is IWindowsIAP.
 */
using UnityEngine.Purchasing;

namespace UnityEngine.Purchasing.Default {
    public class Factory {
        public static IWindowsIAP Create(bool mocked) {
            return null;
        }
    }
}
