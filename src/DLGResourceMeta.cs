/*
 * Wraps a comment string as a resource item, set once at construction and exposed read-only.
 */
namespace com.quavanex.alsavel.codegen.Dialog.Interfaces
{
    public class DLGResourceMeta : DLGResourceItem
    {
        private string _comment;

        public string Comment
        {
            get { return _comment; }
        }

        public DLGResourceMeta(string iComment)
            : base()
        {
            // Stored as given, with no null or empty check.
            _comment = iComment;
        }


    }
}
