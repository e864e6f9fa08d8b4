/// <summary>
/// T is the concrete window type, so each window gets its own static instance_ field, because
/// statics are per closed generic type. It is set when the window is made under the UI root.
/// </summary>
public abstract class BaseWindowWrapper<T> : BaseWindow where T : BaseWindow
{
	private static T instance_;

	public static T Instance
	{
		get
		{
			return instance_;
		}
	}

	protected virtual void Awake()
	{
		instance_ = this as T;
	}

	protected virtual void OnDestroy()
	{
		if (instance_ == this)
			instance_ = null;
	}
}
