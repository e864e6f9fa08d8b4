// Token: 0x0200011C RID: 284
public enum ProductAnimType
{
	// Token: 0x04000645 RID: 1605
	Unload,
	// Token: 0x04000646 RID: 1606
	SpawnSand,
	// Token: 0x04000647 RID: 1607
	StopSpawn,
	// Token: 0x04000648 RID: 1608
	EndUnload,
	// The crane's steps (MachineCtrlView.AnimatorEvent): start idle entrances, reload producing
	// ones, hand bricks to the targeted truck, roll for a base brick.
	Spawn,
	Start,
	Hide,
	Loop
}
