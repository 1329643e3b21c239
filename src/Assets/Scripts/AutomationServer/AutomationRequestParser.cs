/*
 * Converts a JSON request string into a typed request object. The first key of the top-level
 * object names the request kind and is compared case-insensitively with AutomationRequestType
 * names. Its value, when it is a JSON object, supplies member values that reflection sets on the
 * new instance. Failures come back as AutomationRequestError objects rather than exceptions, and
 * an empty object yields null. For example, {"scroll":{"Type":"Scroll","StartX":1}} gives an
 * AutomationScrollRequest with Type Scroll and StartX 1f.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationRequestParser
	{
		public AutomationRequestParser()
		{
		}

		public AutomationRequest Parse(string request)
		{
			AutomationRequest returnRequest = null;

			var jsonWrapper = new AutomationJsonWrapper();
			Dictionary<string, object> jsonObject;
			try
			{
				// A malformed string or a non-object top level throws inside the wrapper and comes
				// back as an error that includes the original text.
				jsonObject = jsonWrapper.Deserialize(request) as Dictionary<string, object>;
			}
			catch (Exception e)
			{
				return new AutomationRequestError() { Type = AutomationRequestType.Error, ErrorMessage = "Error parsing data \n" + request + "\n" + e.Message };
			}

			if (jsonObject != null && jsonObject.Keys.Count != 0)
			{
				// Only the first key selects the request kind; any other top-level keys are
				// ignored.
				var requestTypeKey = jsonObject.Keys.First();

				if (requestTypeKey.ToLower() == AutomationRequestType.Tap.ToString().ToLower())
				{
					returnRequest = new AutomationTapRequest();
				}
				else if (requestTypeKey.ToLower() == AutomationRequestType.TapMoving.ToString().ToLower())
				{
					returnRequest = new AutomationTapMovingRequest();
				}
				else if (requestTypeKey.ToLower() == AutomationRequestType.GetMessageHierarchy.ToString().ToLower())
				{
					returnRequest = new AutomationGetGameHierarchyRequest();
				}
				else if (requestTypeKey.ToLower() == AutomationRequestType.KeepAlive.ToString().ToLower())
				{
					returnRequest = new AutomationKeepAliveRequest();
				}
				else if (requestTypeKey.ToLower() == AutomationRequestType.Quit.ToString().ToLower())
				{
					returnRequest = new AutomationQuitRequest();
				}
				else if (requestTypeKey.ToLower() == AutomationRequestType.Screenshot.ToString().ToLower())
				{
					returnRequest = new AutomationScreenshotRequest();
				}
				else if (requestTypeKey.ToLower() == AutomationRequestType.Cheat.ToString().ToLower())
				{
					returnRequest = new AutomationCheatRequest();
				}
				else if (requestTypeKey.ToLower() == AutomationRequestType.Scroll.ToString().ToLower())
				{
					returnRequest = new AutomationScrollRequest();
				}
				else if (requestTypeKey.ToLower() == AutomationRequestType.Slide.ToString().ToLower())
				{
					returnRequest = new AutomationSlideRequest();
				}
				else
				{
					// Unrecognized kinds, including Error and None, stop here with the lowercased
					// key in the message.
					return new AutomationRequestError() { Type = AutomationRequestType.Error, ErrorMessage = "Unknown Request Type " + requestTypeKey.ToLower() };
				}

				try
				{
					//Properties
					var propertyObjectDictionary = jsonObject[requestTypeKey] as Dictionary<string, object>;
					// A value that is not a JSON object, such as an array, number or null, leaves
					// every member at its default, including Type.
					if (propertyObjectDictionary != null)
					{
						foreach (var propertyEntry in propertyObjectDictionary)
						{
							// Members are set in key order; if one fails, the whole request is
							// replaced by an error whose message includes the exception text and
							// stack trace.
							SetPropertyOrField(returnRequest, returnRequest.GetType(), propertyEntry);
						}
					}
				}
				catch (Exception e)
				{
					returnRequest = new AutomationRequestError() { Type = AutomationRequestType.Error, ErrorMessage = "Error parsing data \n" + request + "\n" + e.Message + "\n" + e };
				}
			}
			return returnRequest;
		}

		/// <summary>
		/// Looks up a public field by exact, case-sensitive name first, then a property; a key that
		/// matches neither is skipped without error.
		/// </summary>
		private void SetPropertyOrField(object objectToDeserialize, Type objectType, KeyValuePair<string, object> propertyEntry)
		{
			FieldInfo fieldInfo = objectType.GetField(propertyEntry.Key);
			if (fieldInfo != null)
			{
				SetField(objectToDeserialize, propertyEntry, fieldInfo);
			}
			else
			{
				var property = objectType.GetProperty(propertyEntry.Key);
				if (property != null)
				{
					SetProperty(objectToDeserialize, propertyEntry,property);
				}
			}
		}

		private void SetProperty(object objectToDeserialize, KeyValuePair<string, object> propertyEntry, PropertyInfo property)
		{
			object value = GetValue(property.PropertyType, propertyEntry.Value);
			property.SetValue(objectToDeserialize, value, null);
		}

		private bool IsReferenceType(Type type)
		{
			return !type.IsPrimitive &&
				type != typeof (string) &&
				type != typeof (Type) &&
				!type.IsEnum;
		}

		private void SetField(object objectToDeserialize, KeyValuePair<string, object> propertyEntry, FieldInfo field)
		{
			object value = GetValue(field.FieldType, propertyEntry.Value);
			field.SetValue(objectToDeserialize, value);
		}

		/// <summary>
		/// Adapts a deserialized JSON value to the member type: Type members get a type name
		/// resolved by Type.GetType, enums take a case-sensitive name string, and float and int
		/// members convert from Newtonsoft's double or long. Everything else, such as strings,
		/// bools and nested dictionaries, passes through unchanged and must already fit the member
		/// type.
		/// </summary>
		static object GetValue(Type type, object value)
		{
			if (typeof(Type) == type)
			{
				return GetValueAsType(value);
			}
			if (type.IsEnum && value is string)
			{
				return Enum.Parse(type, (string)value);
			}
			if (typeof(float) == type)
			{
				// For example, a JSON 2 arrives as long 2 and becomes 2f, and 2.5 arrives as a
				// double and becomes 2.5f.
				return Convert.ToSingle(value);
			}
			if (typeof(int) == type)
			{
				// Convert.ToInt32 rounds a fractional double to the nearest even integer, so 2.5
				// becomes 2, and it throws OverflowException beyond the Int32 range.
				return Convert.ToInt32(value);
			}
			return value;
		}

		/// <summary>
		/// A null or empty name sets the member to null, a non-string value fails the cast, and an
		/// unknown name throws, which Parse turns into an error request. Type.GetType needs an
		/// assembly-qualified name except for types in the calling assembly or mscorlib.
		/// </summary>
		static object GetValueAsType(object value)
		{
			string typeString = (string)value;
			if (string.IsNullOrEmpty(typeString))
			{
				return null;
			}
			value = Type.GetType(typeString);
			if (value == null)
			{
				throw new Exception("Type not found " + typeString);
			}
			return value;
		}
	}
}
