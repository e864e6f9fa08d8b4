using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain class, not a component. It outlives go if that object is destroyed, and Unity never calls
/// its methods by itself.
/// </summary>
public class ManagerPanelView {
	// Fields
	public GameObject go; // 0x8
	private Image imgBG; // 0xC
	private Image imgIconBG; // 0x10
	private Image imgIcon; // 0x14
	private Image imgTip; // 0x18
	private Transform SkillsTr; // 0x1C
	private Transform AddMgrTr; // 0x20
	private Transform Slider; // 0x24
	private Image imgFill; // 0x28
	private Text txtLv; // 0x2C
	private Text txtPiece; // 0x30
	private Button button; // 0x34
	private List<Image> skillList; // 0x38
	private ManagerPosInfo posInfo; // 0x3C
	private ManagerCardInfo cardInfo; // 0x40
	
	// Methods

	// RVA: 0x73E740 Offset: 0x73E740 VA: 0x73E740
	public void SetPosInfo(ManagerPosInfo _posInfo) {
		
	}

	// RVA: 0x73E77C Offset: 0x73E77C VA: 0x73E77C
	public void RefreshMgr() {
		
	}

	// RVA: 0x73EF6C Offset: 0x73EF6C VA: 0x73EF6C
	public void ClearData() {
		
	}

	// RVA: 0x73F060 Offset: 0x73F060 VA: 0x73F060
	public void OnClick() {
		
	}

}
