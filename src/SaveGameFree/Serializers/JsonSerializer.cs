using UnityEngine;
using System.IO;
using System;

namespace SaveGameFree.Serializers
{
	/// <summary>
	/// Converts game data into json format
	/// </summary>
	public class JsonSerializer : ISerializer
	{
		public void Serialize (object obj, string filePath)
		{
			string json = JsonUtility.ToJson (obj);

			try
			{

				//Encoding and decoding method is commonly used by the game developers.
				// Remove it if you want.
				//  Do not remove the System.Convert.ToBase64String(objectToJson) . 
				//Otherwise you wont be able to read the saved data.

				byte[] objectToJson = System.Text.Encoding.UTF8.GetBytes (json);
				// The file holds Base64 of the UTF-8 JSON. A 15-character JSON such as
				// {"cardCount":3} becomes 20 Base64 characters.
				json = System.Convert.ToBase64String (objectToJson);

				// WriteAllText replaces any existing file.
				File.WriteAllText (filePath, json);
			} 
			catch (Exception e)
			{
					Debug.LogException (e);
			}
		}
		
    public T Deserialize<T>(string filePath)
    {
        T serializedObj = default(T);

        try
        {
            // Reading must mirror the encoding. Plain JSON fails FromBase64String, and like a
            // missing file that is logged and default(T) is returned.
            string json = File.ReadAllText(filePath);

            //Encoding and decoding method is commonly used by the game developers.
            // Remove it if you want.

            byte[] objectToJson = Convert.FromBase64String (json);
            json = System.Text.Encoding.UTF8.GetString(objectToJson);

            serializedObj = JsonUtility.FromJson<T>(json);
        } 
        catch (Exception e)
        {
						Debug.LogException (e);
				}

        return serializedObj;
    }
}
}
