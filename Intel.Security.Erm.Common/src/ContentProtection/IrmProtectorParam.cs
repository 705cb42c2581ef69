/*
 * Carries the inputs for protecting content. The base holds an identity, the stream variant adds a
 * content stream with its type, and the license variant adds a license. The license variant can
 * also be built from a file-based parameter by opening that file as a stream.
 */
using System;
using Intel.Security.Erm.Common.ContentProtection.Policy;
using Intel.Security.Erm.Common.IO;
namespace Intel.Security.Erm.Common.ContentProtection
{
    public class IrmProtectorParam
    {
        public IrmProtectorParam()
        {
        }
        /// <summary>
        /// Identity may be null; the two-argument stream constructor passes null here.
        /// </summary>
        public IrmProtectorParam( IrmIdentity identity )
        {
            Identity = identity;
        }
        public IrmIdentity Identity
        {
            get;
            set;
        }
    }
    public class IrmStreamProtectorParam : IrmProtectorParam
    {
        protected string _contentType;
        public IrmStreamProtectorParam()
        {
        }
        public IrmStreamProtectorParam( IContentStream contentStream, string contentType )
            : this( null, contentStream, contentType )
        {
        }
        public IrmStreamProtectorParam( IrmIdentity identity, IContentStream contentStream, string contentType )
            : base( identity )
        {
            ContentStream = contentStream;
            ContentType = contentType;
        }
        public IContentStream ContentStream
        {
            get;
            set;
        }
        public string ContentType
        {
            get
            {
                return _contentType;
            }
            // Null or empty is stored as given; otherwise every dot is removed, so ".docx" becomes
            // "docx" and "a.b.c" becomes "abc".
            set
            {
                if( string.IsNullOrEmpty( value ) )
                {
                    _contentType = value ;
                }
                else
                {
                    _contentType = value.Replace( ".", "" );
                }
            }
        }
    }
    public class IrmStreamLicenseProtectorParam : IrmStreamProtectorParam
    {
        public IrmStreamLicenseProtectorParam()
        {
        }
        /// <summary>
        /// Opens a ContentFileStream on param.SourceFilePath and keeps it as ContentStream; nothing
        /// in this class disposes it. The type comes from the stream and still passes through the
        /// dot-stripping ContentType setter. A null param throws NullReferenceException on the
        /// first line.
        /// </summary>
        public IrmStreamLicenseProtectorParam( IrmFileLicenseProtectorParam param )
        {
            Identity = param.Identity;
            IContentFileStream stream = new ContentFileStream( param.SourceFilePath );
            ContentStream = stream;
            ContentType = stream.ContentType;
            License = param.License;
        }
        public IrmStreamLicenseProtectorParam( IrmIdentity identity, IContentStream contentStream,
                                                            string contentType, IrmContentLicense license )
            : base( identity, contentStream, contentType )
        {
            License = license;
        }
        public IrmContentLicense License
        {
            get;
            set;
        }
    }
}
