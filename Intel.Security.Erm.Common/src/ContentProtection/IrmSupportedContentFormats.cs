/*
 * A plain list of content format strings, filled from any sequence in its given order with
 * duplicates kept.
 */
using System.Collections.Generic;

namespace Intel.Security.Erm.Common.ContentProtection
{
    public class IrmSupportedContentFormats : List<string>
    {
        public IrmSupportedContentFormats() { }
        public IrmSupportedContentFormats(IEnumerable<string> formats)
        {
            this.AddRange(formats);
        }
    }
}
