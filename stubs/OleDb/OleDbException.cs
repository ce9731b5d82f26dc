// Stand-in for the Jet OLE DB provider: every SQLite error reaches the caller as this exception.
#region Namespaces
using System;
using System.Data.Common;
#endregion
namespace System.Data.OleDb
{
    /// <summary>
    /// An error of the database, with the ErrorCode E_FAIL that Jet reports.
    /// </summary>
    public sealed class OleDbException : DbException
    {
        #region Constructor
        internal OleDbException(String message)
            : base(message, -2147467259)
        {
        }
        #endregion
    }
}
