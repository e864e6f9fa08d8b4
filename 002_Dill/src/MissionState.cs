// Token: 0x020000D0 RID: 208
public enum MissionState
{
	// Token: 0x040004CA RID: 1226
	Idle,
	// Token: 0x040004CB RID: 1227
	Doing,
	// Token: 0x040004CC RID: 1228
	Complete,
	// The names the mission code uses: not reached yet, reached and waiting to be claimed.
	NotComplete = Idle,
	Completing = Doing
}
