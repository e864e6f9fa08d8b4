/*
 * Moves a product model toward the points of a building line and gives it a fixed lifetime. Use
 * spawns the model by modelID and sets maxTime. Each m_Update steps the model toward the nearest
 * TransformProxy of the line group for pathID, snaps it onto that proxy when close, and bends and
 * turns the line's proxies around it. Recycle pools the view when the time runs out, and canUse
 * stays true from Use until Recycle or a lost model.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public partial class ProductView
{
    public void Recycle()
    {
        this.canUse = false;
        this.curTime = 0f;
        this.station = null;
        // Back under the key it was made with (MachineEntranceView, StationView).
        ObjectHandler.RecycleDynamicObject<ProductView>("View/Maps/ProductView_00", this);
    }

    public void Use(int _pathID, int modelID)
    {
        this.pathID = _pathID;
        this.go = ObjectHandler.CreateDynamicObject<GameObject>(string.Format("Prefab/Product/Product_Box_Brick_0{0}", modelID));
        this.baseSpeed = DataHandler.Instance.ConstantData.machineProductMaxTime / 2;
        // Lifetime is speed plus half of machineProductMaxTime; for example, 1 plus 4 / 2 gives 3
        // seconds.
        this.maxTime = this.speed + this.baseSpeed;
        this.canUse = true;
    }

    public void m_Update()
    {
        // A missing model only turns canUse off; the view is not recycled.
        if (this.go == null)
        {
            this.canUse = false;
            return;
        }
        // A pathID of -1 has no line: the product is recycled and goes no further.
        if (this.pathID == -1)
        {
            this.Recycle();
            return;
        }
        this.curTime += Time.deltaTime;
        if (this.curTime >= this.maxTime)
        {
            // Recycle leaves go set, so the model can still be reset afterwards.
            this.Recycle();
            this.go.transform.localPosition = new Vector3(0f, 0f, 0f);
            return;
        }
        // The group's proxies are sorted by distance to the model each frame, so list[0] is the
        // nearest. The group needs at least one proxy, because list[0] is read.
        List<TransformProxy> list = (from _proxy in ObjectHandler.FindAllDynamicObjectGroup<TransformProxy>(string.Format("Building/Line/BuildingLine_{0}", this.pathID))
                                     orderby Vector3.Distance(_proxy.transform.position, this.go.transform.position)
                                     select _proxy).ToList<TransformProxy>();
        // MoveTowards never passes the target, so the model stops on the nearest proxy.
        this.go.transform.position = Vector3.MoveTowards(this.go.transform.position, list[0].transform.position, Time.deltaTime * this.speed);
        // Snaps to the nearest proxy once within 0.05 in local x and z, unless that proxy is also
        // the farthest, as on a one-proxy line.
        if ((this.go.transform.localPosition.x > list[0].transform.localPosition.x - 0.05f && this.go.transform.localPosition.x < list[0].transform.localPosition.x + 0.05f) && (this.go.transform.localPosition.z > list[0].transform.localPosition.z - 0.05f && this.go.transform.localPosition.z < list[0].transform.localPosition.z + 0.05f) && list[0] != list[list.Count - 1])
        {
            this.go.transform.localPosition = new Vector3(list[0].transform.localPosition.x, list[0].transform.localPosition.y, list[0].transform.localPosition.z);
        }
        // Each pass reads proxies i to i + 3, so the pass count is the proxy count minus 4, but
        // not below 0; for example, 6 proxies give 2 passes.
        int num = Mathf.Clamp(list.Count - 1 - 3, 0, int.MaxValue);
        for (int i = 0; i < num; i++)
        {
            Vector3 position = list[i + 3].transform.position - list[i + 1].transform.position;
            Vector3 position2 = list[i].transform.position - list[i + 2].transform.position;
            // When both spans reach beyond 0.05 in x or z, proxy i + 3 is pulled onto the segment
            // from i + 2 toward i + 1. The fraction is the model's relative distance, clamped to
            // 0.25–0.95, and 0.05 is cut off the segment's end.
            if ((position.x > 0.05f || position.x < -0.05f || position.z > 0.05f || position.z < -0.05f) && (position2.x > 0.05f || position2.x < -0.05f || position2.z > 0.05f || position2.z < -0.05f))
            {
                Vector3 a = list[i + 1].transform.position - list[i + 2].transform.position;
                float d = Mathf.Clamp(Vector3.Distance(this.go.transform.position, list[i + 2].transform.position) / Vector3.Distance(list[i + 1].transform.position, list[i + 2].transform.position), 0.25f, 0.95f);
                Vector3 a2 = a - a.normalized * 0.05f;
                Vector3 b = list[i + 2].transform.position + a2 * d;
                list[i + 3].transform.position = b;
            }
            // Rotations are only set while fastestSpeed is 0, and with 10 or more passes only on
            // every tenth pass, such as passes 0, 10 and 20 of 25.
            if ((num < 10 || i % 10 == 0) && Mathf.Approximately(this.fastestSpeed, 0f))
            {
                if (position.x > 0.05f || position.x < -0.05f || position.z > 0.05f || position.z < -0.05f)
                {
                    list[i + 3].transform.rotation = Quaternion.LookRotation(position);
                }
                if (position2.x > 0.05f || position2.x < -0.05f || position2.z > 0.05f || position2.z < -0.05f)
                {
                    list[i + 1].transform.rotation = Quaternion.LookRotation(position2);
                }
            }
        }
    }

    public GameObject go;

    private StationView station;

    public bool canUse;

    private float curTime;

    private float maxTime;

    private float speed;

    private float baseSpeed;

    public int pathID;

    public float fastestSpeed;
}
