/*
 * Turns an operation status into display text, spelling InProgress as "In progress" and using the
 * enum name otherwise.
 */
namespace Nordemex.MPP.Net.Remote
{
    public static class FSOperationUI
    {
        public static string ToUIString(this FSOperation.OperationStatus status)
        {
            switch (status)
            {
                case FSOperation.OperationStatus.InProgress:
                    return "In progress";
                default:
                    return status.ToString();
            }
        }
    }
}
