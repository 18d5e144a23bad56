/*
 * Wraps one language's XML node. The description is read once at construction and cached, while
 * Translate looks up the node for a key through Program.FindNode on every call and returns the key
 * unchanged when nothing is found.
 */
using System;
using System.Xml;

namespace Gunrox
{
    class cLanguage
    {
        #region private variables

        private XmlNode _xml;
        private string _description;

        #endregion

        #region Constructors
        public cLanguage(XmlNode node)
        {
            _xml = node;
            _description = Program.GetNodeText(Program.FindNode(node, "description"));
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Language name, for example "English"
        /// </summary>
        public string description
        {
            get
            {
                return _description;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Translate word into this language, if not found - return word itself
        /// </summary>
        public string Translate(string word)
        {
            XmlNode node = Program.FindNode(_xml, word);
            // With no entry the raw key is shown as is, so an untranslated item such as
            // "stuff.weapon.laser" still gets a visible name.
            if (node == null)
            {
                return word;
            }
            return Program.GetNodeText(node);
        }
        #endregion

    }
}
