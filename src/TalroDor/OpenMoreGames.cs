using UnityEngine;

namespace TalroDor
{
	public class OpenMoreGames : MonoBehaviour 
	{
		/// <summary>
		/// Called by a button. Application.OpenURL opens the page outside the app, in the device's
		/// browser.
		/// </summary>
		public void OnClicked()
		{
	       //Link unity3d web publisher page	
             Application.OpenURL ("http://publisher.example/more-games");
		}
		


	}
}
