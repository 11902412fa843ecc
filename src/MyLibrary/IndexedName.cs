/*
 * Holds a changeable pair of an integer index and a name. The get and set methods store and return
 * values exactly as given, without checks, so negative indexes and null names are kept.
 */
using System.Windows.Forms;

namespace MyLibrary
{
    internal sealed class IndexedName
    {
        private int index;
        private string name;

        public IndexedName(int index, string name)
        {
            this.index = index;
            this.name = name;
        }

        public int GetIndex()
        {
            return index;

        }
        public void SetIndex(int value)
        {
            this.index = value;
        }
        public string GetName()
        {
            return name;

        }
        public void SetName(string value)
        {
            this.name = value;
        }

    }
}
