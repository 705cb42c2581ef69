/*
 * Builds an in-memory list of recipient rows from the binary files whose paths OutlookHelper
 * returns, and answers prefix searches over that list. The constructor passes each path to
 * ExtractRecipients, which reads a temporary copy of the file: a header, a row count, then a
 * property count and that many property records for each row. ProcessProperty reads a record's
 * fixed header and dispatches on its type to an ExtractProperty_ method. That method consumes any
 * trailing data and writes recognised values into m_CurrentRow. Rows stay unique by EntryId bytes,
 * and Search orders its matches by Weight.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Intel.Security.Erm.Common.Client.NK2
{
    public class NK2Helper
    {
        #region Public
        /// <exception cref="NK2FileLoadingException">If no NK2 file is found or the file is unreadable, this exception will be thrown</exception>
        public NK2Helper()
        {
            // Created before any file is read so that every ExtractRecipients call appends to, and
            // checks duplicates against, the same list.
            m_RecipientRows = new List<RecipientRow>();
            try
            {
                OutlookHelper outlookHelper = new OutlookHelper();
                List<string> filePaths = outlookHelper.GetNK2FilePaths();
                // A null list and an empty list both count as having no files.
                if(filePaths == null || filePaths.Count < 1)
                {
                    throw new Exception("No NK2 Files could be located");
                }
                // Files are read in the returned order. A row whose EntryId already came from an
                // earlier file is dropped, so the first copy wins.
                foreach(string filePath in filePaths)
                {
                    ExtractRecipients(filePath);
                }
            }catch
            {
                // Every failure here, including the one thrown above, becomes this exception with
                // no inner exception attached. Read errors inside ExtractRecipients never arrive
                // here, because that method swallows them.
                throw new NK2FileLoadingException();
            }
        }

        /// <summary>
        /// Collects rows whose display name, first name, alias or effective email address starts
        /// with the text, ignoring case. Each row appears once, and the result is ordered by
        /// weight.
        /// </summary>
        public List<RecipientRow> Search(string searchStr)
        {
            // Empty or whitespace-only text gives null rather than an empty list, and a null
            // searchStr throws at Trim.
            if(searchStr.Trim() == string.Empty)
            {
                return null;
            }
            if(m_RecipientRows == null || m_RecipientRows.Count < 1)
            {
                return null;
            }
            // The prefix is lowercased but not trimmed, so leading or trailing spaces still take
            // part in the match.
            searchStr = searchStr.ToLower();
            List<RecipientRow> searchResults = new List<RecipientRow>();
            // Display-name matches go in first without a duplicate check, since rows are already
            // unique by EntryId.
            List<RecipientRow> displayRows = m_RecipientRows.FindAll(p => p.DisplayName.ToLower().StartsWith(searchStr));
            if (displayRows != null)
            {
                searchResults.AddRange(displayRows);
            }
            List<RecipientRow> firstNameRows = m_RecipientRows.FindAll(p => p.FirstName.ToLower().StartsWith(searchStr));
            if (firstNameRows != null)
            {
                foreach (RecipientRow fnmRow in firstNameRows)
                {
                    // Compares EntryId bytes, so a row that matches several fields is added only
                    // once, at the position of its first match.
                    if (searchResults.Find(p => p.EntryId.SequenceEqual(fnmRow.EntryId)) == null)
                    {
                        searchResults.Add(fnmRow);
                    }
                }
            }
            List<RecipientRow> sidRows = m_RecipientRows.FindAll(p => p.Alias.ToLower().StartsWith(searchStr));
            if (sidRows != null)
            {
                foreach (RecipientRow idsidRow in sidRows)
                {
                    if (searchResults.Find(p => p.EntryId.SequenceEqual(idsidRow.EntryId)) == null)
                    {
                        searchResults.Add(idsidRow);
                    }
                }
            }
            List<RecipientRow> emailRows = m_RecipientRows.FindAll(p => p.EffectiveEmailAddress.ToLower().StartsWith(searchStr));
            if (emailRows != null)
            {
                foreach (RecipientRow emailRow in emailRows)
                {
                    if (searchResults.Find(p => p.EntryId.SequenceEqual(emailRow.EntryId)) == null)
                    {
                        searchResults.Add(emailRow);
                    }
                }
            }
            // The comparer ranks higher Weight first; for example, weights 3, 10, 5 come out as
            // 10, 5, 3. List.Sort is not stable, so rows with equal weights may change order.
            searchResults.Sort(m_WeightComparer);
            return searchResults;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so changes a caller makes also affect later
        /// searches.
        /// </summary>
        public List<RecipientRow> RecipientRows
        {
            get { return m_RecipientRows; }
        }

        #endregion

        #region Private

        /// <summary>
        /// Reads one file into m_RecipientRows and reports no errors to its caller.
        /// </summary>
        private void ExtractRecipients(string fileName)
        {
            string tempFilePath = Path.GetTempPath();
            Guid tempFileGuid = Guid.NewGuid();
            // Uses a fresh GUID so the copy target never already exists, because File.Copy without
            // overwrite would throw.
            string filePath = tempFilePath + tempFileGuid.ToString() + ".nk2";
            BinaryReader reader = null;
            FileStream fileStream = null;
            // Any exception from the copy onward is swallowed by the empty catch. Rows already
            // added stay in the list, the row in progress is lost, and the caller sees no error.
            try
            {
                File.Copy(fileName, filePath);
                fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                reader = new BinaryReader(fileStream, Encoding.Unicode);
                // The 12 header bytes are read only to move past them.
                byte[] fileIdentifier = reader.ReadBytes(12);
                // A zero or negative count skips the loop, so no rows are added.
                int numberOfMAPIPropList = reader.ReadInt32();
                int numberOfMAPIProp = 0;
                RecipientRow nk2Row = null;
                for (int i = 0; i < numberOfMAPIPropList; i++)
                {
                    nk2Row = new RecipientRow();
                    // Must be set before ProcessProperty runs, because every extractor writes into
                    // m_CurrentRow rather than taking the row as an argument.
                    m_CurrentRow = nk2Row;
                        
                    numberOfMAPIProp = reader.ReadInt32();
                    for (int a = 0; a < numberOfMAPIProp; a++)
                    {
                        ProcessProperty(reader);
                    }
                    // A row is added only after all its properties are read, and only if no row
                    // with the same EntryId bytes is already in the list, whether from this file
                    // or an earlier one.
                    if (m_RecipientRows.Find(r => r.EntryId.SequenceEqual(nk2Row.EntryId)) == null)
                    {
                        m_RecipientRows.Add(nk2Row);
                    }
                }
                // The trailer is read but its value is not used.
                byte[] trailerIdentifier = reader.ReadBytes(12);
            }catch { }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                // The temporary copy is deleted in every case, including when the copy or a read
                // failed partway.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
        }

        #region Property

        /// <summary>
        /// Each record starts with a fixed 16-byte header: a 2-byte type, a 2-byte identifier, a
        /// 4-byte instance key that is discarded, and an 8-byte value field.
        /// </summary>
        private void ProcessProperty(BinaryReader reader)
        {
            short propertyType = reader.ReadInt16();
            short propertyIdentifier = reader.ReadInt16();
            int instanceKey = reader.ReadInt32();
            // Fixed-size types carry their value in this field. For strings, binaries, CLSIDs and
            // multi-valued types, extra data follows the header, and the extractor must read all
            // of it even when the value is ignored, or the next header is read at the wrong
            // offset.
            long propValueUnion = reader.ReadInt64();

            PropertyTypes propType = (PropertyTypes)propertyType;
            switch (propType)
            {
                case PropertyTypes.PT_I2:
                    ExtractProperty_I2(reader, propertyIdentifier, propValueUnion);
                    break;
                case PropertyTypes.PT_LONG:
                    ExtractProperty_LONG(reader, propertyIdentifier, propValueUnion);
                    break;
                case PropertyTypes.PT_R4:
                    ExtractProperty_R4(reader, propertyIdentifier, propValueUnion);
                    break;
                case PropertyTypes.PT_DOUBLE:
                    ExtractProperty_DOUBLE(reader, propertyIdentifier, propValueUnion);
                    break;
                // The error value sits in the 8-byte field, so there is no trailing data to read.
                case PropertyTypes.PT_ERROR:
                    break;
                case PropertyTypes.PT_BOOLEAN:
                    ExtractProperty_BOOLEAN(reader, propertyIdentifier, propValueUnion);
                    break;
                case PropertyTypes.PT_SYSTIME:
                    ExtractProperty_SYSTIME(reader, propertyIdentifier, propValueUnion);
                    break;
                case PropertyTypes.PT_I8:
                    ExtractProperty_I8(reader, propertyIdentifier, propValueUnion);
                    break;
                case PropertyTypes.PT_STRING8:
                    ExtractProperty_STRING8(reader, propertyIdentifier);
                    break;
                case PropertyTypes.PT_UNICODE:
                    ExtractProperty_UNICODE(reader, propertyIdentifier);
                    break;
                case PropertyTypes.PT_CLSID:
                    ExtractProperty_CLSID(reader, propertyIdentifier);
                    break;
                case PropertyTypes.PT_BINARY:
                    ExtractProperty_BINARY(reader, propertyIdentifier);
                    break;
                case PropertyTypes.PT_MV_BINARY:
                    ExtractProperty_MV_BINARY(reader, propertyIdentifier);
                    break;
                case PropertyTypes.PT_MV_STRING8:
                    ExtractProperty_MV_STRING8(reader, propertyIdentifier);
                    break;
                case PropertyTypes.PT_MV_UNICODE:
                    ExtractProperty_MV_UNICODE(reader, propertyIdentifier);
                    break;
                // Unlisted types are only written to the console.
                default:
                    Console.WriteLine("Unknown Property Type " + propType);
                    break;
            }
        }

        private void ExtractProperty_I2(BinaryReader reader, Int16 propertyIdentifier, long propValueUnion)
        {
            // No I2 properties found/examined
            return;
        }

        private void ExtractProperty_LONG(BinaryReader reader, Int16 propertyIdentifier, long propValueUnion)
        {
            switch (propertyIdentifier)
            {
                // Object Type
                case 4094:
                    {
                        // Only values 6 to 8 are considered. For example, a value of 8 marks the
                        // row as a DistributionList, while 7 or any value outside the range leaves
                        // ObjectType unchanged.
                        if ((propValueUnion <= 8) && (propValueUnion >= 6))
                        {
                            long objType = propValueUnion;
                            switch (objType)
                            {
                                case 6:
                                    m_CurrentRow.ObjectType = RecipientType.MailUser;
                                    break;
                                case 7:
                                    // Should be a folder - ignore
                                    break;
                                case 8:
                                    m_CurrentRow.ObjectType = RecipientType.DistributionList;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    break;
                // Weight
                case 24580:
                    // Stores the whole 64-bit value field, and Search sorts results by it.
                    m_CurrentRow.Weight = propValueUnion;
                    break;
                default:
                    break;
            }
        }

        private void ExtractProperty_R4(BinaryReader reader, Int16 propertyIdentifier, long propValueUnion)
        {
            // No R4 properties found/examined
            return;
        }

        private void ExtractProperty_DOUBLE(BinaryReader reader, Int16 propertyIdentifier, long propValueUnion)
        {
            // No DOUBLE properties found examined
            return;
        }

        private void ExtractProperty_BOOLEAN(BinaryReader reader, Int16 propertyIdentifier, long propValueUnion)
        {
            // No BOOLEAN properties found/examined
            return;
        }

        private void ExtractProperty_SYSTIME(BinaryReader reader, Int16 propertyIdentifier, long propValueUnion)
        {
            // No SYSTIME properties found/examined
            return;
        }

        private void ExtractProperty_I8(BinaryReader reader, Int16 propertyIdentifier, long propValueUnion)
        {
            // No I8 properties found/examined
            return;
        }

        /// <summary>
        /// Read only to move past it: a 4-byte length, then that many bytes, which are then
        /// discarded.
        /// </summary>
        private void ExtractProperty_STRING8(BinaryReader reader, Int16 propertyIdentifier)
        {
            int propLength = reader.ReadInt32();
            byte[] propValue = reader.ReadBytes(propLength);
        }

        private void ExtractProperty_UNICODE(BinaryReader reader, Int16 propertyIdentifier)
        {
            int propLength = reader.ReadInt32();
            byte[] propValue = reader.ReadBytes(propLength);
            // Decodes the bytes as UTF-16 little-endian and drops trailing NULs. For example, the
            // six bytes 61 00 62 00 00 00 become "ab".
            string uniString = System.Text.Encoding.Unicode.GetString(propValue).TrimEnd('\0');

            // The case labels mix decimal and hex: 24577 is 0x6001, and 12289 to 12291 are 0x3001
            // to 0x3003. Unmatched identifiers have already been read in full and are then
            // ignored.
            switch (propertyIdentifier)
            {
                // Nickname
                case 24577:
                    m_CurrentRow.NickName = uniString;
                    break;
                // Display Name
                case 12289:
                    m_CurrentRow.DisplayName = uniString;
                    break;
                // Mail Address Type
                case 12290:
                    m_CurrentRow.AddressType = uniString;
                    break;
                // Mail Address
                case 12291:
                    m_CurrentRow.EmailAddress = uniString;
                    break;
                // SMTP Address
                case 0x39FE:
                    m_CurrentRow.SmtpAddress = uniString;
                    break;
                // Drop-down display name
                case 0x6003:
                    m_CurrentRow.DropDownDisplayName = uniString;
                    break;
                // User email alias
                case 0x3A00:
                    m_CurrentRow.Alias = uniString;
                    break;
                default:
                    break;
            }
        }

        private void ExtractProperty_CLSID(BinaryReader reader, Int16 propertyIdentifier)
        {
            // A CLSID is a fixed 16 bytes with no length prefix.
            byte[] propValue = reader.ReadBytes(16);
        }

        private void ExtractProperty_BINARY(BinaryReader reader, Int16 propertyIdentifier)
        {
            int propLength = reader.ReadInt32();
            byte[] propValue = reader.ReadBytes(propLength);

            switch (propertyIdentifier)
            {
                // Entry ID
                case 0xFFF:
                    // These raw bytes serve as the row's identity in both duplicate checks. If the
                    // property appears twice in one row, the later value replaces the earlier one.
                    m_CurrentRow.EntryId = propValue;
                    break;
                default:
                    break;
            }
        }

        private void ExtractProperty_MV_BINARY(BinaryReader reader, Int16 propertyIdentifier)
        {
            // Layout: a 4-byte count, then that many length-prefixed values. All of them are read
            // and discarded.
            int numOfProps = reader.ReadInt32();
            int propLength = 0;
            for (int i = 0; i < numOfProps; i++)
            {
                propLength = reader.ReadInt32();
                byte[] propValue = reader.ReadBytes(propLength);
            }
        }

        private void ExtractProperty_MV_STRING8(BinaryReader reader, Int16 propertyIdentifier)
        {
            int propLength = 0;
            // Same layout as the multi-valued binary case. Values are read only to keep the reader
            // aligned.
            int numOfProps = reader.ReadInt32();
            for (int i = 0; i < numOfProps; i++)
            {
                propLength = reader.ReadInt32();
                byte[] propValue = reader.ReadBytes(propLength);
            }
        }

        private void ExtractProperty_MV_UNICODE(BinaryReader reader, Int16 propertyIdentifier)
        {
            int propLength = 0;
            // Same count-then-length-prefixed layout. None of the strings is decoded or stored.
            int numOfProps = reader.ReadInt32();
            for (int i = 0; i < numOfProps; i++)
            {
                propLength = reader.ReadInt32();
                byte[] propValue = reader.ReadBytes(propLength);
            }
        }

        #endregion

        #endregion

        #region Member Data

        /// <summary>
        /// All rows from every file read, unique by EntryId bytes.
        /// </summary>
        private List<RecipientRow> m_RecipientRows;
        /// <summary>
        /// The row currently being filled. It is only meaningful while ExtractRecipients is looping
        /// over one row's properties.
        /// </summary>
        private RecipientRow m_CurrentRow;
        private RecipientRowWeightComparer m_WeightComparer = new RecipientRowWeightComparer();

        #endregion
    }
}
