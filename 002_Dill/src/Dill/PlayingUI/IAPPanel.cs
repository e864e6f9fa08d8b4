using FAS;
using UnityEngine;

namespace Dill.PlayingUI
{
    /// <summary>
    /// Shop list of in-app purchase offers.
    /// </summary>
    public class IAPPanel : ShopGroupPanel
    {
        public override void Init()
        { }
        public override void RefreshList()
        { }
    }
}
