/*
 * XML-building helpers that work on an XmlDocument or any node in one, creating new nodes through
 * the owning document and appending them under the given node.
 */
namespace ExtensionMethods
{
  using System;
  using System.Xml;
  using System.Globalization;

  static class XmlNodeExtensions
  {
    /// <summary>
    /// Works on an element; an XmlDocument itself holds no attributes, so its Attributes is null.
    /// </summary>
    public static XmlAttribute AddAttribute(this XmlNode node, string name, string value)
    {
      XmlDocument xmlDocument = GetOwnerDocument(node);

      XmlAttribute xmlAttribute = xmlDocument.CreateAttribute(name);
      xmlAttribute.Value = value;

      node.Attributes.Append(xmlAttribute);

      return xmlAttribute;
    }

    public static XmlElement AddChildElement(this XmlNode node, string name, string value)
    {
      // Spaces are removed because XML names may not contain them, so "Stack Trace" becomes
      // StackTrace.
      name = name.Replace(" ", String.Empty);
      XmlDocument xmlDocument = GetOwnerDocument(node);

      XmlElement xmlElement = xmlDocument.CreateElement(name);

      // The text is wrapped in double quotes: value abc is stored as "abc", and a null value as
      // two quote characters.
      xmlElement.InnerText = String.Format(CultureInfo.InvariantCulture, "\"{0}\"", value);
      node.AppendChild(xmlElement);

      return xmlElement;
    }

    public static XmlElement AddChildElement(this XmlNode node, string name)
    {
      name = name.Replace(" ", String.Empty);
      XmlDocument xmlDocument = GetOwnerDocument(node);

      XmlElement xmlElement = xmlDocument.CreateElement(name);

      node.AppendChild(xmlElement);

      return xmlElement;
    }

    private static XmlDocument GetOwnerDocument(XmlNode node)
    {
      // An XmlDocument has no OwnerDocument, so the document itself is used as the owner.
      XmlDocument xmlDocument = node as XmlDocument;
      if (xmlDocument == null)
        xmlDocument = node.OwnerDocument;
      return xmlDocument;
    }
  }
}
