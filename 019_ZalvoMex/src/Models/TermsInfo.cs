/*
 * Terms text to show: a header, the contents, and the type of window that shows them. The window
 * type is stored as its assembly-qualified name and resolved again on each read. Type.GetType
 * gives null for a name it cannot resolve, and it throws ArgumentNullException when no type was
 * ever set.
 */
using System;

namespace ZalvoMex.Models
{
    public class TermsInfo
    {
        private string _windowTypeName;
        private string _header;
        private string _contents;

        public Type WindowType
        {
            get
            {
                return Type.GetType(this._windowTypeName);
            }
            set
            {
                this._windowTypeName = value.AssemblyQualifiedName;
            }
        }

        public string Header
        {
            get
            {
                return this._header;
            }
            set
            {
                this._header = value;
            }
        }

        public string Contents
        {
            get
            {
                return this._contents;
            }
            set
            {
                this._contents = value;
            }
        }
    }
}
