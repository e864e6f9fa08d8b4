/*
 * Writes the selected indexes of the two dropdowns into the text field as "first-second", for
 * example "2-0", when the button is clicked.
 */
using TMPro;
using UnityEngine;

public class DropdownSample : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI text;

	[SerializeField]
	private TMP_Dropdown dropdownWithoutPlaceholder;

	[SerializeField]
	private TMP_Dropdown dropdownWithPlaceholder;

	public void OnButtonClick()
	{
		this.text.SetText(string.Format("{0}-{1}", this.dropdownWithoutPlaceholder.value, this.dropdownWithPlaceholder.value));
	}
}
