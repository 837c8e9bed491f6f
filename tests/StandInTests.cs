using System;
using System.Linq;
using PBWebApp;
using Xunit;

// The stand-ins for outside code, through the start's web service class: crypt32.dll (stubs/crypt32).
public class StandInTests
{
    [Fact]
    public void Crypt32_base64_round_trips_a_blob_asking_the_sizes_first()
    {
        var ws = new n_webservice();
        var blob = Enumerable.Range(0, 100).Select(i => (byte)(i * 7)).ToArray();
        string text = null; uint len = 0;
        Assert.True(ws.cryptbinarytostring(blob, 100, 1, ref text, ref len));
        Assert.Equal(136u + 3 * 2 + 1, len);
        text = new string(' ', (int)len);
        Assert.True(ws.cryptbinarytostring(blob, 100, 1, ref text, ref len));
        var b64 = Convert.ToBase64String(blob);
        Assert.Equal(b64.Substring(0, 64) + "\r\n" + b64.Substring(64, 64) + "\r\n" + b64.Substring(128) + "\r\n", text);
        Assert.Equal((uint)text.Length, len);

        byte[] back = null; uint cb = 0, skip = 9, flags = 0;
        Assert.True(ws.cryptstringtobinary(text, len, 1, ref back, ref cb, ref skip, ref flags));
        Assert.Equal(100u, cb);
        back = new byte[cb];
        Assert.True(ws.cryptstringtobinary(text, 0, 1, ref back, ref cb, ref skip, ref flags));
        Assert.Equal(blob, back);
        Assert.Equal(0u, skip);
        Assert.Equal(1u, flags);
        Assert.False(ws.cryptstringtobinary("not base64!", 0, 1, ref back, ref cb, ref skip, ref flags));
    }
}
