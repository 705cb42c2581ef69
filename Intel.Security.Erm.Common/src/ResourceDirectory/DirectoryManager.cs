/*
 * Looks up users, groups and contacts in Active Directory through one DirectorySearcher per
 * thread, bound to the forest's global catalog. Each public method escapes its caller's values
 * with EscapeFilterValue and writes the resulting LDAP filter into that shared searcher. It then
 * runs FindOne or FindAll and wraps each hit's DirectoryEntry, mostly in DirectoryObject. The two
 * list searches drop accounts whose userAccountControl carries the disabled flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;

namespace Intel.Security.Erm.Common.ResourceDirectory
{
    public class DirectoryManager
    {
        /// <summary>
        /// Each thread has its own searcher, shared by every method on that thread; each method
        /// changes its Filter, SizeLimit and PropertiesToLoad in place, so settings from one call
        /// carry into the next on the same thread.
        /// </summary>
        [ThreadStatic]
        private static DirectorySearcher m_Searcher;

        public static DirectorySearcher Searcher
        {
            get 
            {
                // Created lazily on first use in each thread from the global catalog of the
                // computer's forest; this throws when the machine is not joined to a domain.
                if( m_Searcher == null )
                {
                    Domain d = Domain.GetComputerDomain();
                    m_Searcher = d.Forest.FindGlobalCatalog().GetDirectorySearcher();
                }
                
                return m_Searcher;
            }
        }

        /// <summary>
        /// Escapes the LDAP filter special characters backslash, asterisk, parentheses and NUL as a
        /// backslash plus two hex digits, one character at a time. A value like a*b becomes a\2ab
        /// and matches a literal asterisk instead of acting as a wildcard. Null or empty input is
        /// returned unchanged and formats into the filter as nothing.
        /// </summary>
        private static string EscapeFilterValue( string value )
        {
            if( string.IsNullOrEmpty( value ) )
            {
                return value;
            }

            StringBuilder escaped = new StringBuilder();
            foreach( char c in value )
            {
                switch( c )
                {
                    case '\\':
                        escaped.Append( "\\5c" );
                        break;
                    case '*':
                        escaped.Append( "\\2a" );
                        break;
                    case '(':
                        escaped.Append( "\\28" );
                        break;
                    case ')':
                        escaped.Append( "\\29" );
                        break;
                    case '\0':
                        escaped.Append( "\\00" );
                        break;
                    default:
                        escaped.Append( c );
                        break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Returns true only when a query succeeded and found an entry; a failed query, including a
        /// failure to create the searcher, and a missing address both give false. Only Filter is
        /// set, so SizeLimit, paging and PropertiesToLoad left by earlier calls on this thread
        /// still apply.
        /// </summary>
        public static bool VerifyEmailAddressExists( string emailAddress )
        {
            string filter = string.Format( "(mail={0})", EscapeFilterValue( emailAddress ) );
            SearchResult result = null;
            try
            {
                Searcher.Filter = filter ;
                result = Searcher.FindOne() ;
            }
            catch
            {
                // assume the login credential of the system does not have AD query privileges
                // email address cannot be verified
                return false ;
            }
            if( result == null )
            {
                //no results found for given mail address
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike VerifyEmailAddressExists, this method does not catch query failures; they
        /// propagate to the caller. The returned collection holds a newly bound DirectoryEntry per
        /// hit.
        /// </summary>
        public static DirectoryEntryCollection GetEntriesByEmailAddress( string emailAddress )
        {
            DirectoryEntryCollection results = new DirectoryEntryCollection();
            string escapedAddress = EscapeFilterValue( emailAddress );
            // Matches either the primary mail attribute or a proxy address of the form
            // smtp:address; the same escaped value fills both slots.
            string filter = string.Format( "(|(mail={0})(proxyAddresses=smtp:{1}))", escapedAddress, escapedAddress );
            Searcher.Filter = filter ;
            // Zero removes the client-side result limit, so the server's own limit decides the
            // count; it also clears any limit left by SearchDirectoryForUsersGroups.
            Searcher.SizeLimit = 0 ;
            SearchResultCollection queryResults = Searcher.FindAll();
            if( queryResults != null )
            {
                foreach( SearchResult item in queryResults )
                {
                    results.Add( item.GetDirectoryEntry() );
                }
                // Disposing the result collection releases its unmanaged resources, while the
                // DirectoryEntry objects already taken from it stay usable.
                queryResults.Dispose();
            }
            return results;
        }

        /// <summary>
        /// Returns null, not an empty list, when the filter or its Name is missing or nothing
        /// matches. The name is a prefix match, so Name ab finds ab, abc and abd. Only objects that
        /// have a mail value and are of class user, group or contact qualify.
        /// </summary>
        public static List<DirectoryObject> SearchDirectoryForUsersGroups( SearchFilter filter, int maxResults, List<string> propertiesToLoad )
        {
           List<DirectoryObject> objs = null ;
           StringBuilder f = new StringBuilder();
           DirectoryObject dirObj = null;

           if ( filter != null && !string.IsNullOrEmpty( filter.Name ) )
           {
              f.AppendFormat( "(&" +
                  "(name={0}*)" +
                  "(|" +
                  "(objectClass=user)" +
                  "(objectClass=group)" +
                  "(objectClass=contact)" +
                  ")" +
                  "(mail=*)" +
              ")", EscapeFilterValue( filter.Name ));

              // SizeLimit stays on the thread's searcher afterwards and affects later calls that do
              // not reset it.
              Searcher.SizeLimit = maxResults;
              Searcher.Filter = f.ToString() ;
              // When properties are requested, the four fixed attributes are loaded first and the
              // caller's are added after them. When none are requested, the list is cleared, which
              // makes the searcher return every attribute.
              if ( propertiesToLoad != null && propertiesToLoad.Count > 0 )
              {
                  Searcher.PropertiesToLoad.Clear();
                  Searcher.PropertiesToLoad.AddRange( new string[] { "tokenGroups", "proxyAddresses", "mail", "objectClass" } );
                  Searcher.PropertiesToLoad.AddRange( propertiesToLoad.ToArray() );
              }
              else
              {
                 Searcher.PropertiesToLoad.Clear();
              }
               
              SearchResultCollection results = Searcher.FindAll();
              if (results != null && results.Count > 0)
              {
                  objs = new List<DirectoryObject>();
                  foreach (SearchResult result in results)
                  {
                     dirObj = new DirectoryObject(result.GetDirectoryEntry());
                     // userAccountControl is read through the bound entry, not the search result.
                     // An entry without it, such as a contact, is kept; one whose first value has
                     // the disabled bit set is dropped.
                     if (dirObj.Entry.Properties["userAccountControl"] == null ||
                             dirObj.Entry.Properties["userAccountControl"].Count <= 0 ||
                             ((int)dirObj.Entry.Properties["userAccountControl"][0] & (int)UserAccountFlags.AccountIsDisabled) != (int)UserAccountFlags.AccountIsDisabled
                      )
                      {
                          objs.Add(dirObj);
                      }
                  }
              }
              if (results != null)
              {
                  results.Dispose();
              }
           }

           return objs ;
        }

        /// <summary>
        /// Each non-empty string is tried as an exact employeeID and as an exact displayName, all
        /// ORed together. Strings abc and def give
        /// (&amp;(mail=*)(|(employeeID=abc)(employeeID=def)(displayName=abc)(displayName=def))).
        /// Returns null when every string is empty or no hit survives the checks; a null list
        /// throws NullReferenceException.
        /// </summary>
        public static List<DirectoryObject> SearchUsersByDNorWWID( List<string> searchStrs )
        {
           List<DirectoryObject> objs = null ;
           StringBuilder wwidFilters = new StringBuilder();
           StringBuilder dnFilters = new StringBuilder();
           StringBuilder filter = new StringBuilder();
           DirectoryObject dirObj = null;

           // These paging, timeout and scope settings stay on the thread's searcher for every
           // later query there; PropertiesToLoad keeps whatever the last call set.
           Searcher.SizeLimit = 0 ;
           Searcher.PageSize = 500;
           Searcher.ServerTimeLimit = TimeSpan.FromMinutes( 15 );
           Searcher.ClientTimeout = TimeSpan.FromMinutes( 15 );
           Searcher.SearchScope = SearchScope.Subtree;

           foreach( string filterStr in searchStrs )
           {
              if( !string.IsNullOrEmpty( filterStr ) )
              {
                 string escapedStr = EscapeFilterValue( filterStr );
                 wwidFilters.AppendFormat( "(employeeID={0})", escapedStr );
                 dnFilters.AppendFormat( "(displayName={0})", escapedStr );
              }
           }

           if( wwidFilters.Length > 0 )
           {
              filter.AppendFormat( 
              "(&" +
                 "(mail=*)" + 
                 "(|" +
                     "{0}" +
                     "{1}" +
                 ")" +
              ")", wwidFilters, dnFilters );
           }
           else
           {
              return objs ;
           }

           Searcher.Filter = filter.ToString() ;
           SearchResultCollection results = Searcher.FindAll();
           if( results != null && results.Count > 0 )
           {
              objs = new List<DirectoryObject>();
              foreach( SearchResult result in results )
              {
                   dirObj = new DirectoryObject(result.GetDirectoryEntry());
                   if (dirObj.Entry.Properties["userAccountControl"] == null ||
                           dirObj.Entry.Properties["userAccountControl"].Count <= 0 ||
                           ((int)dirObj.Entry.Properties["userAccountControl"][0] & (int)UserAccountFlags.AccountIsDisabled) != (int)UserAccountFlags.AccountIsDisabled
                    ) 
                    {
                        // Beyond the disabled check, a hit is kept only when it has at least one
                        // employeeType value.
                        if ( dirObj.Entry.Properties["employeeType"] != null && dirObj.Entry.Properties["employeeType"].Count > 0 ) 
                        {
                            objs.Add(dirObj);
                        }
                    }
              }
           }
           if( results != null )
           {
              results.Dispose();
           }

           return objs ;
        }

        /// <summary>
        /// Returns an empty list, never null, for an empty DN or an unknown group. Each member
        /// costs one extra query, run on the same searcher whose Filter is overwritten each
        /// time. Members outside user, group and contact are skipped, and nested group members are
        /// not expanded.
        /// </summary>
        public static List<DirectoryObject> GetGroupMembers(string groupDN)
        {
            List<DirectoryObject> objs = new List<DirectoryObject>();

            if ( !string.IsNullOrEmpty( groupDN ) )
            {
                Searcher.Filter = string.Format( "(&(objectCategory=group)(objectClass=group)(distinguishedName={0}))", EscapeFilterValue( groupDN ) );
                SearchResult searchResult = null ;
                searchResult = Searcher.FindOne();
                if( searchResult == null )
                {
                    return objs ;
                }
                
                DirectoryEntry groupEntry = searchResult.GetDirectoryEntry();

                PropertyValueCollection values = groupEntry.Properties[ "member" ];

                // The group's member values are read from the bound entry and cast to string; each
                // one becomes its own escaped distinguishedName filter.
                foreach ( object s in values )
                {
                   string memberDistinguishedName = (string) s ;
                   Searcher.Filter = string.Format( "(&(distinguishedName={0})(|(objectClass=user)(objectClass=group)(objectClass=contact)))", EscapeFilterValue( memberDistinguishedName ) );
                   SearchResult r = Searcher.FindOne();
                   if( r != null )
                   {
                      objs.Add( new DirectoryObject( r.GetDirectoryEntry() ) );
                   }
                }
            }
            return objs ;
        }


    }
}
