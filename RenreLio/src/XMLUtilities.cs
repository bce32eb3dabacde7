/*
 * Reads and edits LINQ to XML trees through static helpers that, when given a null element or a
 * missing child, return a default instead of throwing: "", false, 0, a date, an empty sequence or
 * null. Each lookup goes one level down and takes the first direct child with the given name. Bool
 * values are read through WinBoxCommon.GetBoolValue, so they follow its text rules. Writers create
 * a missing child or container before they set or add anything. GetParsedXElement turns text into
 * an element, escaping bare ampersands first, and returns null for empty or unparsable text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RenreLio
{
    public class XMLUtilities
    {
        #region XElements

        /// <summary>
        /// A child that exists but is empty also returns "", the same as a missing one. The
        /// three-argument overload falls back to a given value in both cases instead.
        /// </summary>
        public static String GetElementValue(XElement inputXML, String element)
        {
            if (inputXML != null)
            {
                XElement xElement = inputXML.Element(element);
                if (xElement != null)
                {
                    return xElement.Value;
                }
            }
            return string.Empty;
        }

        //Get BoolValue - created for getting bool values without changes in XmlFiles
        public static bool GetBoolElementValue(XElement inputXML, String element)
        {
            Boolean value = false;
            if (inputXML != null)
            {
                XElement xElement = inputXML.Element(element);
                if (xElement != null)
                {
                    // Any text other than "1" or "true" reads as false, so "yes" gives false.
                    value = WinBoxCommon.GetBoolValue(xElement.Value);
                }
            }
            return value;
        }

        //Get Integer Value created for integer values without making changes in xml file
        public static Int32 GetIntegerElementValue(XElement inputXML, String element)
        {
            Int32 value = 0;
            if (inputXML != null)
            {
                XElement xElement = inputXML.Element(element);
                if (xElement != null)
                {
                    // TryParse sets value to 0 when parsing fails, so "12.5", "abc" and
                    // "2147483648" all return 0, the same as a missing child.
                    Int32.TryParse(xElement.Value, out value);
                }
            }
            return value;
        }
        //Get Long Value created for long values without making changes in xml file
        public static Int64 GetLongElementValue(XElement inputXML, String element)
        {
            Int64 value = 0;
            if (inputXML != null)
            {
                XElement xElement = inputXML.Element(element);
                if (xElement != null)
                {
                    // The same rule holds for Int64: text that is not a whole number in range,
                    // such as "1e3", gives 0.
                    Int64.TryParse(xElement.Value, out value);
                }
            }
            return value;
        }

        /// <summary>
        /// The child's text is used only when it is non-empty; otherwise currentValue is returned,
        /// and a null currentValue becomes "". For &lt;Name&gt;&lt;/Name&gt; with currentValue "x",
        /// the result is "x".
        /// </summary>
        public static String GetElementValue(XElement inputXML, String element, String currentValue)
        {
            if (inputXML != null)
            {
                XElement xElement = inputXML.Element(element);
                if (xElement != null && !String.IsNullOrEmpty(xElement.Value))
                {
                    return xElement.Value;
                }
            }
            if (currentValue != null)
            {
                return currentValue;
            }
            return string.Empty;
        }

        /// <summary>
        /// DateTime.TryParse follows the current culture. A missing child, text that does not
        /// parse, or a parsed DateTime.MinValue all fall back to the UTC time read when the method
        /// starts.
        /// </summary>
        public static DateTime GetElementValueAsDateTimeWithDefulatUtcNow(XElement inputXML, String element)
        {
            DateTime returnDate = DateTime.UtcNow;
            Boolean successFullyConverted = false;
            DateTime convertedDate = DateTime.MinValue;
            if (inputXML != null)
            {
                XElement xElement = inputXML.Element(element);
                if (xElement != null)
                {
                    successFullyConverted = DateTime.TryParse(xElement.Value, out convertedDate);
                }
            }

            if (successFullyConverted && !convertedDate.Equals(DateTime.MinValue))
            {
                return convertedDate;

            }

            return returnDate;
        }

        /// <summary>
        /// Parses the same way as the method above, but every failure returns DateTime.MinValue, so
        /// a MinValue result means no usable date was found.
        /// </summary>
        public static DateTime GetElementValueAsDateTimeWithDefulatMinDate(XElement inputXML, String element)
        {
            DateTime returnDate = DateTime.MinValue;
            Boolean successFullyConverted = false;
            DateTime convertedDate = DateTime.MinValue;
            if (inputXML != null)
            {
                XElement xElement = inputXML.Element(element);
                if (xElement != null)
                {
                    successFullyConverted = DateTime.TryParse(xElement.Value, out convertedDate);
                }
            }

            if (successFullyConverted && !convertedDate.Equals(DateTime.MinValue))
            {
                return convertedDate;

            }

            return returnDate;
        }

        public static String GetAttributeValue(XElement inputElement, String attribute)
        {
            if (inputElement != null)
            {
                XAttribute attrib = inputElement.Attribute(attribute);
                if (attrib != null)
                {
                    return attrib.Value;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// A missing element or attribute gives false; otherwise the value follows the GetBoolValue
        /// rules.
        /// </summary>
        public static Boolean GetBoolAttributeValue(XElement inputElement, String attribute)
        {
            if (inputElement != null)
            {
                XAttribute attrib = inputElement.Attribute(attribute);
                if (attrib != null)
                {
                    return WinBoxCommon.GetBoolValue(attrib.Value);
                }
            }
            return false;
        }

        /// <summary>
        /// The child is returned only when its Value, which joins the text of all its descendants,
        /// is non-empty. So &lt;A&gt;&lt;B/&gt;&lt;/A&gt; counts as empty, and currentElement,
        /// which may be null, is returned instead.
        /// </summary>
        public static XElement GetElement(XElement inputXML, String element, XElement currentElement)
        {
            if (inputXML != null)
            {
                XElement xElement = inputXML.Element(element);
                if (xElement != null && !String.IsNullOrEmpty(xElement.Value))
                {
                    return xElement;
                }
            }
            return currentElement;
        }

        public static XElement GetElement(XElement inputXML, String element)
        {
            if (inputXML != null)
            {
                XElement xElement = inputXML.Element(element);
                if (xElement != null)
                {
                    return xElement;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the direct children of the first child named elementsOf, not that child itself.
        /// A missing child gives an empty list, so the result can be enumerated without a null
        /// check.
        /// </summary>
        public static IEnumerable<XElement> GetElements(XElement inputXML, String elementsOf)
        {
            if (inputXML != null)
            {
                XElement xElement = inputXML.Element(elementsOf);
                if (xElement != null)
                {
                    return xElement.Elements();
                }
            }
            return new List<XElement>();
        }

        /// <summary>
        /// Returns every direct child with the given name. The Element check only sends the
        /// no-match case to a new empty list.
        /// </summary>
        public static IEnumerable<XElement> GetSpecificElements(XElement inputXML, String element)
        {
            if (inputXML != null)
            {
                XElement xElement = inputXML.Element(element);
                if (xElement != null)
                {
                    return inputXML.Elements(element);
                }
            }
            return new List<XElement>();
        }

        public static IEnumerable<XElement> GetElements(XElement inputXML)
        {
            if (inputXML != null)
            {
                return inputXML.Elements();
            }
            return new List<XElement>();
        }

        /// <summary>
        /// Returns the element-named children inside the first elementsOf child, or an empty list
        /// when either level is missing.
        /// </summary>
        public static IEnumerable<XElement> GetElements(XElement inputXML, String elementsOf, String element)
        {
            if (inputXML != null)
            {
                XElement xElement = inputXML.Element(elementsOf);

                if (xElement != null && xElement.Element(element) != null)
                {
                    return xElement.Elements(element);
                }
            }
            return new List<XElement>();
        }

        /// <summary>
        /// Sets the text of the first child named name, adding that child at the end if it is
        /// missing. Assigning Value replaces any nested elements with a single text node, and a
        /// null value is stored as "". A null element or an empty name does nothing.
        /// </summary>
        public static void PrepareXElement(XElement xElement, String name, object value)
        {
            if (xElement != null && !String.IsNullOrEmpty(name))
            {
                XElement existingElement = xElement.Element(name);
                if (existingElement == null)
                {
                    existingElement = new XElement(name);
                    xElement.Add(existingElement);
                }

                existingElement.Value = (value == null) ? string.Empty : value.ToString();
            }
        }

        /// <summary>
        /// Writes only when the child is missing or its text is empty: with value "x",
        /// &lt;Name/&gt; becomes &lt;Name&gt;x&lt;/Name&gt;, while &lt;Name&gt;y&lt;/Name&gt; stays
        /// as it is. A missing child is added even when value is null, and is then left empty.
        /// </summary>
        public static void SetValueIFNotExist(XElement xElement, String name, object value)
        {
            if (xElement != null)
            {
                XElement existingElement = xElement.Element(name);
                if (existingElement == null)
                {
                    existingElement = new XElement(name);
                    xElement.Add(existingElement);
                }

                if (String.IsNullOrEmpty(existingElement.Value))
                {
                    existingElement.Value = (value == null) ? string.Empty : value.ToString();
                }
            }
        }

        /// <summary>
        /// Always appends a new elementName child inside the first addTo child, creating that
        /// container if it is missing. Existing children with the same name are kept, so repeated
        /// calls produce duplicates.
        /// </summary>
        public static void AddXElement(XElement xElement, String addTo, String elementName, object value)
        {
            if (xElement != null)
            {
                XElement xAdd = xElement.Element(addTo);
                if (xAdd == null)
                {
                    xAdd = new XElement(addTo);
                    xElement.Add(xAdd);
                }
                xAdd.Add(new XElement(elementName, value));
            }
        }

        /// <summary>
        /// Appends a whole sequence to the container in one call, and XElement.Add ignores a null
        /// sequence.
        /// </summary>
        public static void AddXElements(XElement xElement, String addTo, IEnumerable<XElement> elements)
        {
            if (xElement != null)
            {
                XElement xAdd = xElement.Element(addTo);
                if (xAdd == null)
                {
                    xAdd = new XElement(addTo);
                    xElement.Add(xAdd);
                }
                xAdd.Add(elements);
            }
        }

        /// <summary>
        /// Removes the removeOf-named children inside the first removeOf child and leaves that
        /// child itself in place. In &lt;R&gt;&lt;A&gt;&lt;A/&gt;&lt;B/&gt;&lt;/A&gt;&lt;/R&gt;,
        /// only the inner A is removed.
        /// </summary>
        public static void RemoveXElements(XElement xElement, String removeOf)
        {
            if (xElement != null)
            {
                XElement xRemove = xElement.Element(removeOf);
                if (xRemove != null)
                {
                    xRemove.Elements(removeOf).Remove();
                }
            }
        }

        public static void RemoveSpecificXElements(XElement xElement, String element)
        {
            if (xElement != null)
            {
                xElement.Elements(element).Remove();
            }
        }

        /// <summary>
        /// Removes the whichElement children from inside the first removeOf child; the container
        /// stays even if it ends up empty.
        /// </summary>
        public static void RemoveXElements(XElement xElement, String removeOf, String whichElement)
        {
            if (xElement != null)
            {
                XElement xRemove = xElement.Element(removeOf);
                if (xRemove != null)
                {
                    xRemove.Elements(whichElement).Remove();
                }
            }
        }
        #endregion

        #region XAttributes

        /// <summary>
        /// Updates the attribute when it exists and adds it otherwise, storing a null value as "".
        /// Checking first avoids adding a second attribute with the same name, which XElement
        /// rejects.
        /// </summary>
        public static void PrepareAttribute(XElement xElement, String name, object value)
        {
            if (xElement != null)
            {
                XAttribute existingAttribute = xElement.Attribute(name);
                if (existingAttribute != null)
                {
                    existingAttribute.Value = (value == null) ? string.Empty : value.ToString();
                }
                else
                {
                    String val = (value == null) ? string.Empty : value.ToString();
                    existingAttribute = new XAttribute(name, val);
                    xElement.Add(existingAttribute);
                }
            }
        }
        #endregion

        /// <summary>
        /// Null or empty text returns null without parsing. Text that still fails to parse is
        /// logged at INFO level and also returns null.
        /// </summary>
        public static XElement GetParsedXElement(String parsingString)
        {
            try
            {
                // A bare "&" is escaped; one that already starts an entity, such as "&amp;", is kept.
                if (!String.IsNullOrEmpty(parsingString) && parsingString.Contains("&"))
                {
                    // For "<T>R&D &lt;x&gt;</T>", the bare ampersand becomes "R&amp;D", while
                    // "&lt;" and "&gt;" stay as they are. Named entities outside the five in the
                    // list, such as "&nbsp;", become "&amp;nbsp;".
                    return XElement.Parse(System.Text.RegularExpressions.Regex.Replace(parsingString, "&(?!(amp|lt|gt|quot|apos|#[0-9]+|#x[0-9a-fA-F]+);)", "&amp;"));
                }
                else if (!String.IsNullOrEmpty(parsingString))
                {
                    return XElement.Parse(parsingString);
                }
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(LogType.INFO, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            return null;
        }
    }
}
