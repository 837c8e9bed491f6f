/*
 * Accepts a picture upload for a company and user, splits the picture text into groups of seven
 * comma-separated fields, and stores each complete group as a row in MsZenveDorTakePic with its
 * decoded image bytes. The method first checks comp and u, connects through newconnectdb using d,
 * and takes one timestamp that every row written by the call shares. A blank picture string writes
 * a single placeholder row instead. When a group's seventh field is non-blank, the picture is also
 * recorded in AttachFiles as an 'SO' order attachment. Each insert and blob update is committed on
 * its own.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// Returns false only when comp or u is null or blank, or when picstr is blank and the
	/// connection fails; every other path returns true.
	/// </summary>
	[PBFunction(Name="kboimageuploader",PBType=PBFunctionType.Function,PBArgumentDataTypes=new string[] { "string" , "string" , "string" , "string" , "string" },PBModifier=PBModifier.Public)] 
	public virtual PBBoolean kboimageuploader(PBString d,PBString comp,PBString u,PBString emp,PBString picstr)
	{
		PBString ls_sourcefile = PBString.DefaultValue, ls_compcode = PBString.DefaultValue;
		PBDateTime ldt_datetime = PBDateTime.DefaultValue;
		PBLong ll_step = PBLong.DefaultValue;
		PBString ls_sqlconnect = PBString.DefaultValue, ls_filename = PBString.DefaultValue;
		PBBlob blob_temp = PBBlob.DefaultValue;
		PBArray ls_data = new PBUnboundedStringArray(), ls_data1 = new PBUnboundedStringArray();
		PBLong picCount = PBLong.DefaultValue, i = PBLong.DefaultValue, index = PBLong.DefaultValue;
		PBString type = PBString.DefaultValue, photo_idstr = PBString.DefaultValue, recieve_photo_name_Str = PBString.DefaultValue, ls_photoname = PBString.DefaultValue, result = PBString.DefaultValue;

		if (PBSystemFunctions.IsNull(comp) || PBSystemFunctions.Trim(comp) == new PBString(""))
		{
			return new PBBoolean(false);
		}

		if (PBSystemFunctions.IsNull(u) || PBSystemFunctions.Trim(u) == new PBString(""))
		{
			return new PBBoolean(false);
		}

		// An empty employee name falls back to the user, so emp is never blank in the rows written
		// below.
		if(PBSystemFunctions.IsNull(emp) || PBSystemFunctions.Trim(emp) == new PBString(""))
		{
			emp = u;
		}

		// A null picstr becomes empty, so the blank test below takes the placeholder path in
		// either case.
		if(PBSystemFunctions.IsNull(picstr) || PBSystemFunctions.Trim(picstr) == new PBString(""))
		{
			picstr = new PBString("");
		}

		// Makes sure ll_step starts at 0, which is what RECPHOTO reports when picstr holds no
		// braces.
		if(PBSystemFunctions.IsNull(ll_step))
		{
			ll_step = new PBInt(0);
		}

		// ls_compcode starts empty and later holds field 6 of each group, the base64 image text.
		if(PBSystemFunctions.IsNull(ls_compcode) || PBSystemFunctions.Trim(ls_compcode) == new PBString(""))
		{
			ls_compcode = new PBString("");
		}

		// This is taken once, so every row this call inserts carries the same CreateDateTime. The
		// blob updates find their row by this value together with the picture name, company and
		// employee.
		ldt_datetime = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));

		// newconnectdb reports success as "1" or "Transaction already connected". Both checks
		// below accept only these two strings, and any other text means nothing is written.
		ls_sqlconnect = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);

		if (PBSystemFunctions.IsNull(picstr) || PBSystemFunctions.Trim(picstr) == new PBString(""))
		{
			// This marker is used as the picture name when no picture text arrived.
			ls_sourcefile = new PBString("null android pic str");

			if (ls_sqlconnect == new PBString("1") || ls_sqlconnect == new PBString("Transaction already connected"))
			{
				//if connection is successful 

				wf_move_file(comp, ls_sourcefile);

				// picstring and bigstring both receive picstr, which is empty on this path, and
				// Pic gets the still-empty blob_temp.
				PBSQL.Insert(PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "insert INTO MsZenveDorTakePic (Comp_Code,emp_name,CreateDateTime,PicName,Pic,SourceFile,TargetFile,picstring,bigstring)   VALUES (" , "," , "," , "," , "," , "," , "," , "," , "," , ")" }, new IPBValue[] { comp , emp , ldt_datetime , ls_sourcefile , blob_temp , sourcefile , targetfile , picstr , picstr} ), new IPBValue[] { comp , emp , ldt_datetime , ls_sourcefile , blob_temp , sourcefile , targetfile , picstr , picstr}, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);

				PBSQL.Commit(PBSession.CurrentSession.RTThis, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);

				// This also sets ref_no from type, which is still empty here because no group has
				// been parsed.
				PBSQL.UpdateBlob(PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "updateblob MsZenveDorTakePic SET Pic = " , ",ref_no = " , " WHERE PicName = " , " and comp_code = " , " and emp_name = " , " and CreateDateTime = " , " " }, new IPBValue[] { blob_temp , type , ls_sourcefile , comp , emp , ldt_datetime } ), new IPBValue[] { blob_temp , type , ls_sourcefile , comp , emp , ldt_datetime }, blob_temp, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);

				PBSQL.Commit(PBSession.CurrentSession.RTThis, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);

				return new PBBoolean(true);
			}

			return new PBBoolean(false);
		}

		//added to remove the start and end parenthesis that android app sent

		picstr = PBSystemFunctions.LeftA(PBSystemFunctions.MidA(PBSystemFunctions.Trim(picstr), new PBInt(2)), PBSystemFunctions.LenA(PBSystemFunctions.Trim(picstr)) - new PBInt(2));

		//bigimagestring available so do action

		if (PBSystemFunctions.PosA(picstr, new PBString("}")) > new PBInt(0) || PBSystemFunctions.PosA(picstr, new PBString("{")) > new PBInt(0))
		{
			// picstr has already lost its first and last characters, so "[x]" becomes "x". When
			// braces remain, splitting on "},{" removes only the separators between groups:
			// "{a,b},{c,d}" yields "{a,b" and "c,d}".
			f_parse(picstr, new PBString("},{"), ref ls_data);

			//get total picture

			ll_step = PBSystemFunctions.UpperBound(ls_data);

			// The pieces are rejoined with commas, so every group's fields form one flat comma
			// list, while ll_step keeps the number of brace groups.
			for (i = new PBInt(1); i <= PBSystemFunctions.UpperBound(ls_data); i = i + new PBInt(1))
			{
				if (i == new PBInt(1))
				{
					ls_filename = (PBString)(object)ls_data[i];
				}
				else
				{
					ls_filename = ls_filename + new PBString(",") + (PBString)(object)ls_data[i];
				}
			}
		}
		else
		{
			// Without braces the text is already one flat comma list, and ll_step stays 0.
			ls_filename = picstr;
		}

		// Each field becomes one array entry; picCount is the total field count, not the picture
		// count.
		f_parse(ls_filename, new PBString(","), ref ls_data1);

		picCount = PBSystemFunctions.UpperBound(ls_data1);

		index = new PBInt(1);

		// Fields are read in groups of seven, and a group is stored only when its seventh field
		// arrives. Any trailing fields short of seven are read but never written.
		for (i = new PBInt(1); i <= PBSystemFunctions.UpperBound(ls_data1); i = i + new PBInt(1))
		{
			// Position i is mapped to 1..7 by repeated subtraction: i = 9 gives 2, and i = 14
			// gives 7.
			if (i > new PBInt(7))
			{
				index = i;

				while (!(index <= new PBInt(7)))
				{
					index = index - new PBInt(7);
				}
			}
			else
			{
				index = i;
			}

			if (PBSystemFunctions.IsNull(ls_photoname) || PBSystemFunctions.Trim(ls_photoname) == new PBString(""))
			{
				ls_photoname = new PBString("");
			}

			switch((int)index)
			{
				// Field 1 of every group is appended to ls_photoname, so after three groups it
				// holds their three first fields joined by commas.
				case 1:

					if (PBSystemFunctions.IsNull(ls_photoname) || PBSystemFunctions.Trim(ls_photoname) == new PBString(""))
					{
						ls_photoname = (PBString)(object)ls_data1[i];
					}
					else
					{
						ls_photoname = ls_photoname + new PBString(",") + (PBString)(object)ls_data1[i];
					}

					break;

				// Fields 2 and 3 are skipped.
				case 2:

				case 3:

					break;

				case 4:

					// Fields 4 to 7 overwrite their variables in each group, so only the current
					// group's values reach the insert.
					photo_idstr = (PBString)(object)ls_data1[i];

					break;

				case 5:

					recieve_photo_name_Str = (PBString)(object)ls_data1[i];

					break;

				case 6:

					// Field 6 is the base64 image text. It is decoded below and also saved as
					// picstring.
					ls_compcode = (PBString)(object)ls_data1[i];

					break;

				case 7:

					type = (PBString)(object)ls_data1[i];

					break;
			}

			// The group is complete here, so its picture is decoded, named and stored.
			if (index == new PBInt(7))
			{
				// If the decoded bytes are null or blank when read as text, the picture name
				// becomes the decode-failure marker.
				if (PBSystemFunctions.IsNull(PBSystemFunctions.String(wf_decode_base64(ls_compcode))) || PBSystemFunctions.Trim(PBSystemFunctions.String(wf_decode_base64(ls_compcode))) == new PBString(""))
				{
					ls_sourcefile = new PBString("pb decode function not work");
				}
				else
				{
					// wf_blob2string receives the decoded bytes and a name built from emp, an
					// underscore, then year, month, day, hour, minute and second with no zero
					// padding, then the microsecond digits. Its result becomes PicName.
					ls_sourcefile = wf_blob2string(wf_decode_base64(ls_compcode).ToPBBlob(-1), emp + new PBString("_") + PBSystemFunctions.String(PBSystemFunctions.Year(PBSystemFunctions.Today())) + PBSystemFunctions.String(PBSystemFunctions.Month(PBSystemFunctions.Today())) + PBSystemFunctions.String(PBSystemFunctions.Day(PBSystemFunctions.Today())) + PBSystemFunctions.String(PBSystemFunctions.Hour(PBSystemFunctions.Now())) + PBSystemFunctions.String(PBSystemFunctions.Minute(PBSystemFunctions.Now())) + PBSystemFunctions.String(PBSystemFunctions.Second(PBSystemFunctions.Now())) + PBSystemFunctions.String(PBSystemFunctions.Now(), new PBString("ffffff")));

					blob_temp.AssignFrom(wf_decode_base64(ls_compcode));
				}

				if (ls_sqlconnect == new PBString("1") || ls_sqlconnect == new PBString("Transaction already connected"))
				{
					// ROWID carries field 4, PHOTOCOUNT field 5, RECPHOTO the brace-group count
					// and UPLOADEDPHOTO the field count. This summary is stored in bigstring.
					result = new PBString("ROWID: ") + photo_idstr + new PBString(", PHOTOCOUNT: ") + recieve_photo_name_Str + new PBString(", RECPHOTO: ") + PBSystemFunctions.String(ll_step) + new PBString(", UPLOADEDPHOTO: ") + PBSystemFunctions.String(picCount) + new PBString(", PHOTONAME: ") + ls_photoname;

					wf_move_file(comp, ls_sourcefile);

					// Both branches insert the same MsZenveDorTakePic row. A non-blank type also
					// links the picture to an 'SO' order whose number is type.
					if (PBSystemFunctions.IsNull(type) || PBSystemFunctions.Trim(type) == new PBString(""))
					{
						PBSQL.Insert(PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "insert INTO MsZenveDorTakePic (Comp_Code,emp_name,CreateDateTime,PicName,Pic,SourceFile,TargetFile,picstring,ref_no,bigstring)   VALUES (" , "," , "," , "," , "," , "," , "," , "," , "," , "," , ")" }, new IPBValue[] { comp , emp , ldt_datetime , ls_sourcefile , blob_temp , sourcefile , targetfile , ls_compcode , type , result} ), new IPBValue[] { comp , emp , ldt_datetime , ls_sourcefile , blob_temp , sourcefile , targetfile , ls_compcode , type , result}, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);

						PBSQL.Commit(PBSession.CurrentSession.RTThis, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);
					}
					else
					{
						PBSQL.Insert(PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "insert INTO MsZenveDorTakePic (Comp_Code,emp_name,CreateDateTime,PicName,Pic,SourceFile,TargetFile,picstring,ref_no,bigstring)   VALUES (" , "," , "," , "," , "," , "," , "," , "," , "," , "," , ")" }, new IPBValue[] { comp , emp , ldt_datetime , ls_sourcefile , blob_temp , sourcefile , targetfile , ls_compcode , type , result} ), new IPBValue[] { comp , emp , ldt_datetime , ls_sourcefile , blob_temp , sourcefile , targetfile , ls_compcode , type , result}, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);

						PBSQL.Commit(PBSession.CurrentSession.RTThis, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);

						// This creates the attachment with version 1 and FilePath targetfile.
						// BlobData is filled by the next update, which finds the row by FilePath,
						// order number and company.
						PBSQL.Insert(PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "insert INTO AttachFiles (Comp_Code,Order_Type,Order_NO,VerNo,FilePath,Remark,Crt_Date,Lst_Date,UserBy,Remark2)   VALUES (" , ",'SO'," , ",1," , ",'Driver upload photo'," , "," , "," , ",'APP UPLOAD PHOTO')" }, new IPBValue[] { comp , type , targetfile , ldt_datetime , ldt_datetime , emp} ), new IPBValue[] { comp , type , targetfile , ldt_datetime , ldt_datetime , emp}, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);

						PBSQL.Commit(PBSession.CurrentSession.RTThis, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);

						PBSQL.UpdateBlob(PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "updateblob AttachFiles SET BlobData = " , " WHERE FilePath = " , " and order_no = " , " and comp_code = " , " " }, new IPBValue[] { blob_temp , targetfile , type , comp } ), new IPBValue[] { blob_temp , targetfile , type , comp }, blob_temp, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);

						PBSQL.Commit(PBSession.CurrentSession.RTThis, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);
					}

					// This runs for both branches and fills the Pic column of the row just
					// inserted, matched by picture name, company, employee and creation time.
					PBSQL.UpdateBlob(PBSession.CurrentSession.RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "updateblob MsZenveDorTakePic SET Pic = " , " WHERE PicName = " , " and comp_code = " , " and emp_name = " , " and CreateDateTime = " , " " }, new IPBValue[] { blob_temp , ls_sourcefile , comp , emp , ldt_datetime } ), new IPBValue[] { blob_temp , ls_sourcefile , comp , emp , ldt_datetime }, blob_temp, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);

					// Changes are committed per group, so earlier groups stay stored if a later
					// statement fails.
					PBSQL.Commit(PBSession.CurrentSession.RTThis, (Sybase.PowerBuilder.PBTransaction)c__webservice.GetCurrentApplication().sqlca);
				}
			}
		}

		// This line is reached whether or not the connection succeeded, so on this path true does
		// not mean a row was written.
		return new PBBoolean(true);
	}
}
