// Token: 0x02000010 RID: 16
public interface SingularConversionValueUpdatedHandler
{
	// Token: 0x06000032 RID: 50
	void OnConversionValueUpdated(int value);
}
