/*
 * Turns rights-management failures, chiefly HRESULTs from COM calls, into exceptions with a
 * readable message and a severity. The COMException and integer constructors store the code in
 * HResult and take the message and ExceptionType from the fixed table in SetMessage. The string
 * constructors keep the given message and mark the type as Error. RightsManagementExceptionMessage
 * pairs a severity with a text without raising an exception.
 */
using System;
using System.Runtime.InteropServices;
using Intel.Security.Erm.Common.ContentProtection.Policy;
namespace Intel.Security.Erm.Common.ContentProtection
{
    public class RightsManagementExceptionMessage
    {
        public RightsManagementExceptionMessage( RightsManagementExceptionType type, string message )
        {
            ExceptionType = type;
            Message = message;
        }

        public RightsManagementExceptionType ExceptionType
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }
    }

    public class RightsManagementException : ApplicationException
    {
        /// <summary>
        /// Message-only errors get severity Error; ErrorCode stays at the default HResult of the
        /// base Exception.
        /// </summary>
        public RightsManagementException( string message )
            : base( message )
        {
            ExceptionType = RightsManagementExceptionType.Error;
        }

        public RightsManagementException( string message, Exception ex )
            : base( message,  ex )
        {
            ExceptionType = RightsManagementExceptionType.Error;
        }

        /// <summary>
        /// The empty base message is a placeholder that SetMessage replaces at once; the COM
        /// exception becomes InnerException.
        /// </summary>
        public RightsManagementException( COMException ex )
            : base( "", ex )
        {
            ErrorCode = ex.ErrorCode;
            SetMessage( (uint) ex.ErrorCode );
        }

        public RightsManagementException(int hresult)
        {
            ErrorCode = hresult;
            SetMessage((uint)hresult);
        }

        /// <summary>
        /// Stored in the inherited HResult, so the code appears wherever the exception's HResult is
        /// read.
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return HResult;
            }
            set
            {
                HResult = value;
            }
        }

        public RightsManagementExceptionType ExceptionType
        {
            get;
            set;
        }

        public new string Message
        {
            get
            {
                return base.Message;
            }
            // Exception has no public message setter, so the private _message field of
            // System.Exception is written by reflection; InvokeMember throws if the running
            // framework has no field by that name.
            set
            {
                typeof( Exception ).InvokeMember( "_message",
                    System.Reflection.BindingFlags.Instance
                    | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic
                    | System.Reflection.BindingFlags.SetField, null, this, new object[] { value } );
            }
        }
        
        private void SetMessage( uint hresult )
        {
            string message;

            // Switching on uint lets the codes be written as hex literals: a negative int HRESULT
            // such as unchecked((int)0x80070005) arrives here as 0x80070005. Zero is reported as
            // Success, three codes as Informational, and every other code, listed or not, as
            // Error.
            switch ( hresult )
            {
                case 0x00000000:  // success
                    message = "Success";
                    ExceptionType = RightsManagementExceptionType.Success;
                    break ;
                case 0x80041805:
                    message = "File type not supported";
                    ExceptionType = RightsManagementExceptionType.Informational;
                    break;
                case 0x80041806:
                    message = "File is already protected";
                    ExceptionType = RightsManagementExceptionType.Informational;
                    break;
                case 0x80041809:
                    message = "File is not protected";
                    ExceptionType = RightsManagementExceptionType.Informational;
                    break;
                case 0x80041810:
                    message = "Failed to activate the user";
                    ExceptionType = RightsManagementExceptionType.Error;
                    break;
                case 0x8004180F:
                    message = "Failed to activate the computer";
                    ExceptionType = RightsManagementExceptionType.Error;
                    break;
                case 0x8004180B:
                    message = "Failed to create a file";
                    ExceptionType = RightsManagementExceptionType.Error;
                    break;
                case 0x8004180C:
                    message = "Failed to write to a file";
                    ExceptionType = RightsManagementExceptionType.Error;
                    break;
                case 0x80041814:
                    message = "Invalid or empty (zero byte) file";
                    ExceptionType = RightsManagementExceptionType.Error;
                    break;
                case 0x80041815:
                case 0x80070005:
                    message = "Insufficient privileges";
                    ExceptionType = RightsManagementExceptionType.Error;
                    break;
                case 0x80041818:
                    message = "Failed to determine the content protection state";
                    ExceptionType = RightsManagementExceptionType.Error;
                    break;
                // Unlisted codes are shown in uppercase hex without leading zeros, so 500 appears
                // as 0x1F4.
                default:  
                    message = string.Format( "Unknown error occurred: 0x{0:X}", hresult );
                    ExceptionType = RightsManagementExceptionType.Error;
                    break;
            }

            Message = message;
        }
    }

    public class UnprotectInsufficientRightsException : RightsManagementException
    {
        /// <summary>
        /// unchecked is required because the literal exceeds int.MaxValue; SetMessage maps this
        /// code to "Insufficient privileges" with type Error.
        /// </summary>
        public UnprotectInsufficientRightsException()
            : base( unchecked((int)0x80070005) )
        {
        }

        /// <summary>
        /// Attaches an IUnprotectedResult to the same insufficient-privileges error.
        /// </summary>
        public UnprotectInsufficientRightsException( IUnprotectedResult results )
            :this()
        {
            UnprotectedResults = results;
        }

        public IUnprotectedResult UnprotectedResults
        {
            get;
            set;
        }
    }
}
