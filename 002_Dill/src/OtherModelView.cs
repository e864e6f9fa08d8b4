/*
 * Flags a model view as other on Init and wraps given transforms as its pieces.
 */
using System.Collections.Generic;
using UnityEngine;

public class OtherModelView : BuildingModelView
{
    public override void Init()
    {
        isOther = true;
    }

    public void SetPiece(List<Transform> list)
    {
        pieceList = list.ConvertAll(tr => new BuildingModelPiece { tr = tr });
    }
}
