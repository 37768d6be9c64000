/*
 * Gives UI buttons a Quit method; Application.Quit closes a built player and does nothing in the
 * editor.
 */
using UnityEngine;

public class QuitApplication : MonoBehaviour 
{
	public void Quit()
	{
		Application.Quit ();
	}
}
