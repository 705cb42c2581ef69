/*
 * Carries the inputs for protecting a content stream under an enterprise policy: an identity, the
 * stream, its content type and the policy. One constructor builds these from a file-based
 * parameter object by opening the source file as a ContentFileStream.
 */
using Intel.Security.Erm.Common.IO;
using Intel.Security.Erm.Common.ContentProtection.Policy;
using Intel.Security.Erm.Common.Policy;

namespace Intel.Security.Erm.Common.ContentProtection
{
    public class IrmStreamPolicyProtectorParam : IrmStreamProtectorParam
    {
        public IrmStreamPolicyProtectorParam()
        {
        }

        public IrmStreamPolicyProtectorParam(IrmFilePolicyProtectorParam param)
        {
            Identity = param.Identity;          
            IContentFileStream contentStream = new ContentFileStream(param.SourceFilePath);
            ContentStream = contentStream;
            // The content type is read from the newly opened file stream.
            ContentType = contentStream.ContentType;
            Policy = param.Policy;
        }

        public IrmStreamPolicyProtectorParam(IrmIdentity identity, IContentStream contentStream, string contentType, IEnterpriseXrMLPolicy policy)
            : base(identity,contentStream,contentType)
        {
            Policy = policy;
        }

        public IEnterpriseXrMLPolicy Policy { get; set; }
    }
}
