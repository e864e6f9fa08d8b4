using System.Collections;

public class Launch : SingletonMonoBehavior<Launch>
{
	/// <summary>
	/// Public field, so Unity serializes it and shows it in the Inspector.
	/// </summary>
	public bool init;

	/// <summary>
	/// Unity finds these message methods by name, so being private does not stop the calls.
	/// </summary>
	private void Awake() {
	}

	private void JsonCallback() {
	}

	private void Start() {
	}

	private IEnumerator InitClient() {
        return default;
    }

	private void InitLogic() {
	}

	private void Update() {
	}

	private void OnApplicationQuit() {
	}

	/// <summary>
	/// Unity passes false when the application loses focus.
	/// </summary>
	private void OnApplicationFocus(bool focus) {
	}

	private void SaveData() {
	}
}
