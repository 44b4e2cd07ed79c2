/*
 * Keeps the license field names, which are loaded once from a string table, and holds the license
 * data and state built from them. LicenseData reads and writes its fields as alternating
 * name/value text, encrypted with Rijndael in CBC mode, turned into UTF-16 bytes and encoded as
 * Base64. TryLoad splits that text on '|', while ExportEncrypted builds it with AppendField and
 * AppendValue, whose separators come from the string table, so a round trip works only when those
 * separators produce the same layout. LicenseState sets dozens of defaults and checks a signed
 * payload that starts with a length prefix.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Collections;
using System.IO;
using System.Management;
using System.Security.Cryptography;
namespace App.Licensing
{
    internal partial class DecryptingLicenseProvider : LicenseProvider
    {



        internal partial class LicenseFieldNames
        {
            /// <summary>
            /// Runs once, before any static member of LicenseFieldNames is first used, and fills
            /// each name from the string table by id. TryLoad compares parsed names to these values
            /// and ExportEncrypted writes them, so the writer and the reader must see the same
            /// strings.
            /// </summary>
            static LicenseFieldNames()
            {
                LookupBaseKey = StringResources.LogStrings.GetString(6226);

                LookupHashKey = StringResources.LogStrings.GetString(6276);

                LookupSaltValue = StringResources.LogStrings.GetString(6292);

                LookupIvValue = StringResources.LogStrings.GetString(6330);

                LookupPassword = StringResources.LogStrings.GetString(6362);

                CustomerIdKey = StringResources.LogStrings.GetString(6400);

                EditionKey = StringResources.LogStrings.GetString(6442);

                LookupFolderName = StringResources.LogStrings.GetString(6484);

                LookupRegistryPath = StringResources.LogStrings.GetString(6522);

                LookupAuxText = StringResources.LogStrings.GetString(6560);

                LookupProductCode = StringResources.LogStrings.GetString(6606);

                DefaultLicenseTypeKey = StringResources.LogStrings.GetString(6640);

                LookupLicenseTag = StringResources.LogStrings.GetString(6702);

                ActivationCodeKey = StringResources.LogStrings.GetString(6734);

                LookupSessionToken = StringResources.LogStrings.GetString(6760);

                LookupPrefixText = StringResources.LogStrings.GetString(6790);

                LookupSuffixText = StringResources.LogStrings.GetString(6814);

                LookupDelimiter = StringResources.LogStrings.GetString(6852);

                LookupSeparator = StringResources.LogStrings.GetString(6884);

                LookupEncodingName = StringResources.LogStrings.GetString(6926);

                ChannelKey = StringResources.LogStrings.GetString(6962);

                LanguageKey = StringResources.LogStrings.GetString(7000);

                LookupMarkerText = StringResources.LogStrings.GetString(7034);

                FeatureFlagsKey = StringResources.LogStrings.GetString(7070);

                LookupStatusText = StringResources.LogStrings.GetString(7098);

                LicenseTypeKey = StringResources.LogStrings.GetString(7104);

                LicenseVersionKey = StringResources.LogStrings.GetString(7110);

                GraceDaysKey = StringResources.LogStrings.GetString(7116);

                HardwareIdKey = StringResources.LogStrings.GetString(7122);

                IssueDateKey = StringResources.LogStrings.GetString(7128);

                ExpiryDateKey = StringResources.LogStrings.GetString(7134);

                LicenseeNameKey = StringResources.LogStrings.GetString(7140);

                LookupExtraText = StringResources.LogStrings.GetString(7146);

                LookupTrailerText = StringResources.LogStrings.GetString(7154);
            }
        }

        

        /// <summary>
        /// A decoded license record whose fields go to and from one encrypted text by TryLoad and
        /// ExportEncrypted.
        /// </summary>
        internal class LicenseData
        {
            internal DateTime IssueDate;
            internal DateTime ExpiryDate;
            /// <summary>
            /// Both directions pair MajorVersion with LookupStatusText, GraceDays with
            /// LicenseTypeKey and TrialDays with GraceDaysKey, so the stored names do not match the
            /// field names.
            /// </summary>
            internal int MajorVersion;
            internal int GraceDays;
            internal int LicenseVersion;
            internal ulong HardwareId;
            internal int TrialDays;
            internal string LicenseeName;
            /// <summary>
            /// Working text for ExportEncrypted and the two Append methods; once ExportEncrypted
            /// finishes it holds the Base64 result.
            /// </summary>
            string payloadBuffer;
            public LicenseData()
            {
                // Both dates start as today's date with the time set to midnight, so a loaded text
                // with no date pairs leaves them at today.
                IssueDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
                ExpiryDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
                // LicenseVersion defaults to 1, while the other numeric fields start at 0 and
                // LicenseeName starts empty rather than null.
                LicenseVersion = 1;
                LicenseeName = "";
                payloadBuffer = "";
            }


            /// <summary>
            /// Decrypts Base64 text with the given key and IV, then assigns each field it
            /// recognises. Only the parsing step sits inside the try, so bad Base64, a wrong key or
            /// bad padding throws instead of returning false.
            /// </summary>
            internal bool TryLoad(string text, byte[] key, byte[] iv)
            {
                byte[] cipherBytes = Convert.FromBase64String(text);


                // Rijndael defaults to a 128-bit block with PKCS7 padding, so iv must be 16 bytes
                // and key a valid Rijndael key length.
                RijndaelManaged rijndael = new RijndaelManaged();
                rijndael.Mode = CipherMode.CBC;
                ICryptoTransform decryptor = rijndael.CreateDecryptor(key, iv);

                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write);
                cryptoStream.Write(cipherBytes, 0, cipherBytes.Length);
                // FlushFinalBlock checks and strips the padding; a wrong key or IV usually throws
                // a CryptographicException here.
                cryptoStream.FlushFinalBlock();

                byte[] plainBytes = memoryStream.ToArray();

                memoryStream.Close();
                cryptoStream.Close();

                // UTF-16 little-endian decoding, matching the encoding ExportEncrypted uses before
                // encrypting.
                text = new UnicodeEncoding().GetString(plainBytes, 0, plainBytes.Length);
                try
                {
                    // Even positions hold names and odd positions hold values. For example
                    // "A|1|B|2|C" splits into 5 parts, 5/2 gives 2 pairs, and the trailing "C" is
                    // ignored. Unknown names are skipped, and when a name repeats, the last value
                    // wins.
                    string[] parts = text.Split('|');
                    int index = 0;

                    for (index = 0; index < (int)parts.Length / 2; index++)
                    {
                        if (parts[index * 2] == LicenseFieldNames.LookupStatusText)
                            MajorVersion = ParseInt(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseFieldNames.LicenseTypeKey)
                            GraceDays = ParseInt(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseFieldNames.LicenseVersionKey)
                            LicenseVersion = ParseInt(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseFieldNames.GraceDaysKey)
                            TrialDays = ParseInt(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseFieldNames.HardwareIdKey)
                            HardwareId = ParseULong(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseFieldNames.IssueDateKey)
                            IssueDate = ParseDate(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseFieldNames.ExpiryDateKey)
                            ExpiryDate = ParseDate(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseFieldNames.LicenseeNameKey)
                            LicenseeName = parts[index * 2 + 1];
                    }
                }
                catch
                {
                    // A parse failure returns false, but fields assigned by earlier pairs keep
                    // their new values.
                    return false;
                }

                return true;
            }


            /// <summary>
            /// Exact, case-sensitive comparison against one string-table value.
            /// </summary>
            internal bool IsTrialLicense(string value)
            {
                if (value == StringResources.LogStrings.GetString(7160))
                    return true;
                else
                    return false;
            }


            /// <summary>
            /// Convert.ToInt32 uses the current culture. A null gives 0, while non-numeric text
            /// throws FormatException and out-of-range text throws OverflowException; TryLoad
            /// catches both.
            /// </summary>
            internal int ParseInt(string value)
            {
                return Convert.ToInt32(value);
            }


            /// <summary>
            /// Same rules as ParseInt, except that negative numbers also throw OverflowException
            /// because the type is unsigned.
            /// </summary>
            internal ulong ParseULong(string value)
            {
                return Convert.ToUInt64(value);
            }


            /// <summary>
            /// Expects a yyyyMMdd prefix: characters 0–3 are the year, 4–5 the month and 6–7 the
            /// day. Text shorter than 8 characters throws ArgumentOutOfRangeException, characters
            /// past the eighth are ignored, and an impossible month or day throws when the DateTime
            /// is built.
            /// </summary>
            internal DateTime ParseDate(string value)
            {
                string year = value.Substring(0, 4);
                string month = value.Substring(4, 2);
                string day = value.Substring(6, 2);
                return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
            }


            /// <summary>
            /// Clears the buffer, so repeated calls with the same fields, key and IV give the same
            /// output. It writes eight name/value pairs in a fixed order, encrypts the UTF-16 bytes
            /// with the same settings TryLoad uses to decrypt, and returns Base64 text.
            /// </summary>
            internal string ExportEncrypted(byte[] key, byte[] iv)
            {
                payloadBuffer = "";

                AppendField(LicenseFieldNames.LookupStatusText);
                AppendValue(MajorVersion);

                AppendField(LicenseFieldNames.LicenseTypeKey);
                AppendValue(GraceDays);

                AppendField(LicenseFieldNames.LicenseVersionKey);
                AppendValue(LicenseVersion);

                AppendField(LicenseFieldNames.GraceDaysKey);
                AppendValue(TrialDays);

                AppendField(LicenseFieldNames.HardwareIdKey);
                AppendValue(HardwareId);

                AppendField(LicenseFieldNames.IssueDateKey);
                AppendValue(IssueDate);

                AppendField(LicenseFieldNames.ExpiryDateKey);
                AppendValue(ExpiryDate);

                AppendField(LicenseFieldNames.LicenseeNameKey);
                AppendValue(LicenseeName);


                // UTF-16 here must match the decoding in TryLoad.
                byte[] plainBytes = new UnicodeEncoding().GetBytes(payloadBuffer);
                RijndaelManaged rijndael = new RijndaelManaged();

                rijndael.Mode = CipherMode.CBC;
                ICryptoTransform encryptor = rijndael.CreateEncryptor(key, iv);

                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
                cryptoStream.Write(plainBytes, 0, plainBytes.Length);
                cryptoStream.FlushFinalBlock();

                byte[] cipherBytes = memoryStream.ToArray();

                memoryStream.Close();
                cryptoStream.Close();

                // The result is both stored in payloadBuffer and returned.
                payloadBuffer = Convert.ToBase64String(cipherBytes);

                return payloadBuffer;
            }


            /// <summary>
            /// Adds a separator only when the buffer already has content, so the text never starts
            /// with a separator.
            /// </summary>
            internal void AppendField(string name)
            {
                if (payloadBuffer.Length > 0)
                    payloadBuffer += StringResources.LogStrings.GetString(7166);

                payloadBuffer += name;
            }


            /// <summary>
            /// Always writes a separator first, then the value. Only boxed int, DateTime, ulong and
            /// string values are accepted; any other type, including long or a null, throws. A date
            /// is written as year, month and day using format strings from the string table, and
            /// ParseDate can read it back only if these produce 4, 2 and 2 digits.
            /// </summary>
            internal void AppendValue(object value)
            {
                payloadBuffer += StringResources.LogStrings.GetString(7172);
                if (value is int)
                    payloadBuffer += ((int)value).ToString();
                else if (value is DateTime)
                    payloadBuffer += ((DateTime)value).Year.ToString(StringResources.LogStrings.GetString(7178)) + ((DateTime)value).Month.ToString(StringResources.LogStrings.GetString(7186)) + ((DateTime)value).Day.ToString(StringResources.LogStrings.GetString(7194));
                else if (value is ulong)
                    payloadBuffer += ((ulong)value).ToString();
                else if (value is string)
                    payloadBuffer += ((string)value).ToString();
                else
                    throw new Exception(StringResources.LogStrings.GetString(7202));
            }
        }
        


        partial class LicenseState
        {

            internal string ProductKey;

            internal ArrayList Entries;

            internal bool AllowOffline;

            internal bool AllowNetwork;

            internal bool CheckClock;

            internal bool CheckHardware;

            internal bool AllowClockRollback;

            internal string ProductName;

            internal bool IsSubscription;

            internal bool IsFeatureLocked;

            internal bool IsDemo;

            internal bool IsSilent;

            internal bool IsReadOnly;

            internal bool IsExpiryWarned;

            internal bool IsCounted;

            internal string LicenseOwner;

            internal bool IsPerpetual;

            internal bool AllowRemoteCheck;

            internal bool IsHostBound;

            internal string ContactEmail;

            internal string ProductNameField;

            internal int MaxUsers;

            internal int MaxDaysOffline;

            internal bool CacheResult;

            internal bool IsAutoRenew;

            internal int GraceDays;

            internal bool AllowTransfer;

            internal DateTime NextCheckTime;


            internal bool AllowReinstall;

            internal int RetryCount;

            internal bool AllowVirtualMachines;

            internal int Priority;

            internal bool AllowDebugging;

            internal int CacheMinutes;

            internal bool IsTampered;

            internal int Revision;

            internal bool IsValid;

            internal bool AllowOfflineGrace;

            internal bool AutoRenew;

            internal bool EnforceExpiry;

            internal bool AllowActivationReset;

            internal bool AllowRenewal;

            internal bool AllowTrialReset;

            internal bool AllowUpgrade;

            internal bool AllowDowngrade;

            internal bool AllowRollback;

            internal bool AllowExport;

            internal bool AllowImport;

            internal bool AllowMigration;

            internal bool IsNetworkChecked;

            internal string LicenseText;

            internal string Region;

            internal string Channel;

            internal string Vendor;

            internal string HelpUrl;

            internal string ActivationMessage;

            internal string ExpiredMessage;

            internal string InvalidMessage;

            internal string Checksum;

            internal string Description;

            internal Hashtable ExtraProperties;
            /// <summary>
            /// Fields not set here keep the language defaults, so for example IsValid, IsTampered,
            /// CheckClock and CheckHardware start false, and the other strings not assigned stay
            /// null.
            /// </summary>
            public LicenseState()
            {


                ProductKey = "";

                // Entries and ExtraProperties start as empty collections rather than null, so
                // callers can add to them right away.
                Entries = new ArrayList();

                AllowOffline = true;

                AllowNetwork = true;


                ProductName = "";

                IsFeatureLocked = true;


                IsReadOnly = true;


                LicenseOwner = "";

                IsPerpetual = true;
                ContactEmail = StringResources.LogStrings.GetString(7238);
                // ProductNameField takes its default from a field name loaded by the
                // LicenseFieldNames static constructor.
                ProductNameField = LicenseFieldNames.DefaultLicenseTypeKey;
                MaxUsers = 5;
                GraceDays = 31;
                // Local time one day after construction, so two instances made at different
                // moments get different values.
                NextCheckTime = DateTime.Now.AddDays(1);

                RetryCount = 20;
                Priority = 10;
                CacheMinutes = 60;
                Revision = 1;
                AllowOfflineGrace = true;
                AutoRenew = true;
                EnforceExpiry = true;
                AllowActivationReset = true;
                AllowRenewal = true;
                AllowTrialReset = true;
                AllowUpgrade = true;
                AllowDowngrade = true;
                AllowRollback = true;
                AllowExport = true;
                AllowImport = true;
                AllowMigration = true;

                LicenseText = StringResources.LogStrings.GetString(7256);
                Region = StringResources.LogStrings.GetString(7568);
                Channel = StringResources.LogStrings.GetString(7790);
                Vendor = StringResources.LogStrings.GetString(8218);
                HelpUrl = StringResources.LogStrings.GetString(8488);
                ActivationMessage = StringResources.LogStrings.GetString(8662);
                ExpiredMessage = StringResources.LogStrings.GetString(8996);
                InvalidMessage = StringResources.LogStrings.GetString(9050);
                Checksum = "";
                Description = StringResources.LogStrings.GetString(9212);

                ExtraProperties = new Hashtable();
            }
            /// <summary>
            /// Reads the payload as a little-endian Int32 length N, then N signature bytes, then
            /// the remaining bytes as data. For example, a 100-byte payload with N = 64 gives 100 −
            /// 4 − 64 = 32 data bytes. Any exception, such as a negative N or a payload shorter
            /// than 4 bytes, makes it return false.
            /// </summary>
            internal bool VerifyPayload(byte[] payload)
            {
                try
                {
                    MemoryStream stream = new MemoryStream(payload);
                    BinaryReader reader = new BinaryReader(stream);

                    stream.Position = 0;
                    // ReadBytes returns fewer bytes without throwing when the stream is short, so
                    // the data length is worked out from the signature bytes actually read.
                    byte[] signature = reader.ReadBytes(reader.ReadInt32());
                    byte[] data = reader.ReadBytes((int)stream.Length - 4 - signature.Length);

                    reader.Close();


                    // The result of VerifySignature, checked against a public key built from a
                    // string-table value, is the only thing that decides true or false.
                    if (DecryptingLicenseProvider.VerifySignature(DecryptingLicenseProvider.CreatePublicKey(StringResources.LogStrings.GetString(9234)), data, signature))
                        return true;
                    else
                        return false;

                }
                catch
                {
                    // Exceptions from reading or verifying are all reported as a failed check.
                    return false;
                }
            }

        }
    }
}
