/*
 * Column/value pairs handed to the cSQLserver insert and update builders. champ is both the column
 * name and the "@" parameter suffix, value is what gets bound, and Add asks SQLUpdate for column =
 * column + value. champs2 adds name and feeds SQLInsertBuild.
 */
namespace MyLibrary
{
    public class champs
    {
        public string champ;
        public object value;
        /// <summary>
        /// Defaults to false, which means a plain assignment.
        /// </summary>
        public bool Add = false;

        public champs(string C, object V)
        {
            champ = C;
            value = V;
        }

        public champs (string C, object V, bool add)
        {
            champ = C;
            value = V;
            Add = add;
        }
    }
    public class champs2
    {
        public string name;
        public string champ;
        public object value;
        public bool Add = false;


        public champs2(string N, string C, object V)
        {
            name = N;
            champ = C;
            value = V;
        }

        public champs2(string N, string C, object V, bool add)
        {
            name = N;
            champ = C;
            value = V;
            Add = add;
        }
    }

}
