using UnityEngine;
using System.IO;
using SaveGameFree.Serializers;

namespace SaveGameFree
{
	public interface ISerializer
	{
		void Serialize (object obj, string filePath);

		T Deserialize<T> (string filePath);
	}

	public enum FormatType
	{
		JSON,
		XML,
		Binary
	}

	/// <summary>
	/// Saves and loads objects as files under Application.persistentDataPath, in the format picked
	/// by Initialize.
	/// </summary>
	public static class Saver
	{
		public static event System.Action<object> OnSaved;
		public static event System.Action<object> OnLoaded;

		static ISerializer serializer;

		public static void Initialize (FormatType format)
		{
			switch (format)
			{
				case FormatType.XML: serializer = new SaveGameFreeXmlSerializer (); break;
				case FormatType.Binary: serializer = new BinarySerializer (); break;
				default: serializer = new JsonSerializer (); break;
			}
		}

		public static void Save<T> (T obj, string fileName)
		{
			Directory.CreateDirectory (Application.persistentDataPath);
			serializer.Serialize (obj, Path.Combine (Application.persistentDataPath, fileName));
			OnSaved?.Invoke (obj);
		}

		/// <summary>
		/// Where nothing was saved under that name, or the serializer could not read it, a new T is
		/// returned and OnLoaded is not raised.
		/// </summary>
		public static T Load<T> (string fileName) where T : new()
		{
			string filePath = Path.Combine (Application.persistentDataPath, fileName);
			T obj = File.Exists (filePath) ? serializer.Deserialize<T> (filePath) : default (T);
			if (obj == null)
			{
				return new T ();
			}
			OnLoaded?.Invoke (obj);
			return obj;
		}
	}
}
