/*
 * Holds one relation record as an Id and two name strings. Each is a plain get/set property over a
 * private backing field, with no checks on the values.
 */
namespace licm
{
    public class clsLIRelation
    {
        private string _id;
        private string _privatename;
        private string _familyname;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string PrivateName
        {
            get { return _privatename; }
            set { _privatename = value; }
        }

        public string FamilyName
        {
            get { return _familyname; }
            set { _familyname = value; }
        }

    }
}
