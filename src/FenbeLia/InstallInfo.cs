/*
 * Holds string constants: two registry key paths, the second under Wow6432Node, the 32-bit view on
 * 64-bit Windows, plus two text values.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using ZigBeeOp;

namespace FenbeLia
{
    public class InstallInfo
    {
        public const string STR_KEY = @"SOFTWARE\ZigBee Operator\";
        public const string STR_KEY64 = @"SOFTWARE\Wow6432Node\ZigBee Operator\";
        public const string STR_EXPIRATION = "ZBO Expiration 1.2";
        public const string STR_ENCRYPT = "ZigBee Operator 1.2. This is developed by ZigBee Operator";
    }
}
