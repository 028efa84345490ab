using UnityEngine;

namespace SaveGameFree
{
	public class Demo : MonoBehaviour {
	
	}

	/// <summary>
	/// First define the GameData you want to save
	/// </summary>
	[System.Serializable]
	public class GameData
	{
		/// <summary>
		/// This is the only saved field. ToString gives the text logged when an instance reaches
		/// the save or load handlers.
		/// </summary>
		public int cardCount;
			
			public override string ToString ()
			{
					return string.Format ("[GameData] card Count: {0}", cardCount);
			}
	}
}
