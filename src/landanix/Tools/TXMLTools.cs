/*
 * Reads XML attribute values, from a node or through an XPath, and converts them with
 * TStringConverter. A missing node or attribute becomes "", which every numeric converter here
 * turns into zero.
 */
using System.Xml;
using Math = System.Math;
using landanix.Tools.StringConverter;

namespace landanix.Tools
{
	public static class TXMLTools
	{
		public static string NodeAttributeAsString(XmlDocument AXmlDocument, string ANodeXPath,
				string AAttributeName)
		{
			// SelectSingleNode returns null when nothing matches, which the overload below turns
			// into "".
			return NodeAttributeAsString(AXmlDocument.SelectSingleNode(ANodeXPath), AAttributeName);
		}

		public static string NodeAttributeAsString(XmlNode AXmlNode, string AAttributeName)
		{
			if (AXmlNode == null)
				return "";

			return (AXmlNode.Attributes[AAttributeName] == null) ? "" : AXmlNode.Attributes[AAttributeName].Value;
		}

		public static int NodeAttributeAsInt(XmlNode AXmlNode, string AAttributeName)
		{
			// Non-numeric text yields 0 because StringToInt catches the error.
			return TStringConverter.StringToInt(NodeAttributeAsString(AXmlNode, AAttributeName));
		}

		public static byte NodeAttributeAsByte(XmlNode AXmlNode, string AAttributeName)
		{
			return TStringConverter.StringToByte(NodeAttributeAsString(AXmlNode, AAttributeName));
		}

		public static short NodeAttributeAsShort(XmlNode AXmlNode, string AAttributeName)
		{
			// Unlike int, a bad short value throws from the converter.
			return TStringConverter.StringToShort(NodeAttributeAsString(AXmlNode, AAttributeName));
		}

		public static float NodeAttributeAsFloat(XmlNode AXmlNode, string AAttributeName)
		{
			// The float converter's exceptions also reach the caller.
			return TStringConverter.StringToFloat(NodeAttributeAsString(AXmlNode, AAttributeName));
		}

		public static decimal NodeAttributeAsDecimal(XmlNode AXmlNode, string AAttributeName)
		{
			return TStringConverter.StringToDecimal(NodeAttributeAsString(AXmlNode, AAttributeName));
		}

		public static double NodeAttributeAsDouble(XmlNode AXmlNode, string AAttributeName)
		{
			return TStringConverter.StringToDouble(NodeAttributeAsString(AXmlNode, AAttributeName));
		}

	}//TXMLTools
}//namespace
