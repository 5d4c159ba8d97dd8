using System.Xml;
using System.Collections;

namespace SelvaTix
{
    //XML object holds the line data we need to save and reload
    public class XML
    {

        #region Private Vars
        System.Collections.ArrayList al;
        #endregion

        #region Constructors
        /// <summary>
        /// Parameterless constructor lets XmlSerializer create the object when loading.
        /// </summary>
        public XML()
        {
            al = null;
        }

        /// <summary>
        /// Stores the caller's list itself, not a copy, so later changes to either side show up in
        /// both; a null argument leaves XmlData null.
        /// </summary>
        public XML(System.Collections.ArrayList al)
        {
            this.al = al;
        }
        #endregion

        #region Public Methods/Properties
        //This Property gets and sets our application data - must have array attribute
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(SelvaTix.CLine))]
        public System.Collections.ArrayList XmlData
        {
            get { return this.al; }
            set { this.al = value; }
        }
        #endregion
    }
}
