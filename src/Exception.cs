#region Namespaces
using System;
using System.Collections.ObjectModel;
#endregion
namespace Bralerio.AppServices.Exception
{
    #region Enumerations
    /// <summary>
    /// The kinds of error.
    /// </summary>
    public enum ErrorTypes
    {
        UniqueError
    }

    /// <summary>
    /// The severities of an error.
    /// </summary>
    public enum SeverityTypes
    {
        Error
    }
    #endregion

    #region Error
    /// <summary>
    /// One error of a field.
    /// </summary>
    public class Error
    {
        #region Constructor
        public Error(ErrorTypes errorType, SeverityTypes severity, Int32 number, String field, String message)
        {
            this.ErrorType = errorType;
            this.Severity = severity;
            this.Number = number;
            this.Field = field;
            this.Message = message;
        }
        #endregion
        #region Properties
        public ErrorTypes ErrorType { get; private set; }
        public SeverityTypes Severity { get; private set; }
        public Int32 Number { get; private set; }
        public String Field { get; private set; }
        public String Message { get; private set; }
        #endregion
    }
    #endregion

    #region ErrorCollection
    /// <summary>
    /// The errors found by a check.
    /// </summary>
    public class ErrorCollection : Collection<Error>
    {
        #region Member Methods
        /// <summary>
        /// Gets the errors of one type.
        /// </summary>
        /// <param name="errorType">contains the type of error.</param>
        /// <returns>returns the errors of that type.</returns>
        public ErrorCollection Filter(ErrorTypes errorType)
        {
            ErrorCollection filtered = new ErrorCollection();
            foreach (Error error in this)
            {
                if (error.ErrorType == errorType)
                {
                    filtered.Add(error);
                }
            }
            return filtered;
        }
        #endregion
    }
    #endregion

    #region Exception
    /// <summary>
    /// The application exception, carrying the errors so the caller learns which field failed.
    /// </summary>
    public class Exception : System.Exception
    {
        #region Constructor
        public Exception(ErrorCollection errors)
            : base(errors.Count > 0 ? errors[0].Message : "")
        {
            this.Errors = errors;
        }
        #endregion
        #region Properties
        public ErrorCollection Errors { get; private set; }
        #endregion
    }
    #endregion
}
