// Stand-in for the PowerBuilder .NET runtime: the web target's part (Sybase.PowerBuilder.Web): the
// ASP.NET application base, the Internet object, and the system functions of a web target, which has
// no screen: the same functions as Sybase.PowerBuilder.PBSystemFunctions, with files and pointer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace Sybase.PowerBuilder.Web
{
    /// <summary>The ASP.NET application class of a web target.</summary>
    public class WebGlobal : HttpApplication { }

    public class PBSystemFunctions : Sybase.PowerBuilder.PBSystemFunctions { }

    /// <summary>The Internet object: GetURL fetches a page over HTTP (through the configured proxy, if any)
    /// and hands its bytes to the result object. 1 on success, -1 when the request fails.</summary>
    public class PBInet : PBNonVisualObject
    {
        public PBInt GetURL(PBString url, PBInternetResult result)
        {
            try
            {
                using (var c = new System.Net.WebClient())
                    result.InternetData(new PBBlob(c.DownloadData(url.ToString())));
                return new PBInt(1);
            }
            catch (System.Net.WebException) { return new PBInt(-1); }
            catch (UriFormatException) { return new PBInt(-1); }
        }
    }
}

namespace Sybase.PowerBuilder
{
    /// <summary>Receives the data that an Internet object fetches.</summary>
    public class PBInternetResult : PBNonVisualObject
    {
        public virtual PBInt InternetData(PBBlob data) => new PBInt(1);
    }

    public enum PBPointer { Arrow = 0, NULL = 0, HourGlass = 8, WAIT = 8 }
    public class PBPointerValue { public PBPointerValue(PBPointer p) { } }
    public enum PBFileMode { LineMode, StreamMode, TextMode }
    public class PBFileModeValue { internal readonly PBFileMode Mode; public PBFileModeValue(PBFileMode m) { Mode = m; } }
    public enum PBFileAccess { Read, Write }
    public class PBFileAccessValue { internal readonly PBFileAccess Access; public PBFileAccessValue(PBFileAccess a) { Access = a; } }
    public enum PBFileLock { LockReadWrite, LockRead, LockWrite, Shared }
    public class PBFileLockValue { public PBFileLockValue(PBFileLock l) { } }
    public enum PBWriteMode { Append, Replace, Overwrite }
    public class PBWriteModeValue { internal readonly PBWriteMode Mode; public PBWriteModeValue(PBWriteMode m) { Mode = m; } }

    public partial class PBSystemFunctions
    {
        /// <summary>A web target has no one to show a box to: the text goes to the trace and the first button is the answer.</summary>
        public static PBInt MessageBox(PBString title, PBString text, params object[] rest)
        {
            System.Diagnostics.Trace.WriteLine(title + ": " + text);
            return new PBInt(1);
        }
        /// <summary>A web target has no pointer to set.</summary>
        public static PBInt SetPointer(PBPointerValue p) => new PBInt(1);

        static readonly Dictionary<int, FileStream> files = new Dictionary<int, FileStream>();
        static int lastFile;
        /// <summary>Opens a file for reading or writing; its number, or -1.</summary>
        public static PBInt FileOpen(PBString path, PBFileModeValue mode, PBFileAccessValue access, PBFileLockValue lk, PBWriteModeValue write, PBEncodingValue enc = null)
        {
            try
            {
                var fm = access.Access == PBFileAccess.Read ? FileMode.Open : write.Mode == PBWriteMode.Append ? FileMode.Append : FileMode.Create;
                var fs = new FileStream(path.ToString(), fm, access.Access == PBFileAccess.Read ? FileAccess.Read : FileAccess.Write, FileShare.ReadWrite);
                lock (files) { files[++lastFile] = fs; return new PBInt((short)lastFile); }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException) { return new PBInt(-1); }
        }
        /// <summary>Writes a blob to an open file: the bytes written, or -1.</summary>
        public static PBLong FileWrite(PBInt file, PBBlob data)
        {
            FileStream fs;
            lock (files) if (!files.TryGetValue((int)file, out fs)) return new PBLong(-1);
            if (data.Null) return PBLong.NullValue;
            try { fs.Write(data.Value, 0, data.Length); return new PBLong(data.Length); }
            catch (IOException) { return new PBLong(-1); }
        }
        public static PBInt FileClose(PBInt file)
        {
            lock (files)
            {
                if (!files.TryGetValue((int)file, out var fs)) return new PBInt(-1);
                files.Remove((int)file); fs.Dispose(); return new PBInt(1);
            }
        }
        public static PBBoolean FileExists(PBString path) => path.Null ? PBBoolean.NullValue : new PBBoolean(File.Exists(path.ToString()));
        public static PBBoolean FileDelete(PBString path)
        {
            try { if (!File.Exists(path.ToString())) return PBBoolean.False; File.Delete(path.ToString()); return PBBoolean.True; }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { return PBBoolean.False; }
        }
        /// <summary>1 on success, -1 when the source can't be opened, -2 when the target can't be written.</summary>
        public static PBInt FileCopy(PBString from, PBString to, PBBoolean replace)
        {
            if (!File.Exists(from.ToString())) return new PBInt(-1);
            try { File.Copy(from.ToString(), to.ToString(), replace); return new PBInt(1); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { return new PBInt(-2); }
        }
        /// <summary>The physical path of a virtual path of the web application.</summary>
        public static PBString MapVirtualPath(PBString path)
        {
            var p = path.ToString();
            return new PBString(HostingEnvironment.IsHosted ? HostingEnvironment.MapPath(p.StartsWith("~") || p.StartsWith("/") ? p : "~/" + p)
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, p.TrimStart('~', '/')));
        }
    }
}
