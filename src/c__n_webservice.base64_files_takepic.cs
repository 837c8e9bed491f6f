/*
 * Takes a base64 photo string from a caller, decodes it to bytes, and writes those bytes to a .jpg
 * file named after the employee and the current time. It then copies the file into a per-company
 * folder under a path read from GlobalEnvir and records the picture in MsZenveDorTakePic. A second
 * entry point logs app-usage rows in InfSYVIZOAppHistory. zenvedortakepic drives the photo flow
 * through wf_decode_base64, wf_blob2string and wf_move_file. wf_move_file must run before the
 * INSERT because it sets the sourcefile and targetfile fields that the INSERT binds. All SQL goes
 * through the application's shared sqlca after newconnectdb has connected it using the caller's d
 * argument.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__n_webservice:PBNonVisualObject  {
//PowerBuilder Methods
	[PBFunction("wf_blob2string",new string[] {"blob","string"},PBModifier.None,PBFunctionType.kObjectFunction)]
	public virtual PBString wf_blob2string(PBBlob emp_id_pic,PBString emp) {
		// Writes the blob to a file named emp + '.jpg' and returns that file name on success. On
		// failure it returns a message string instead: one when the blob is null, one when the
		// file cannot be opened, and one when a write fails. Callers get a string either way, so
		// they can tell success only from its content.
		PBInt fileid = PBInt.DefaultValue;
		PBInt looptime = PBInt.DefaultValue;
		PBInt i = PBInt.DefaultValue;
		PBLong emp_id_pic_length = PBLong.DefaultValue;
		PBLong writeoffset = PBLong.DefaultValue;
		PBBlob ablob = PBBlob.DefaultValue;
		PBString picpath_name = PBString.DefaultValue;
		// A null blob returns the message before any file is opened, so no empty file is left
		// behind.
		if((bool)PBSystemFunctions.IsNull(emp_id_pic)) {
			return new PBString("No Image Convert");
		}
		// picpath_name = emp + '.jpg'
		picpath_name = emp +new PBString(".jpg");
		// The file name has no folder part, so the file is opened relative to the process's
		// current location. Replace mode truncates an existing file of the same name, and FileOpen
		// returns a negative handle when the file cannot be opened.
		fileid = Sybase.PowerBuilder.Web.PBSystemFunctions.FileOpen(picpath_name ,new PBFileModeValue(PBFileMode.StreamMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.Shared), new PBWriteModeValue(PBWriteMode.Replace), new PBEncodingValue(PBEncoding.ANSI));
		// IF fileid < 0 THEN
		if((bool)(fileid < (PBLong)new PBInt(0))) {
			// RETURN 'Can not create jpg - ' + picpath_name
			return new PBString("Can not create jpg - " )+ picpath_name;
		}
		// emp_id_pic_length = Len(emp_id_pic)
		emp_id_pic_length = (PBLong)PBSystemFunctions.Len(emp_id_pic.ToPBBlob());
		// IF emp_id_pic_length > 32765 THEN
		if((bool)(emp_id_pic_length > (PBLong)new PBInt(32765))) {
			// IF Mod(emp_id_pic_length,32765) = 0 THEN
			if((bool)(PBSystemFunctions.Mod((PBDouble)emp_id_pic_length,(PBDouble)new PBInt(32765)) == (PBDouble)new PBInt(0))) {
				// looptime = (emp_id_pic_length / 32765)
				looptime = (PBInt)((PBDouble)emp_id_pic_length / (PBDouble)new PBInt(32765));
			}
			else {
				// looptime = (emp_id_pic_length / 32765) + 1
				looptime = (PBInt)((PBDouble)emp_id_pic_length / (PBDouble)new PBInt(32765) + (PBDouble)new PBInt(1));
			}
		}
		else {
			// looptime = 1
			looptime = new PBInt(1);
		}
		// writeoffset = 1
		writeoffset = (PBLong)new PBInt(1);
		// FOR i = 1 TO looptime
		i = new PBInt(1);
		// Each FileWrite writes at most 32765 bytes. Example: 70000 bytes is not a multiple of
		// 32765, so looptime is 70000/32765 + 1, about 3.14, which becomes 3. BlobMid then reads
		// from offsets 1, 32766 and 65531, and the last read returns only the 4470 bytes that
		// remain. An exact multiple such as 65530 takes the other branch and gives exactly 2
		// passes.
		for(;(bool)(i <= looptime);i += (PBInt)(short)1) {
			// ablob = BlobMid(emp_id_pic,writeoffset,32765)
			ablob.AssignFrom(PBSystemFunctions.BlobMid(emp_id_pic.ToPBBlob(),(PBULong)writeoffset,(PBULong)new PBInt(32765)));
			// writeoffset = writeoffset + 32765
			writeoffset += (PBLong)new PBInt(32765);
			// IF FileWrite ( fileid , ablob ) = -1 THEN
			if((bool)(Sybase.PowerBuilder.Web.PBSystemFunctions.FileWrite(fileid ,ablob.ToPBBlob()) == new PBInt(-1))) {
				// RETURN 'Write Loop Error'
				return new PBString("Write Loop Error");
			}
			// NEXT
		}
		// FileClose ( fileid )
		Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose(fileid);
		// RETURN picpath_name
		return picpath_name;
	}
	/// <summary>
	/// Stores one photo sent as base64. It returns false without touching the file system or the
	/// database when comp or u is blank, or when comp or emp contains path characters. Otherwise it
	/// writes the picture file and, if the connection result is '1' or 'Transaction already
	/// connected', copies the file, inserts the row, rewrites the blob and returns true.
	/// </summary>
	[PBFunction("zenvedortakepic",new string[] {"string","string","string","string","string"},PBModifier.None,PBFunctionType.kObjectFunction)]
	public virtual PBBoolean zenvedortakepic(PBString d,PBString comp,PBString u,PBString emp,PBString picstr) {
		PBString tempmsg = PBString.DefaultValue;
		// Holds either the written file name or a message. With emp E1, a file written at 9:05:07
		// is named E1_<year><month><day>957.jpg, because no part is zero-padded. The message is
		// 'null android pic str' for an empty picstr, 'pb decode function not work' when the
		// decoded bytes read back as blank text, or an error text from wf_blob2string. Whatever it
		// holds goes to wf_move_file and to the PicName column.
		PBString avarempname = PBString.DefaultValue;
		// Taken once, to the second, and reused in both the INSERT and the UpdateBLOB WHERE
		// clause, so both statements refer to the same row.
		PBDateTime ldatetime = PBDateTime.DefaultValue;
		// These decoded bytes fill the Pic column. The file-writing branch below decodes picstr
		// again on its own.
		PBBlob ablob2 = PBBlob.DefaultValue;
		// if isnull(comp) or trim(comp) = '' then return false
		if((bool)(PBSystemFunctions.IsNull(comp) | PBSystemFunctions.Trim(comp) == new PBString(""))) {
			return new PBBoolean(false);
		}
		// IF isnull(u) or Trim(u) = '' THEN return  false
		if((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString(""))) {
			return new PBBoolean(false);
		}
		// IF isnull(emp) or Trim(emp) = '' THEN emp = u
		if((bool)(PBSystemFunctions.IsNull(emp) | PBSystemFunctions.Trim(emp) == new PBString(""))) {
			// A blank emp falls back to the user id u, which then appears in the file name and in
			// the emp_name column.
			emp = u;
		}
		// comp and emp become part of file and folder names
		if(wf_contains_path_chars(comp) || wf_contains_path_chars(emp)) {
			// comp becomes a folder name in wf_move_file and emp starts the file name. A
			// separator, a drive colon or '..' in either therefore stops the call before any file
			// is written.
			return new PBBoolean(false);
		}
		// if isnull(picstr) or Trim(picstr) = '' then picstr = ''
		if((bool)(PBSystemFunctions.IsNull(picstr) | PBSystemFunctions.Trim(picstr) == new PBString(""))) {
			// Normalising to '' makes the later blank test choose the 'null android pic str'
			// branch, and '' is what gets stored in picstring.
			picstr = new PBString("");
		}
		// ldatetime = datetime(date(today()),time(now()))
		ldatetime = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()),PBSystemFunctions.Time(PBSystemFunctions.Now()));
		// tempmsg = Parent.dynamic newconnectdb(sqlca,d)
		tempmsg = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca,d);
		// ablob2 = wf_decode_base64(picstr)
		ablob2.AssignFrom((PBBlob)wf_decode_base64(picstr));
		// IF isnull(picstr) or Trim(picstr) = '' THEN
		if((bool)(PBSystemFunctions.IsNull(picstr) | PBSystemFunctions.Trim(picstr) == new PBString(""))) {
			// avarempname = 'null android pic str'
			avarempname = new PBString("null android pic str");
		}
		// ELSEIF isnull(string(wf_decode_base64(picstr))) OR Trim(String(wf_decode_base64(picstr))) = '' THEN
		else if((bool)(PBSystemFunctions.IsNull(PBSystemFunctions.String(wf_decode_base64(picstr).ToPBBlob())) | PBSystemFunctions.Trim(PBSystemFunctions.String(wf_decode_base64(picstr).ToPBBlob())) == new PBString(""))) {
			// avarempname = 'pb decode function not work'
			avarempname = new PBString("pb decode function not work");
		}
		else {
			// avarempname = wf_blob2string(wf_decode_base64(picstr),emp + '_' + String(YEAR(Today())) + String(MONTH(Today())) + String(DAY(Today())) + String(Hour(Now())) + String(Minute(Now())) + String(Second(Now())))
			avarempname = wf_blob2string(wf_decode_base64(picstr).ToPBBlob(),emp +new PBString("_") + PBSystemFunctions.String(PBSystemFunctions.Year(PBSystemFunctions.Today())) + PBSystemFunctions.String(PBSystemFunctions.Month(PBSystemFunctions.Today())) + PBSystemFunctions.String(PBSystemFunctions.Day(PBSystemFunctions.Today())) + PBSystemFunctions.String(PBSystemFunctions.Hour(PBSystemFunctions.Now())) + PBSystemFunctions.String(PBSystemFunctions.Minute(PBSystemFunctions.Now())) + PBSystemFunctions.String(PBSystemFunctions.Second(PBSystemFunctions.Now())));
		}
		// IF tempmsg = '1' OR tempmsg = 'Transaction already connected' THEN
		if((bool)(tempmsg == new PBString("1") | tempmsg ==  new PBString("Transaction already connected"))) {
			// wf_move_file(comp,avarempname)
			wf_move_file(comp,avarempname);
			// INSERT INTO MsZenveDorTakePic (Comp_Code,emp_name,CreateDateTime,PicName,Pic,SourceFile,TargetFile,picstring)   VALUES ( :comp , :emp , :ldatetime , :avarempname , :ablob2 , :sourcefile , :targetfile , :picstr );
			PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new DBStatement(new string[] { "insert INTO MsZenveDorTakePic (Comp_Code,emp_name,CreateDateTime,PicName,Pic,SourceFile,TargetFile,picstring)   VALUES (" , "," , "," , "," , "," , "," , "," , ")" },new IPBValue[] { comp , emp , (IPBValue)(object)ldatetime , avarempname , ablob2 , sourcefile , targetfile , picstr }),new IPBValue[] { comp , emp , (IPBValue)(object)ldatetime , avarempname , ablob2 , sourcefile , targetfile , picstr },c__webservice.GetCurrentApplication().sqlca);
			// Commits the INSERT. Its values include sourcefile and targetfile, which were
			// assigned by the wf_move_file call just above.
			PBSQL.Commit(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,c__webservice.GetCurrentApplication().sqlca);
			// UpdateBLOB MsZenveDorTakePic SET Pic = :ablob2 WHERE PicName = :avarempname and comp_code = :comp and emp_name = :emp and CreateDateTime = :ldatetime ;
			PBSQL.UpdateBlob(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new DBStatement(new string[] { "updateblob MsZenveDorTakePic SET Pic = " , " WHERE PicName = " , " and comp_code = " , " and emp_name = " , " and CreateDateTime = " , " " },new IPBValue[] { ablob2 , avarempname , comp , emp , (IPBValue)(object)ldatetime }),new IPBValue[] { ablob2 , avarempname , comp , emp , (IPBValue)(object)ldatetime },ablob2,c__webservice.GetCurrentApplication().sqlca);
			// Commits the UpdateBLOB, which writes ablob2 into Pic again on the row matched by
			// PicName, comp, emp and the same ldatetime used in the INSERT.
			PBSQL.Commit(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,c__webservice.GetCurrentApplication().sqlca);
			return new PBBoolean(true);
		}
		// If the connection failed, the picture file has already been written by wf_blob2string,
		// but it is neither copied nor recorded.
		return new PBBoolean(false);
	}
	/// <summary>
	/// Returns true when name contains a backslash, a slash, a colon or two dots in a row. Pos
	/// returns 0 when the text is absent, so each part is a plain presence test. Example: 'abc'
	/// passes, while 'a..b' and 'C:x' are rejected.
	/// </summary>
	private bool wf_contains_path_chars(PBString name) {
		return (bool)(PBSystemFunctions.Pos(name,new PBString("\\")) > (PBLong)new PBInt(0) | PBSystemFunctions.Pos(name,new PBString("/")) > (PBLong)new PBInt(0) | PBSystemFunctions.Pos(name,new PBString(":")) > (PBLong)new PBInt(0) | PBSystemFunctions.Pos(name,new PBString("..")) > (PBLong)new PBInt(0));
	}
	/// <summary>
	/// Converts the bytes of str1 to text with the crypt_string_base64 format through
	/// cryptbinarytostring. The output buffer is sized at twice the byte count, and the buffer and
	/// its length are passed by ref for the call to fill. Example: a 3-byte blob gets a 6-character
	/// buffer. When the call reports failure the result is ''; otherwise the last two characters of
	/// the filled string are cut off.
	/// </summary>
	[PBFunction("wf_encode_base64",new string[] {"string"},PBModifier.None,PBFunctionType.kObjectFunction)]
	public virtual PBString wf_encode_base64(PBString str1) {
		PBString returnstring = PBString.DefaultValue;
		PBULong bloblength = PBULong.DefaultValue;
		PBULong base64length = PBULong.DefaultValue;
		PBBoolean cryptbinarytostring = PBBoolean.DefaultValue;
		PBString str2 = PBString.DefaultValue;
		PBBlob strb = PBBlob.DefaultValue;
		// blob strb
		// strb = blob(str1)
		strb.AssignFrom(PBSystemFunctions.Blob(str1));
		// bloblength = Len(strb)
		bloblength = (PBULong)PBSystemFunctions.Len(strb.ToPBBlob());
		// base64length = bloblength * 2
		base64length = bloblength * (PBULong)new PBInt(2);
		// returnstring = Space(base64length)
		returnstring = PBSystemFunctions.Space((PBLong)base64length);
		// cryptbinarytostring = cryptbinarytostring(strb,bloblength,crypt_string_base64,returnstring,base64length)
		cryptbinarytostring = this.cryptbinarytostring(strb.ToPBBlob(),bloblength,crypt_string_base64,ref returnstring,ref base64length);
		// IF not cryptbinarytostring THEN
		if((bool)!cryptbinarytostring) {
			// returnstring = ''
			returnstring = new PBString("");
		}
		else {
			// returnstring = left(returnstring,Len(returnstring) - 2)
			returnstring = PBSystemFunctions.Left(returnstring,PBSystemFunctions.Len(returnstring) - (PBLong)new PBInt(2));
		}
		// str2 = returnstring
		str2 = returnstring;
		// return str2
		return str2;
	}
	/// <summary>
	/// Turns the base64 text str1 into bytes through cryptstringtobinary. The receiving blob is
	/// made from Space(strlength), and bloblength enters by ref holding that size. BlobMid then
	/// keeps only the first bloblength bytes as reported back by the call. Example: 8 valid
	/// unpadded base64 characters decode to 6 bytes, so 6 bytes are returned.
	/// </summary>
	[PBFunction("wf_decode_base64",new string[] {"string"},PBModifier.None,PBFunctionType.kObjectFunction)]
	public virtual PBBlob wf_decode_base64(PBString str1) {
		PBBlob blobreturnstring = PBBlob.DefaultValue;
		PBULong strlength = PBULong.DefaultValue;
		PBULong bloblength = PBULong.DefaultValue;
		PBULong cryptstringtobinary = PBULong.DefaultValue;
		PBULong flags = PBULong.DefaultValue;
		PBString str2 = PBString.DefaultValue;
		// string str2
		// str2 = str1
		str2 = str1;
		// strlength = LEN(str2)
		strlength = (PBULong)PBSystemFunctions.Len(str2);
		// bloblength = strlength
		bloblength = strlength;
		// blobreturnstring = blob( space(strlength))
		blobreturnstring.AssignFrom(PBSystemFunctions.Blob(PBSystemFunctions.Space((PBLong)strlength)));
		// cryptstringtobinary(str2,strlength, crypt_string_base64,blobreturnstring,bloblength,cryptstringtobinary,flags)
		this.cryptstringtobinary(str2,strlength,crypt_string_base64,ref blobreturnstring,ref bloblength,ref cryptstringtobinary,ref flags);
		// RETURN BlobMid(blobreturnstring,1,bloblength)
		return PBSystemFunctions.BlobMid(blobreturnstring.ToPBBlob(),(PBULong)new PBInt(1),bloblength);
	}
	/// <summary>
	/// Decodes through a COM object created from the ProgID Base64Lib.Base64. When
	/// connectToNewObject returns a negative code, an empty default blob comes back. Otherwise the
	/// object's decode method is invoked with str and its result is cast to a blob.
	/// </summary>
	[PBFunction("wf_base64_decode",new string[] {"string"},PBModifier.None,PBFunctionType.kObjectFunction)]
	public virtual PBBlob wf_base64_decode(PBString str) {
		PBLong returnnumber = PBLong.DefaultValue;
		PBOleObject myole = null;
		myole = (PBOleObject)CreateInstance(typeof(PBOleObject));
		// returnnumber = myole.connecttonewobject("Base64Lib.Base64")
		returnnumber = (PBLong)myole.connectToNewObject(new PBString("Base64Lib.Base64"));
		// if returnnumber >= 0 then
		if((bool)!(returnnumber < (PBLong)new PBInt(0))) {
			// return myole.decode(str)
			return (PBBlob)myole.__invoke_method(new PBString("decode"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] { str }),PBBoolean.True);
		}
		// return blob('')
		return PBBlob.DefaultValue;
	}
	/// <summary>
	/// Copies the picture file fn into a company folder and sets the instance fields targetfile,
	/// sourcefile and status, which are read after this call returns. Example: with LANImagePath
	/// blank, comp 'abc' and fn 'E1_x.jpg', targetfile becomes D:\Picture\ABC\E1_x.jpg.
	/// </summary>
	[PBFunction("wf_move_file",new string[] {"string","string"},PBModifier.None,PBFunctionType.kObjectFunction)]
	public virtual PBInt wf_move_file(PBString comp,PBString fn) {
		PBString strfile = PBString.DefaultValue;
		PBLong fnpos = PBLong.DefaultValue;
		IPBValue[] selectvalues = new IPBValue[] { targetfile };
		// select TVarchar255 into :TargetFile
		// from GlobalEnvir with (nolock)
		// where Name ='LANImagePath';
		PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new DBStatement(new DBStatement(new string[] { "select TVarchar255  from GlobalEnvir with (nolock)where Name ='LANImagePath' " },(IPBValue[])null),new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),(IPBValue[])null,selectvalues,new PBDataType[] { PBDataType.String },c__webservice.GetCurrentApplication().sqlca);
		// The SELECT fills the selectvalues array rather than the field, so the value is copied
		// back to targetfile here.
		targetfile = (PBString)selectvalues[0];
		PBSQL.Commit(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,c__webservice.GetCurrentApplication().sqlca);
		// IF IsNull(TargetFile) or trim(TargetFile) = '' THEN TargetFile = 'D:\Picture'
		if((bool)(PBSystemFunctions.IsNull(targetfile) | PBSystemFunctions.Trim(targetfile) == new PBString(""))) {
			// A missing or blank LANImagePath setting falls back to this fixed root.
			targetfile = new PBString("D:\\Picture");
		}
		// TargetFile = TargetFile + '\' + upper(comp) + '\'
		targetfile = targetfile +new PBString("\\") + PBSystemFunctions.Upper(comp) + new PBString("\\");
		// strfile = MapVirtualPath(fn)
		strfile = Sybase.PowerBuilder.Web.PBSystemFunctions.MapVirtualPath(fn);
		// MapVirtualPath gives the full physical path of fn, and cutting it where fn first appears
		// leaves only the folder. Example: C:\site\E1.jpg becomes C:\site\. If fn is not found,
		// the whole mapped path is kept and fn is appended to it again below.
		fnpos = PBSystemFunctions.Pos(strfile,fn);
		if((bool)(fnpos > (PBLong)new PBInt(0))) {
			strfile = PBSystemFunctions.Mid(strfile,(PBLong)new PBInt(1),fnpos - (PBLong)new PBInt(1));
		}
		// sourcefile = strfile + fn
		sourcefile = strfile;
		// sourcefile records where the written file physically sits. Both fields are bound into
		// the INSERT in zenvedortakepic.
		sourcefile += fn;
		targetfile += fn;
		// Any earlier file at the target is deleted first, and FileCopy below is also told to
		// replace.
		if((bool)Sybase.PowerBuilder.Web.PBSystemFunctions.FileExists(targetfile)) {
			Sybase.PowerBuilder.Web.PBSystemFunctions.FileDelete(targetfile);
		}
		// copy the file to the targetfile
		status = (PBLong)Sybase.PowerBuilder.Web.PBSystemFunctions.FileCopy(fn,targetfile,new PBBoolean(true));
		// status holds FileCopy's result: 1 on success and negative on failure. The copy source is
		// fn itself, the same relative name that wf_blob2string opened.
		return (PBInt)status;
	}
	/// <summary>
	/// Logs one app session row. It returns false when comp, u, mac, version or link is blank, and
	/// replaces a blank mobile with a fixed text. Otherwise it connects and runs the INSERT before
	/// checking the connection result. No commit is issued in this method.
	/// </summary>
	[PBFunction("insertapphistory",new string[] {"string","string","string","string","string","string","string","string"},PBModifier.None,PBFunctionType.kObjectFunction)]
	public virtual PBBoolean insertapphistory(PBString d,PBString comp,PBString u,PBString mac,PBString version,PBString link,PBString mobile,PBString remark) {
		PBString tempmsg = PBString.DefaultValue;
		PBDateTime curtime = PBDateTime.DefaultValue;
		// if isnull(comp) or trim(comp) = '' then return false
		if((bool)(PBSystemFunctions.IsNull(comp) | PBSystemFunctions.Trim(comp) == new PBString(""))) {
			return new PBBoolean(false);
		}
		// IF isnull(u) or Trim(u) = '' THEN return false
		if((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString(""))) {
			return new PBBoolean(false);
		}
		// IF isnull(mac) or Trim(mac) = '' THEN return false
		if((bool)(PBSystemFunctions.IsNull(mac) | PBSystemFunctions.Trim(mac) == new PBString(""))) {
			return new PBBoolean(false);
		}
		// IF isnull(version) or Trim(version) = '' THEN return false
		if((bool)(PBSystemFunctions.IsNull(version) | PBSystemFunctions.Trim(version) == new PBString(""))) {
			return new PBBoolean(false);
		}
		// IF isnull(link) or Trim(link) = '' THEN return false
		if((bool)(PBSystemFunctions.IsNull(link) | PBSystemFunctions.Trim(link) == new PBString(""))) {
			return new PBBoolean(false);
		}
		// IF isnull(mobile) or Trim(mobile) = '' THEN
		if((bool)(PBSystemFunctions.IsNull(mobile) | PBSystemFunctions.Trim(mobile) == new PBString(""))) {
			// mobile = 'can not found mobile no'
			mobile = new PBString("can not found mobile no");
		}
		// curtime = datetime(date(today()),time(now()))
		curtime = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()),PBSystemFunctions.Time(PBSystemFunctions.Now()));
		// tempmsg = Parent.dynamic newconnectdb(sqlca,d)
		tempmsg = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca,d);
		// INSERT INTO InfSYVIZOAppHistory (db,comp_code,userid,macaddress,version,link,remark,mobile,createdatetime)VALUES (:d,:comp,:u,:mac,:version,:link,:remark,:mobile,:curtime);
		PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis,new DBStatement(new string[] { "insert INTO InfSYVIZOAppHistory (db,comp_code,userid,macaddress,version,link,remark,mobile,createdatetime)VALUES (" , "," , "," , "," , "," , "," , "," , "," , ")" },new IPBValue[] { d , comp , u , mac , version , link , remark , mobile , (IPBValue)(object)curtime }),new IPBValue[] { d , comp , u , mac , version , link , remark , mobile , (IPBValue)(object)curtime },c__webservice.GetCurrentApplication().sqlca);
		// The return value reflects only the connection result, '1' or 'Transaction already
		// connected', and not the outcome of the INSERT.
		if((bool)(tempmsg == new PBString("1") | tempmsg ==  new PBString("Transaction already connected"))) {
			return new PBBoolean(true);
		}
		return new PBBoolean(false);
	}
}
