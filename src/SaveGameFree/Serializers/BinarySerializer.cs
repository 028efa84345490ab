/*
 * Writes an object as the UTF-8 bytes of its JsonUtility JSON and reads it back the same way. The
 * file is opened outside the try blocks, so a failure to open reaches the caller. Errors while
 * writing or parsing are logged, and in that case Deserialize returns default(T).
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

namespace SaveGameFree.Serializers
{
	/// <summary>
	/// Works on binary serializing
	/// </summary>
	public class BinarySerializer : ISerializer
	{
		public void Serialize (object obj, string filePath)
		{
			FileStream fileStream = File.Create (filePath);

			try
			{
				byte[] bytes = Encoding.UTF8.GetBytes (JsonUtility.ToJson (obj));
				fileStream.Write (bytes, 0, bytes.Length);

			} catch (Exception e)
			{
				Debug.LogException (e);
			}
			fileStream.Close ();
		}

		public T Deserialize<T> (string filePath)
		{
			FileStream fileStream = File.OpenRead (filePath);

			T serializedObj = default(T);

			try
			{
				StreamReader streamReader = new StreamReader (fileStream, Encoding.UTF8);
				serializedObj = JsonUtility.FromJson<T> (streamReader.ReadToEnd ());
			} catch (Exception e)
			{
				Debug.LogException (e);
			}
			fileStream.Close ();

			return serializedObj;
		}
	}
}
