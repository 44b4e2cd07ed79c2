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
      /// Builds the key in six steps, processed in the order q, e, n, o, p, r rather than parameter
      /// order. Each flag picks whether its step hashes an identifier or the key built so far.
      /// </summary>
      internal static string ComputeLicenseKey( bool e, bool n, bool o, bool p, bool q, bool r )
      {
         // Calls run one at a time under HashLock. The MD5 instance is local to each call.
         lock ( HashLock )
         {
            string key = "";
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // When q is false, the key starts from a resource string instead of a hash, and later
            // chained steps hash that string.
            if( q )
            {
               // UTF-16 (Encoding.Unicode) bytes are hashed; a different encoding changes every
               // segment.
               byte[] hash_pa = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( GetProcessorId() ) );
               key = hash_pa[3].ToString( StringResources.LogStrings.GetString( 4496 ) );
               key = key + hash_pa[11].ToString( StringResources.LogStrings.GetString( 4504 ) ) + StringResources.LogStrings.GetString( 4512 );
            }
            else key = StringResources.LogStrings.GetString( 4518 );

            if( e )
            {
               // Identifier steps always take hash bytes 3 and 11. Chained steps each use their
               // own index pair.
               byte[] hash_pb = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( GetBiosSerialNumber() ) );
               key = key + hash_pb[3].ToString( StringResources.LogStrings.GetString( 4532 ) );
               key = key + hash_pb[11].ToString( StringResources.LogStrings.GetString( 4540 ) ) + StringResources.LogStrings.GetString( 4548 );
            }
            else
            {
               // A chained step hashes the whole key so far, so changing any earlier step's bytes,
               // format or separator changes every later chained segment.
               byte[] hash_p0 = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( key ) );
               key = key + hash_p0[6].ToString( StringResources.LogStrings.GetString( 4554 ) );
               key = key + hash_p0[7].ToString( StringResources.LogStrings.GetString( 4562 ) ) + StringResources.LogStrings.GetString( 4570 );
            }

            if( n )
            {
               byte[] hash_p1 = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( GetBaseBoardSerialNumber() ) );
               key = key + hash_p1[3].ToString( StringResources.LogStrings.GetString( 4576 ) );
               key = key + hash_p1[11].ToString( StringResources.LogStrings.GetString( 4584 ) ) + StringResources.LogStrings.GetString( 4592 );
            }
            else
            {
               byte[] hash_p2 = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( key ) );
               key = key + hash_p2[15].ToString( StringResources.LogStrings.GetString( 4598 ) );
               key = key + hash_p2[7].ToString( StringResources.LogStrings.GetString( 4606 ) ) + StringResources.LogStrings.GetString( 4614 );
            }

            if( o )
            {
               byte[] hash_p3 = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( GetDiskSerialNumber() ) );
               key = key + hash_p3[3].ToString( StringResources.LogStrings.GetString( 4620 ) );
               key = key + hash_p3[11].ToString( StringResources.LogStrings.GetString( 4628 ) ) + StringResources.LogStrings.GetString( 4636 );
            }
            else
            {
               byte[] hash_p4 = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( key ) );
               key = key + hash_p4[2].ToString( StringResources.LogStrings.GetString( 4642 ) );
               key = key + hash_p4[14].ToString( StringResources.LogStrings.GetString( 4650 ) ) + StringResources.LogStrings.GetString( 4658 );
            }
            if( p )
            {
               byte[] hash_p5 = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( GetOperatingSystemSerialNumber() ) );
               key = key + hash_p5[3].ToString( StringResources.LogStrings.GetString( 4664 ) );
               key = key + hash_p5[11].ToString( StringResources.LogStrings.GetString( 4672 ) ) + StringResources.LogStrings.GetString( 4680 );
            }
            else
            {
               byte[] hash_p6 = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( key ) );
               key = key + hash_p6[1].ToString( StringResources.LogStrings.GetString( 4686 ) );
               key = key + hash_p6[9].ToString( StringResources.LogStrings.GetString( 4694 ) ) + StringResources.LogStrings.GetString( 4702 );
            }

            if( r )
            {
               byte[] hash_p7 = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( GetMacAddress() ) );
               key = key + hash_p7[3].ToString( StringResources.LogStrings.GetString( 4708 ) );
               // The last segment gets no trailing separator.
               key = key + hash_p7[11].ToString( StringResources.LogStrings.GetString( 4716 ) );
            }
            else
            {
               byte[] hash_p8 = md5.ComputeHash( System.Text.Encoding.Unicode.GetBytes( key ) );
               key = key + hash_p8[6].ToString( StringResources.LogStrings.GetString( 4724 ) );
               key = key + hash_p8[8].ToString( StringResources.LogStrings.GetString( 4732 ) );
            }
            return key;
         }
      }
   }
}
