/*
 * Declares an empty class with only a default constructor.
 */
namespace licm
{
    public class clsOutlook
    {
        public clsOutlook()
        {
        }
    }
}
