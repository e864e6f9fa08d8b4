using UnityEngine;

// Token: 0x02000083 RID: 131
public class SandGroup
{
	// Token: 0x040002FA RID: 762
	public GameObject go;

	// Token: 0x040002FB RID: 763
	public SandGroupView view;
}
