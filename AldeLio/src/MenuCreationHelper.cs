using System;
using System.Linq;
using System.Xml.Linq; 
using System.Dynamic;


namespace AldeLio
{
    /// <summary>
    /// MenuCreationHelper represents the Menu Creation helper for left navigation panel to creation TreeView product Menu.
    /// </summary>
    public class MenuCreationHelper
    {
        // Constructor
        public MenuCreationHelper()
        { }

        /// <summary>
        /// GetXElement
        /// function to load the Hierarchy xml file and return XElement obj containing xml data.
        /// </summary>
        /// <returns>XElement Object of the Hierarchy xml loaded in treeView.</returns>
        internal XElement GetXElement()
        {
            // Assign Path/Name to Obj.
            XDocument base_doc = XDocument.Load(@"Resources/XML/Hierarchy.99_99.xml");

            // Retrieve Hierarchy element from the xml.
            return base_doc.Element("Hierarchy");
        }
    }
}
