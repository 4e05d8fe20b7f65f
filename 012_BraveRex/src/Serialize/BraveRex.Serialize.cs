using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.IO;
using System.Xml;


namespace BraveRex.Serialize
{
    ///<summary>
    ///Provides helper methods for serializing/deserializing XmlElement.</summary>
	public static class XmlElementExtension
	{
		/// <summary>
		/// Format strings that build the wrapping root; XMLTAG1 takes only the type name and the
		/// inner XML.
		/// </summary>
		private static readonly string XMLTAG1;
		private static readonly string XMLTAG2;
		
		///<summary>
		///Creates a complete XML string that ensures an object can be deserialized.</summary>
		///<param name="element">Element presumably pulled from the XmlDocument.</param>
		///<param name="outerType">The Type to create an outer XML node for.</param>
		///<param name="innerProperty">The name of the property that should be serialized in the created XML.</param>
		///<returns>
		///The inner XML of the node wrapped into an outer element named after the outer type, which also names the inner property when one is given.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CreateOuterXml(this XmlElement element, Type outerType, string innerProperty = null)
		{
			string outerXml;
			
			//If no inner property was given, just use the node Name for the serialization node.
			if (string.IsNullOrEmpty(innerProperty)) 
			{

				// InnerXml is inserted as markup, not escaped, so child elements become children
				// of the new outer node.
				outerXml = string.Format(XMLTAG1, outerType.Name, element.InnerXml);
			}
			else
			{
				// The format holds the type name at {0}, the inner XML at {1} and the property
				// name at {2}.
				outerXml = string.Format(XMLTAG2, outerType.Name, element.InnerXml, innerProperty);
			}
			
			return outerXml;
		}
		
		///<summary>
		///Deserializes the XmlElement into the given type, while supporting primitives and attributes.</summary>
		///<param name="element">XmlElement to convert</param>
		///<param name="innerProperty">The name of the property that should be serialized in the created XML.</param>
		///<remarks>
		///Overriding the xml with a new outer node allows any node to be properly deserialized as any object.</remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T Deserialize<T>(this XmlElement element, string innerProperty = null)
		{
			Type outerType = typeof(T);
			
			//If the type desired is the base type, just use the Xml.
			if (outerType.IsPrimitive)
			{
				// String and decimal are not primitive, so they take the serializer path.
				// ChangeType parses with the invariant culture and throws FormatException on text it
				// cannot parse.
				return (T)Convert.ChangeType(element.InnerXml, outerType, System.Globalization.CultureInfo.InvariantCulture);
			}
			
			var serializer = new System.Xml.Serialization.XmlSerializer(outerType); //throws System.InvalidOperationException
			// The root is named after the type's Name, because the serializer expects that element
			// name by default.
			string outerXml = element.CreateOuterXml(outerType, innerProperty);
			
			using(var strReader   = new StringReader(outerXml))
			using(var xmlReader   = new System.Xml.XmlTextReader(strReader))
			{
				// With no resolver, external entities and DTD references in the wrapped text are
				// not fetched while the document is read.
				xmlReader.XmlResolver = null;
				return (T)serializer.Deserialize(xmlReader);
				//throws System.InvalidOperationException		 if serializer cannot deserialize
			}
		}
	}
}
