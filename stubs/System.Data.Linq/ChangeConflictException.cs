// Stand-in for LINQ to SQL's ChangeConflictException: SubmitChanges throws it when a row to update or
// delete no longer holds the TimeStamp the entity was read with.
namespace System.Data.Linq
{
    public class ChangeConflictException : Exception
    {
        public ChangeConflictException(string message) : base(message) { }
    }
}
