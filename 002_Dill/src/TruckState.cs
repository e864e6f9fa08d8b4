// Token: 0x0200009F RID: 159
public enum TruckState
{
	// Token: 0x040003B3 RID: 947
	Idle,
	// Token: 0x040003B4 RID: 948
	FindExcavator,
	// Token: 0x040003B5 RID: 949
	ToExcavator,
	// Token: 0x040003B6 RID: 950
	Loading,
	// Token: 0x040003B7 RID: 951
	ToTransport,
	// Token: 0x040003B8 RID: 952
	Transport,
	// Token: 0x040003B9 RID: 953
	Unloading,
	// Token: 0x040003BA RID: 954
	Exit,
	// The states the movement bodies use: drive the loop (FreeWalk), drive to the excavator
	// (ToDrift), load there (Drift), turn away from it (DriftToExcavator); the rest name legs of
	// the office paths.
	FreeWalk,
	ToDrift,
	Drift,
	DriftToExcavator,
	LtoM,
	MtoR,
	RtoM,
	MtoL,
	MtoLtop,
	LtopToL,
	RtopToR,
	RtoRtop
}
