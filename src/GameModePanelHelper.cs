/*
 * Enables the label for a mode string: Assault and singleAssault share assaultText, and any other
 * string enables pveText. No label is disabled here.
 */
using UnityEngine;

public class GameModePanelHelper : MonoBehaviour
{
	public UnityEngine.UI.Text pvpText;
	public UnityEngine.UI.Text pveText;
	public UnityEngine.UI.Text assaultText;

	public void ChangeMode(string mode)
	{
		switch (mode) 
		{
		case "Assault":
			assaultText.enabled = true;
			break;
		case "singleAssault":
			assaultText.enabled = true;
			break;
		case "PVP":
			pvpText.enabled = true;
			break;
		default: //"PVE"
			pveText.enabled = true;
			break;
		}
	}
}
