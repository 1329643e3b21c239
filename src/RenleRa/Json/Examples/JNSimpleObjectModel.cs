/*
 * Sample round trips of one model object through Json.NET: JNSimpleObjectSample goes through a
 * JSON string, JNBsonSample through BSON bytes in memory, and both log a field of the rebuilt
 * copy.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;

namespace RenleRa.Json.Examples
{
	public class JNSimpleObjectSample
	{
		public JNSimpleObjectSample ()
		{
		}

		public void Sample()
		{
			JNSimpleObjectModel simpleClass = new JNSimpleObjectModel()
			{  
				IntValue = 5, 
				FloatValue = 4.98f, 
				StringValue = "Simple Object",
				IntList = new List<int>() { 4, 7, 25, 34 },
				ObjectType = JNObjectType.BaseClass 
			};
			
			string json = JsonConvert.SerializeObject(simpleClass);
			JNSimpleObjectModel newObj = JsonConvert.DeserializeObject<JNSimpleObjectModel>(json);

			// Logs 4, the number of list entries that survived the round trip.
			Debug.Log (newObj.IntList.Count);
		}
	}

	public class JNBsonSample
	{
		public JNBsonSample ()
		{
		}

		public void Sample()
		{
			JNSimpleObjectModel simpleClass = new JNSimpleObjectModel()
			{  
				IntValue = 5, 
				FloatValue = 4.98f, 
				StringValue = "Simple Object",
				IntList = new List<int>() { 4, 7, 25, 34 },
				ObjectType = JNObjectType.BaseClass 
			};

			//Serialize to a byte[] and log it as a base64 string
			byte[] data = new byte[0];
			using (var ms = new MemoryStream())
			{
				// The writer is disposed before ToArray so that all written bytes are in the
				// stream; ToArray still works after a MemoryStream is closed.
				using (var writer = new BsonWriter(ms))
				{
					var serializer = new JsonSerializer();
					serializer.Serialize(writer, simpleClass);
				}
				data = ms.ToArray();
				string debugTest = System.Convert.ToBase64String(data);
				Debug.Log (debugTest);
			}
			
			//Convert the bytes back to an object
			JNSimpleObjectModel obj;
			using (var stream = new MemoryStream(data))
			using (BsonReader reader = new BsonReader(stream))
			{
				var serializer = new JsonSerializer();
				// The root is a single object, so the reader's default settings are enough to read
				// it back.
				obj = serializer.Deserialize<JNSimpleObjectModel>(reader);
			}
			
			if(obj != null)
			{  
				// Logs "Simple Object" when the data was read back.
				Debug.Log(obj.StringValue);
			}
		}
	}

	public class JNSimpleObjectModel
	{
		public JNSimpleObjectModel ()
		{
		}

		/// <summary>
		/// Plain public auto-properties, which Json.NET serializes by name without any attributes.
		/// </summary>
		public int IntValue { get; set; }
		
		public float FloatValue { get; set; }

		public string StringValue { get; set; }

		public List<int> IntList { get; set; }

		public JNObjectType ObjectType { get; set; }
	}

	public class JNSubClassModel : JNSimpleObjectModel
	{
		public string SubClassStringValue { get; set; }
	}
}
