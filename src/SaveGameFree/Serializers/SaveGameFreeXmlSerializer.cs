/*
 * Saves and loads objects as XML with XmlSerializer. Every exception, including a missing file, is
 * logged, and Deserialize then returns default(T).
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using System;
using System.Xml;

namespace SaveGameFree.Serializers
{
	public class SaveGameFreeXmlSerializer : ISerializer
	{
			public void Serialize (object obj, string filePath)
			{
					try
					{
							// The serializer is built for the runtime type of obj, so a derived
							// object is written with its own members. A null obj throws here and
							// is logged.
							XmlSerializer xmlSerializer = new XmlSerializer (obj.GetType ());
							using FileStream fileStream = File.Create (filePath);

							xmlSerializer.Serialize (fileStream, obj);

							fileStream.Close ();
					} 
					catch (Exception e)
					{
							Debug.LogException (e);
					}
			}

			public T Deserialize<T> (string filePath)
			{
					T serializedObj = default(T);
					try
					{
							XmlSerializer xmlSerializer = new XmlSerializer (typeof(T));
							using FileStream fileStream = File.OpenRead (filePath);
							XmlReaderSettings readerSettings = new XmlReaderSettings ();
							// With DTDs prohibited and no resolver set, a file that contains a
							// DOCTYPE fails to read, and the catch returns default(T).
							readerSettings.DtdProcessing = DtdProcessing.Prohibit;
							readerSettings.XmlResolver = null;
							XmlReader xmlReader = XmlReader.Create (fileStream, readerSettings);
							serializedObj = (T)xmlSerializer.Deserialize (xmlReader);
							fileStream.Close ();
					} 
					catch (Exception e)
					{
							Debug.LogException (e);
					}

					return serializedObj;
			}

	}


}
