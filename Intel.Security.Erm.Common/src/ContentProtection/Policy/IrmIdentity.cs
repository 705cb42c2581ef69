/*
 * Wraps a native ERM identity and exposes its fields, mostly by passing them straight through,
 * plus derived keys used to find and compare identities. ServiceEmailIdentityHashCode ignores the
 * creation date, so identities that differ only in that date share it. UniqueIdentityHashCode
 * includes the date and also serves as GetHashCode. Dispose releases the native object and nulls
 * the field. After that, and also after the parameterless constructor, every property that reads
 * the field throws.
 */
using System;
using System.Linq;
using ContentProtectionApiLib;
using System.Runtime.InteropServices;

namespace Intel.Security.Erm.Common.ContentProtection.Policy
{
    public class IrmIdentity : IDisposable
    {
        private ErmIdentity _ermIdentity;

        public IrmIdentity() { }
        public IrmIdentity(ErmIdentity ermIdentity)
        {
            this._ermIdentity = ermIdentity;
        }

        public bool Default
        {
            get
            {
                // Always reports false and ignores any assignment, so TryGetDefaultIdentity in the
                // base collection never finds a default.
                return false;
            }
            set
            {
            }
        }

        public string UniqueIdentifier
        {
            get
            {
                // Service type "X", email "a@b" and server "s" give "X:a@b (s)". The legacy
                // collection matches identities on this string, ignoring case.
                return string.Format("{0}:{1} ({2})", this.ServiceType, this.EmailIdentity, this.ServerName);
            }
        }

        public string EmailIdentity
        {
            get
            {
                return _ermIdentity.EmailIdentity;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return _ermIdentity.IssuedDateTime;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return _ermIdentity.ValidFromDateTime;
            }
        }

        public DateTime ExpirationDate
        {
            get
            {
                return _ermIdentity.ValidUntilDateTime;
            }
        }

        public bool Expired
        {
            get
            {
                // The current time is taken in UTC and compared against the native dates as
                // returned. Both bounds are inclusive, so an identity whose ValidUntil equals now
                // is not yet expired.
                DateTime now = DateTime.UtcNow;

                bool isNowNewer = now >= this.StartDate;
                bool isNowOlder = now <= this.ExpirationDate;

                if (isNowNewer && isNowOlder)
                {
                    return false;
                }

                return true;
            }
        }

        public string ServerName
        {
            get
            {
                return _ermIdentity.ServerName;
            }
        }

        public Uri ServiceUri
        {
            get
            {
                // Each call builds a new Uri, which throws if the native string is null or not an
                // absolute URI.
                return new Uri(_ermIdentity.ServiceUri);
            }
        }

        public Uri IntranetActivationUri
        {
            get
            {
                return new Uri(_ermIdentity.IntranetLicensingUri);
            }
        }

        public Uri ExtranetActivationUri
        {
            get
            {
                return new Uri(_ermIdentity.ExtranetLicensingUri);
            }
        }

        public string ServiceType
        {
            get
            {
                return _ermIdentity.IdentityProviderType;
            }
        }

        public int ServiceEmailIdentityHashCode
        {
            get
            {
                // CreationDate is left out, so two identities with the same service, server and
                // email share this value. DistinctIdentity relies on that.
                var at = string.Format("{0}:{1}:{2}", this.ServiceType, this.ServerName, this.EmailIdentity);
                return at.GetHashCode();
            }
        }

        public int UniqueIdentityHashCode
        {
            get
            {
                // CreationDate is formatted with the current culture, so the same identity can
                // hash differently under another culture setting.
                var at = string.Format("{0}:{1}:{2}:{3}", this.ServiceType, this.ServerName, this.EmailIdentity, this.CreationDate);
                return at.GetHashCode();
            }
        }

        public ErmIdentity NativeIdentity
        {
            get
            {
                return _ermIdentity;
            }
        }

        public string DefaultIdentityString
        {
            get
            {
                return string.Format("{0}:{1} ({2})", this.ServiceType, this.EmailIdentity, this.ServerName);
            }
        }

        /// <summary>
        /// Equals is not overridden, so List.Contains still compares references, and a matching
        /// hash alone does not make two wrappers equal.
        /// </summary>
        public override int GetHashCode()
        {
            return this.UniqueIdentityHashCode;
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", this.EmailIdentity, this.ServerName);
        }

        public void Dispose()
        {
            try
            {
                //
                // If the underlying config object from ERM
                // was marshaled to a COM object, then make sure we
                // release it.  If the object was never marshaled (no RCW was created)
                // then we don't need to call Marshal.ReleaseComObject.  Doing so is an error.
                // 
                if (this._ermIdentity != null)
                {
                    // Only a non-null wrapped object is released. Any exception from the release
                    // is swallowed, so Dispose never throws.
                    Marshal.ReleaseComObject(this._ermIdentity);
                    this._ermIdentity = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
