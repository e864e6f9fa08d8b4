// Token: 0x0200009B RID: 155
public enum TruckPathType
{
	// Token: 0x0400037B RID: 891
	Transport,
	// Token: 0x0400037C RID: 892
	Exit,
	// The office path pieces TruckCtrlView lays out by truck count.
	ToMiddle,
	MiddletoRight,
	RightMiddle,
	MiddletoLeft,
	MiddletoLefttop,
	LefttoLeftDown,
	RighttoRightDown,
	MiddletoRighttop,
	LeftMiddle
}
