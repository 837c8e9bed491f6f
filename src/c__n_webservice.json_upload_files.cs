/*
 * Stores files uploaded through web-service calls in the AttachFiles table. json_upload2 takes the
 * file as base64 text and follows this path: it connects to the database, cleans up the name,
 * decodes the file, writes it to disk through wf_blob2file, calls wf_move_file, then inserts a row
 * and updates that row's blob column. json_upload3 connects and records only the name, size and
 * type. Both return "OK" only when the database steps report SQLCode 0, and "FAIL" otherwise.
 * wf_leaf_name and wf_blob2file are helpers shared with the upload path.
 */
using System;
using Sybase.PowerBuilder;

public partial class c__n_webservice : PBNonVisualObject
{
    /// <summary>
    /// Returns "OK" or "FAIL". The disk file is written and wf_move_file is called before the
    /// connection result is checked, so they run even when the connection fails.
    /// </summary>
    [PBFunction("json_upload2", new string[]{"string","string","string","string"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString json_upload2(Sybase.PowerBuilder.PBString filename, Sybase.PowerBuilder.PBString filesize, Sybase.PowerBuilder.PBString filetype, Sybase.PowerBuilder.PBString file)
    {
        Sybase.PowerBuilder.PBString retstring = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString result = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString sqlmsg = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString message = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString creator = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBLong rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ds_main = null;
        Sybase.PowerBuilder.PBLong i = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBDateTime server_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBString ls_process_date = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString path = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBBlob b = Sybase.PowerBuilder.PBBlob.DefaultValue;
        Sybase.PowerBuilder.PBString pc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ext = Sybase.PowerBuilder.PBString.DefaultValue;
        // Built from the raw arguments, before the null and empty checks below clean them up, so
        // it reflects the values exactly as they were passed in.
        Sybase.PowerBuilder.PBString p = filename + new Sybase.PowerBuilder.PBString(":") + filesize + new Sybase.PowerBuilder.PBString(":") + filetype;
        // Created at the start and destroyed just before the return; nothing else in this method
        // reads it.
        ds_main = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore), new object[0]);
        // Joins today's date with the current time of day. The result is used for both crt_date
        // and lst_date in the insert.
        server_date = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today()), Sybase.PowerBuilder.PBSystemFunctions.Time(Sybase.PowerBuilder.PBSystemFunctions.Now()));
        // Starts the blob as null, so it stays null if the decode below leaves it unassigned.
        b.SetNull();
        sqlmsg = new Sybase.PowerBuilder.PBString("KASEAOW");
        // newconnectdb connects the application's sqlca transaction. A result of "1" is the only
        // value that lets the insert and update below run.
        result = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, sqlmsg);
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(filename) | filename == new Sybase.PowerBuilder.PBString("")))
        {
            filename = new Sybase.PowerBuilder.PBString("");
        }
        // Drops any directory or drive prefix, so a client path such as "C:\pics\a.jpg" becomes
        // "a.jpg" before it is used in the disk file name and the extension.
        filename = wf_leaf_name(filename);
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(filesize) | filesize == new Sybase.PowerBuilder.PBString("")))
        {
            filesize = new Sybase.PowerBuilder.PBString("");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(filetype) | filetype == new Sybase.PowerBuilder.PBString("")))
        {
            filetype = new Sybase.PowerBuilder.PBString("");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(file) | file == new Sybase.PowerBuilder.PBString("")))
        {
            file = new Sybase.PowerBuilder.PBString("");
        }
        // Handles data URIs. The search is case-insensitive because the text is lowered first.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Lower(file), new Sybase.PowerBuilder.PBString("base64")) > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
        {
            // Skips "base64" plus the one character after it, normally a comma. For
            // "data:image/png;base64,AAAA", "base64" starts at position 16, so reading starts at
            // 23, the first "A". The length Len(file) simply takes the rest of the string.
            file = Sybase.PowerBuilder.PBSystemFunctions.Mid(file, Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Lower(file), new Sybase.PowerBuilder.PBString("base64")) + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(7), Sybase.PowerBuilder.PBSystemFunctions.Len(file));
        }
        b.AssignFrom(wf_decode_base64(file));
        // Takes the characters after the first dot. For "photo.jpg": Len 9, Pos 6, Right 3 gives
        // "jpg". For "a.b.jpg" it gives "b.jpg". With no dot, Pos is 0, so the whole name is
        // returned.
        ext = Sybase.PowerBuilder.PBSystemFunctions.Right(filename, Sybase.PowerBuilder.PBSystemFunctions.Len(filename) - Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Lower(filename), new Sybase.PowerBuilder.PBString(".")));
        // This check and the next store a marker text in path instead of a file name. That path
        // value still goes to wf_move_file and into the filepath column.
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(file) | Sybase.PowerBuilder.PBSystemFunctions.Trim(file) == new Sybase.PowerBuilder.PBString("")))
        {
            path = new Sybase.PowerBuilder.PBString("null android pic str");
        }
        else
        {
            // Decodes the text a second time only to test whether the decode produced anything.
            // The blob b from the first decode is the one that gets written.
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(Sybase.PowerBuilder.PBSystemFunctions.String(wf_decode_base64(file))) | Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.String(wf_decode_base64(file))) == new Sybase.PowerBuilder.PBString("")))
            {
                path = new Sybase.PowerBuilder.PBString("pb decode function not work");
            }
            else
            {
                // The file name is year, month, day, hour, minute and second joined without
                // padding, then "_", then the leaf name. wf_blob2file then adds "." and ext, so
                // "photo.jpg" ends as "<stamp>_photo.jpg.jpg". The returned value may instead be
                // an error text from wf_blob2file.
                path = wf_blob2file(b.ToPBBlob(-1), Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Year(Sybase.PowerBuilder.PBSystemFunctions.Today())) + Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Month(Sybase.PowerBuilder.PBSystemFunctions.Today())) + Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Day(Sybase.PowerBuilder.PBSystemFunctions.Today())) + Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Hour(Sybase.PowerBuilder.PBSystemFunctions.Now())) + Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Minute(Sybase.PowerBuilder.PBSystemFunctions.Now())) + Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Second(Sybase.PowerBuilder.PBSystemFunctions.Now())) + new Sybase.PowerBuilder.PBString("_") + filename, ext);
            }
        }
        // Runs for every outcome above, including the marker texts.
        wf_move_file(new Sybase.PowerBuilder.PBString("OW"), path);
        if (new Sybase.PowerBuilder.PBBoolean(result == new Sybase.PowerBuilder.PBString("1")))
        {
            // Inserts the row with remark set to the name:size:type text, remark2 set to the
            // base64 text, filepath set to path, and the timestamp used twice. The blob is not
            // part of the insert.
            Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{"insert into AttachFiles (comp_code,order_type,remark,remark2,filepath,crt_date,lst_date,userby)" + "values ('OW','TEST',",",",",",",",",",",'SYSTEM')"}, new Sybase.PowerBuilder.IPBValue[]{p,file,path,server_date,server_date}), new Sybase.PowerBuilder.IPBValue[]{p,file,path,server_date,server_date}, c__webservice.GetCurrentApplication().sqlca);
            if ((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                // Fills blobdata in a second statement, finding the row by comp_code, order_type
                // and filepath. Any other 'OW'/'TEST' rows with the same filepath text are also
                // updated.
                Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{"update AttachFiles set blobdata = "," where comp_code ='OW' and order_type ='TEST' and filepath = "," "}, new Sybase.PowerBuilder.IPBValue[]{b,path}), new Sybase.PowerBuilder.IPBValue[]{b,path}, c__webservice.GetCurrentApplication().sqlca);
            }
            // If the update ran, SQLCode here is its result. Otherwise it is still the failed
            // insert's code, which also leads to "FAIL".
            if ((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                retstring = new Sybase.PowerBuilder.PBString("OK");
            }
            else
            {
                retstring = new Sybase.PowerBuilder.PBString("FAIL");
            }
        }
        else
        {
            retstring = new Sybase.PowerBuilder.PBString("FAIL");
        }
        ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(ds_main);
        return retstring;
    }

    /// <summary>
    /// Receives the file as a blob but stores only the name:size:type text in remark2. It writes no
    /// disk file and does no blob update. "OK" depends only on the connection and the insert.
    /// </summary>
    [PBFunction("json_upload3", new string[]{"string","string","string","blob"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString json_upload3(Sybase.PowerBuilder.PBString filename, Sybase.PowerBuilder.PBString filesize, Sybase.PowerBuilder.PBString filetype, Sybase.PowerBuilder.PBBlob file)
    {
        Sybase.PowerBuilder.PBString retstring = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString result = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString sqlmsg = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString message = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString creator = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBLong rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore ds_main = null;
        Sybase.PowerBuilder.PBLong i = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Only the date is taken here, and no statement in this method uses it.
        Sybase.PowerBuilder.PBDate server_date = Sybase.PowerBuilder.PBDate.DefaultValue;
        Sybase.PowerBuilder.PBString ls_process_date = Sybase.PowerBuilder.PBString.DefaultValue;
        // Like json_upload2, this is concatenated before the arguments are cleaned up below.
        Sybase.PowerBuilder.PBString p = filename + new Sybase.PowerBuilder.PBString(":") + filesize + new Sybase.PowerBuilder.PBString(":") + filetype;
        ds_main = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore), new object[0]);
        server_date = Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today());
        sqlmsg = new Sybase.PowerBuilder.PBString("KASEAOW");
        result = this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, sqlmsg);
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(filename) | filename == new Sybase.PowerBuilder.PBString("")))
        {
            filename = new Sybase.PowerBuilder.PBString("");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(filesize) | filesize == new Sybase.PowerBuilder.PBString("")))
        {
            filesize = new Sybase.PowerBuilder.PBString("");
        }
        if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(filetype) | filetype == new Sybase.PowerBuilder.PBString("")))
        {
            filetype = new Sybase.PowerBuilder.PBString("");
        }
        if (new Sybase.PowerBuilder.PBBoolean(result == new Sybase.PowerBuilder.PBString("1")))
        {
            // A single-column insert. crt_date, filepath and blobdata are left to whatever the
            // table supplies.
            Sybase.PowerBuilder.DB.PBSQL.Insert(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{"insert into AttachFiles (comp_code,order_type,remark2)" + "values ('OW','TEST',",")"}, new Sybase.PowerBuilder.IPBValue[]{p}), new Sybase.PowerBuilder.IPBValue[]{p}, c__webservice.GetCurrentApplication().sqlca);
            if ((bool)(c__webservice.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
            {
                retstring = new Sybase.PowerBuilder.PBString("OK");
            }
            else
            {
                retstring = new Sybase.PowerBuilder.PBString("FAIL");
            }
        }
        else
        {
            retstring = new Sybase.PowerBuilder.PBString("FAIL");
        }
        ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(ds_main);
        return retstring;
    }

    /// <summary>
    /// Returns the text after the last '/', '\\' or ':'. The name is returned unchanged if none of
    /// these is present, and as an empty string if it ends with one.
    /// </summary>
    private static Sybase.PowerBuilder.PBString wf_leaf_name(Sybase.PowerBuilder.PBString name)
    {
        string s = name.ToString();
        int idx = s.LastIndexOfAny(new char[]{'/', '\\', ':'});
        return new Sybase.PowerBuilder.PBString(idx >= 0 ? s.Substring(idx + 1) : s);
    }

    /// <summary>
    /// Writes the blob to emp + "." + ext and returns that file name on success. On failure it
    /// returns a readable message text instead of a name, so callers cannot tell the two apart by
    /// type.
    /// </summary>
    [PBFunction("wf_blob2file", new string[]{"blob","string","string"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString wf_blob2file(Sybase.PowerBuilder.PBBlob emp_id_pic, Sybase.PowerBuilder.PBString emp, Sybase.PowerBuilder.PBString ext)
    {
        Sybase.PowerBuilder.PBInt li_FileNum = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBInt li_LoopCount = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBInt li_Loop = Sybase.PowerBuilder.PBInt.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_FileLen = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_Pointer = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBBlob lblb_Data = Sybase.PowerBuilder.PBBlob.DefaultValue;
        Sybase.PowerBuilder.PBString lida_file = Sybase.PowerBuilder.PBString.DefaultValue;

        if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(emp_id_pic))
        {
            // Only a null blob is rejected here. An empty but non-null blob continues with one
            // loop pass.
            return new Sybase.PowerBuilder.PBString("No Data Convert");
        }
        lida_file = emp + new Sybase.PowerBuilder.PBString(".") + ext;
        // Stream mode writes raw bytes. Overwrite mode replaces any file that already has the same
        // name.
        li_FileNum = Sybase.PowerBuilder.Web.PBSystemFunctions.FileOpen(lida_file, new Sybase.PowerBuilder.PBFileModeValue(Sybase.PowerBuilder.PBFileMode.StreamMode), new Sybase.PowerBuilder.PBFileAccessValue(Sybase.PowerBuilder.PBFileAccess.Write), new Sybase.PowerBuilder.PBFileLockValue(Sybase.PowerBuilder.PBFileLock.Shared), new Sybase.PowerBuilder.PBWriteModeValue(Sybase.PowerBuilder.PBWriteMode.Overwrite), new Sybase.PowerBuilder.PBEncodingValue(Sybase.PowerBuilder.PBEncoding.ANSI));
        // FileOpen signals failure with a negative handle.
        if ((bool)((Sybase.PowerBuilder.PBLong)li_FileNum < (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
        {
            return new Sybase.PowerBuilder.PBString("Can not create file - ") + lida_file;
        }

        ll_FileLen = Sybase.PowerBuilder.PBSystemFunctions.Len(emp_id_pic.ToPBBlob(-1));
        // The blob is written in pieces of at most 32765 bytes. A blob of exactly 32765 bytes or
        // less takes one pass.
        if ((bool)(ll_FileLen > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(32765)))
        {
            // This block works out how many pieces are needed. With an exact multiple, such as
            // 65530, the quotient 2 is used as is. With 70000, 70000/32765 is about 2.14, and
            // adding 1 gives 3 pieces.
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Mod((Sybase.PowerBuilder.PBDouble)ll_FileLen, (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(32765)) == (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(0)))
            {
                li_LoopCount = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBDouble)ll_FileLen / (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(32765));
            }
            else
            {
                li_LoopCount = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBDouble)ll_FileLen / (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(32765) + (Sybase.PowerBuilder.PBDouble)new Sybase.PowerBuilder.PBInt(1));
            }
        }
        else
        {
            li_LoopCount = new Sybase.PowerBuilder.PBInt(1);
        }

        // BlobMid positions start at 1.
        ll_Pointer = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
        li_Loop = new Sybase.PowerBuilder.PBInt(1);
        while ((bool)(li_Loop <= li_LoopCount))
        {
            // For the last piece, BlobMid returns only the bytes that remain, which can be fewer
            // than 32765.
            lblb_Data.AssignFrom(Sybase.PowerBuilder.PBSystemFunctions.BlobMid(emp_id_pic.ToPBBlob(-1), (Sybase.PowerBuilder.PBULong)ll_Pointer, (Sybase.PowerBuilder.PBULong)new Sybase.PowerBuilder.PBInt(32765)));
            ll_Pointer += (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(32765);
            // A failed write closes the handle before returning, so the file is not left open. Any
            // part already written stays on disk.
            if ((bool)(Sybase.PowerBuilder.Web.PBSystemFunctions.FileWrite(li_FileNum, lblb_Data.ToPBBlob(-1)) == new Sybase.PowerBuilder.PBInt(-1)))
            {
                Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose(li_FileNum);
                return new Sybase.PowerBuilder.PBString("Write Loop Error");
            }

            li_Loop += (Sybase.PowerBuilder.PBInt)(short)1;
        }
        Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose(li_FileNum);
        return lida_file;
    }
}
