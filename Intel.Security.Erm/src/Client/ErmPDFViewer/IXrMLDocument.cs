using System;
using System.Xml;

namespace Intel.Security.Erm.Client.ErmPDFViewer
{
    /// <summary>
    /// Rights contract for a protected document. Rights are looked up per user by e-mail address.
    /// </summary>
    public interface IXrMLDocument
    {
        /// <summary>
        /// Document expiration. When it is (System.DateTime)0, expiration is disabled.
        /// </summary>
        DateTime DocumentExpiration
        {
            get;
            set;
        }
        string RequestFromURL
        {
            get;
            set;
        }
        /// <summary>
        /// Read-only: whether a document is protected is not set through this contract.
        /// </summary>
        bool IsProtected
        {
            get;
        }
        string PolicyName
        {
            get;
            set;
        }
        string PolicyDescription
        {
            get;
            set;
        }
        string PolicyLCID
        {
            get;
            set;
        }
        /// <summary>
        /// A right is named by a right name plus an attribute value, so the same right name with
        /// different attributes counts as separate rights.
        /// </summary>
        XmlNode AddUserRight(string emailAddr, string rightName, string rightnameAttr);

        void RemoveUserRight(string emailAddr, string rightName, string rightnameAttr);

        /// <summary>
        /// Uses the same email, right name and attribute triple as AddUserRight and
        /// RemoveUserRight.
        /// </summary>
        bool UserHasRight(string emailAddr, string rightName, string rightnameAttr);

        /// <summary>
        /// Determine if the user has View rights.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <returns></returns>
        bool HasView(string emailAddr);

        /// <summary>
        /// Determine user has Edit right.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <returns></returns>
        bool HasEdit(string emailAddr);

        /// <summary>
        /// Determine whether the user has Copy right.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <returns></returns>
        bool HasCopy(string emailAddr);

        /// <summary>
        /// Determine whether the user has Print right.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <returns></returns>
        bool HasPrint(string emailAddr);

        /// <summary>
        /// Determine whether the user has Save right.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <returns></returns>
        bool HasSave(string emailAddr);

        /// <summary>
        /// Determine whether the user has Export right.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <returns></returns>
        bool HasAccessDocProgrammatically(string emailAddr);

        /// <summary>
        /// Determine whether the user has full control.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <returns></returns>
        bool HasFullControl(string emailAddr);

        /// <summary>
        /// Determine whether the user has view rights data.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <returns></returns>
        bool HasViewRightsData(string emailAddr);

        /// <summary>
        /// Determine whether the user has forward.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <returns></returns>
        bool HasForward(string emailAddr);

        /// <summary>
        /// Determine whether the user has reply.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <returns></returns>
        bool HasReply(string emailAddr);

        /// <summary>
        /// Determine whether the user has reply all.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <returns></returns>
        bool HasReplyAll(string emailAddr);

        /// <summary>
        /// Get the name of the user's access level.
        /// </summary>
        /// <returns></returns>
        string GetAccessLevel(string emailAddr);

        /// <summary>
        /// Add a user with the specified access level. One user can have only one access level.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <param name="AccessLevel"></param>
        void AddUserWithAccessLevel(string emailAddr, string AccessLevel);

        /// <summary>
        /// Remove a user with the specified access level.
        /// </summary>
        /// <param name="emailAddr"></param>
        /// <param name="AccessLevel"></param>
        void RemoveUserWithAccessLevel(string emailAddr, string AccessLevel);
    }
}
