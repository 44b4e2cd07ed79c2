/*
 * Builds a machine-bound license key by hashing hardware and operating-system identifiers with MD5
 * and appending formatted bytes from each hash to one growing string. ComputeLicenseKey runs six
 * steps in a fixed order. When a step's flag is false, it hashes the key built so far instead of
 * an identifier, so each such part depends on every step before it. Callers get the same key only
 * while the Get helpers and resource strings return the same values.
 */
using System.Web;
using System.Xml.Serialization;
using System.Text;
using System.Management;
using System.ServiceProcess;

namespace App.Licensing
{
   internal partial class DecryptingLicenseProvider : System.ComponentModel.LicenseProvider
   {
      /// <summary>
      /// Builds the key in six steps: processor, BIOS, base board, disk, operating system and MAC
      /// address, so the processor's flag comes fifth among the parameters but is processed first.
      /// Each flag picks whether its step hashes an identifier or the key built so far.
      /// </summary>
      internal static string ComputeLicenseKey( bool useBiosSerial, bool useBaseBoardSerial, bool useDiskSerial, bool useOperatingSystemSerial, bool useProcessorId, bool useMacAddress )
      {
         // Callers that lock on HashLock run through the whole computation one at a time.
         lock ( HashLock )
         {
            string key = "";
            // One MD5 instance serves all six ComputeHash calls, and each call hashes only its own
            // input.
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // When useProcessorId is false, the key starts from a resource string instead of a
            // hash, and later chained steps hash that string.
            if( useProcessorId )
            {
               // Identifiers are encoded as UTF-16 before hashing, so the same text in another
               // encoding would give a different key. An MD5 digest is always 16 bytes, so indexes
               // 0 to 15 are all valid.
               byte[] hash = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( GetProcessorId() ) );
               // Each step appends two single bytes of its hash, each passed through byte.ToString
               // with a format string taken from the resources.
               key = hash[3].ToString( StringResources.LogStrings.GetString( 4496 ) );
               // The resource string appended after the two bytes ends this step's part of the
               // key.
               key = key + hash[11].ToString( StringResources.LogStrings.GetString( 4504 ) ) + StringResources.LogStrings.GetString( 4512 );
            }
            else key = StringResources.LogStrings.GetString( 4518 );

            if( useBiosSerial )
            {
               // Identifier steps all use bytes 3 and 11 of their hash.
               byte[] hash = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( GetBiosSerialNumber() ) );
               key = key + hash[3].ToString( StringResources.LogStrings.GetString( 4532 ) );
               key = key + hash[11].ToString( StringResources.LogStrings.GetString( 4540 ) ) + StringResources.LogStrings.GetString( 4548 );
            }
            else
            {
               // This branch hashes the key so far. If the processor step was also skipped, that
               // key is only the fallback resource string.
               byte[] hash = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( key ) );
               // Chained steps each pick their own byte pair: 6 and 7 here, then 15 and 7, 2 and
               // 14, 1 and 9, and 6 and 8.
               key = key + hash[6].ToString( StringResources.LogStrings.GetString( 4554 ) );
               key = key + hash[7].ToString( StringResources.LogStrings.GetString( 4562 ) ) + StringResources.LogStrings.GetString( 4570 );
            }

            if( useBaseBoardSerial )
            {
               byte[] hash = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( GetBaseBoardSerialNumber() ) );
               key = key + hash[3].ToString( StringResources.LogStrings.GetString( 4576 ) );
               key = key + hash[11].ToString( StringResources.LogStrings.GetString( 4584 ) ) + StringResources.LogStrings.GetString( 4592 );
            }
            else
            {
               // The input here already includes whatever the processor and BIOS steps appended,
               // so changing either of them changes this part too.
               byte[] hash = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( key ) );
               key = key + hash[15].ToString( StringResources.LogStrings.GetString( 4598 ) );
               key = key + hash[7].ToString( StringResources.LogStrings.GetString( 4606 ) ) + StringResources.LogStrings.GetString( 4614 );
            }

            if( useDiskSerial )
            {
               byte[] hash = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( GetDiskSerialNumber() ) );
               key = key + hash[3].ToString( StringResources.LogStrings.GetString( 4620 ) );
               key = key + hash[11].ToString( StringResources.LogStrings.GetString( 4628 ) ) + StringResources.LogStrings.GetString( 4636 );
            }
            else
            {
               byte[] hash = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( key ) );
               key = key + hash[2].ToString( StringResources.LogStrings.GetString( 4642 ) );
               key = key + hash[14].ToString( StringResources.LogStrings.GetString( 4650 ) ) + StringResources.LogStrings.GetString( 4658 );
            }
            if( useOperatingSystemSerial )
            {
               byte[] hash = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( GetOperatingSystemSerialNumber() ) );
               key = key + hash[3].ToString( StringResources.LogStrings.GetString( 4664 ) );
               key = key + hash[11].ToString( StringResources.LogStrings.GetString( 4672 ) ) + StringResources.LogStrings.GetString( 4680 );
            }
            else
            {
               // Like every chained step, this one gives a different value if any earlier flag or
               // identifier changes.
               byte[] hash = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( key ) );
               key = key + hash[1].ToString( StringResources.LogStrings.GetString( 4686 ) );
               key = key + hash[9].ToString( StringResources.LogStrings.GetString( 4694 ) ) + StringResources.LogStrings.GetString( 4702 );
            }

            if( useMacAddress )
            {
               byte[] hash = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( GetMacAddress() ) );
               key = key + hash[3].ToString( StringResources.LogStrings.GetString( 4708 ) );
               // The last step appends no trailing resource string, so the key ends with a
               // formatted byte.
               key = key + hash[11].ToString( StringResources.LogStrings.GetString( 4716 ) );
            }
            else
            {
               byte[] hash = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( key ) );
               key = key + hash[6].ToString( StringResources.LogStrings.GetString( 4724 ) );
               key = key + hash[8].ToString( StringResources.LogStrings.GetString( 4732 ) );
            }
            // The key has six parts in the order processor, BIOS, base board, disk, operating
            // system and MAC address. The first part is either two processor-hash bytes with their
            // ending string or the fallback string alone.
            return key;
         }
      }
   }
}
