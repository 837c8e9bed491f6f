// Stand-in for the COM class Base64Lib.Base64, which wf_base64_encode and wf_base64_decode reach through an
// OLE object (PBOleObject finds it by its ProgId): base64 of a string's bytes (UTF-16, as PowerBuilder's Blob).
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Base64Lib
{
    [ProgId("Base64Lib.Base64")]
    public class Base64
    {
        /// <summary>The base64 text of the string, as bytes: wf_base64_encode returns a blob.</summary>
        public byte[] encode(string text) => Encoding.ASCII.GetBytes(Convert.ToBase64String(Encoding.Unicode.GetBytes(text)));

        /// <summary>The bytes that the base64 text stands for (blanks and line breaks are skipped).</summary>
        public byte[] decode(string text) => Convert.FromBase64String(text);
    }
}
