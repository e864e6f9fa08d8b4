using Dill.BaseData;
using Dill.Function;
using UnityEngine;

namespace Dill.PlayingUI
{
    /// <summary>
    /// An offer item bound to one IAPData record.
    /// </summary>
    public class IAPView : GroupItemView
    {
        private IAPData iapData;
        public override void Init(GameObject _go)
        { }

        public void SetIAPData(IAPData _iapData)
        { }

        public override void Refresh()
        { }

        public override void OnClick()
        { }
        /// <summary>
        /// Receives only a success flag from the purchase flow, with no failure detail.
        /// </summary>
        private void Callback(bool isSuccess)
        { }
    }
}
