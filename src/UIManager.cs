using UnityEngine;

/// <summary>
/// Plays the click sound of the screens' buttons.
/// </summary>
public class UIManager : MonoBehaviour
{
	public AudioSource clickSound;

	public void clickPlay()
	{
		clickSound.Play();
	}
}
