using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row in the sand upgrade list. The click and ad handlers are left empty on purpose, so the
/// row is display only.
/// </summary>
public class SandUpgradeView : UpgradeView
{
    public SandData data;

    public override void Init(GameObject _go)
    {
        itemGo = _go;

        base.Init(_go);

        lineTr = MyTool.FindChildGameObject(itemGo, "Line").transform;
    }

    public void SetData(SandData _data)
    {
        data = _data;

        // Refresh runs here without the open flag; the window calls Refresh(open) again right
        // after.
        Refresh();
    }

    public override void ClearData()
    {
        base.ClearData();

        isTutorial = false;
    }

    public override void OnUpgradeClick()
    {
    }

    public override void OnResearchClick()
    {
    }

    public override void OnFreeClick()
    {
    }

    public override void SuccessAD()
    {
    }

    public override void Refresh(bool open = false)
    {
        base.Refresh();

        if (data == null)
        {
            return;
        }

        imgSand.sprite = ResourceManager.Instance.LoadSprite(data.imgName);
        txtTitle.text = Language.Instance.GetForId(data.titleText);

        lineTr.gameObject.SetActive(false);

        RefreshInfo();
    }

    private void RefreshInfo()
    {
        // The dictionary lookup runs before the level check, so nextLevelId must be a valid key
        // even at max level or this throws.
        SandData nextSd = SandUpgradeManager.Instance.sandDataDict[data.nextLevelId];

        txtCurInfo.text = string.Format("Sand Production: {0}/s", data.bagDate);
        // Max level is taken as the dictionary count minus one; with 5 entries, levels 0 to 3 show
        // the next rate and level 4 shows MAX.
        if (data.level < SandUpgradeManager.Instance.sandDataDict.Count - 1)
        {
            txtNextInfo.text = string.Format("Next Level: {0}/s", nextSd.bagDate);
        }
        else
        {
            txtNextInfo.text = "MAX";
        }
    }

    public override void RefreshBtn()
    {
        // Both buttons are disabled and the coin, research and free parts are hidden before the
        // base refresh runs.
        upgradeButton.interactable = researchButton.interactable = false;

        cointInfo.SetActive(false);
        researchObj.SetActive(false);
        freeObj.SetActive(false);
        txtUpgradePrice.gameObject.SetActive(true);

        base.RefreshBtn();
    }
}
