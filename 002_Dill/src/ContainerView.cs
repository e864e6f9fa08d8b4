using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 管理者: the trucks (box and model data) and excavators of an area, for the loop-path layout.
/// </summary>
public class ContainerView : MonoBehaviour
{
    public class TruckItem
    {
        public Transform truckBox;
        public TruckGroup truckData;
    }

    public class TruckContainer
    {
        public List<TruckItem> truckList = new List<TruckItem>();
    }

    public class ExcaContainer
    {
        public List<ExcavatorView> excavatorList = new List<ExcavatorView>();
    }

    public TruckContainer truckContainer = new TruckContainer();
    public ExcaContainer excaContainer = new ExcaContainer();
}
