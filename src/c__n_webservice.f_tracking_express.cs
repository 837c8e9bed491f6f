public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject {
    #region PowerBuilder compiler generated code
	/// <summary>
	/// Returns one line of tracking text for order number no. It finds the carrier agent if none is
	/// given, fetches that carrier's tracking page for the order, cuts fields out of the page text
	/// by fixed markers, and joins them under labels. d is handed to newconnectdb before any query,
	/// c filters the lookup queries, and lang picks the page language. A null or blank no returns
	/// an error text before any database or web work.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("f_tracking_express", new string[] {"string", "string", "string", "string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual Sybase.PowerBuilder.PBString f_tracking_express(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString c, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString agent, Sybase.PowerBuilder.PBString lang, Sybase.PowerBuilder.PBString no)
	{
		#region Local Variable Initialization
		Sybase.PowerBuilder.PBString ls_url = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_html = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_html1 = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBlob lbl_htmldata = Sybase.PowerBuilder.PBBlob.DefaultValue;
		Sybase.PowerBuilder.PBString ls_htmlout = Sybase.PowerBuilder.PBString.DefaultValue;
		// Each of these holds one field cut from the page, and each is forced to empty when its
		// start marker is missing, while its label still appears in the result.
		Sybase.PowerBuilder.PBString ls_oderno = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_agentno = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_comp = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_desno = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_event = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_state = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_retry = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBInt n = Sybase.PowerBuilder.PBInt.DefaultValue;
		#endregion
		
		Sybase.PowerBuilder.PBDateTime ldt_start = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		// Collects the history entries in page order, each one ending with CR LF.
		Sybase.PowerBuilder.PBString ls_full = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_dh = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_h = Sybase.PowerBuilder.PBString.DefaultValue;
		
		// Checked before connecting, so a missing order number costs no database or network work;
		// the same null-or-blank test guards lang and agent below.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(no) | Sybase.PowerBuilder.PBSystemFunctions.Trim(no) == new Sybase.PowerBuilder.PBString("")))
		{
			return new Sybase.PowerBuilder.PBString("no order no found");
		}
		// A missing language falls back to en, which then lands in the page name, e.g.
		// .../en-123.html.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(lang) | Sybase.PowerBuilder.PBSystemFunctions.Trim(lang) == new Sybase.PowerBuilder.PBString("")))
		{
			lang = new Sybase.PowerBuilder.PBString("en");
		}
		
		ldt_start = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today()), Sybase.PowerBuilder.PBSystemFunctions.Time(Sybase.PowerBuilder.PBSystemFunctions.Now()));
		// Connects the application transaction object using d; this must run before the SELECTs
		// below, which all go through that same sqlca.
		this.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, d);
		// The agent lookup runs only when the caller gives none. It tries agent_orderno first,
		// then order_no, then a fixed default, so agent is never blank when the URL is built.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(agent) | Sybase.PowerBuilder.PBSystemFunctions.Trim(agent) == new Sybase.PowerBuilder.PBString("")))
		{
			{
				Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[]{agent};
				nint savedRtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
				// Reads the first agent_name whose comp_code matches c and whose agent_orderno
				// matches no; the value lands in outputs[0] and is copied back into agent on the
				// next line.
				Sybase.PowerBuilder.DB.PBSQL.Select(savedRtThis, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBStatement( new string[]{"select top (1)agent_name  from v_msemsh with (nolock)where comp_code = "," and agent_orderno = "," "}, new Sybase.PowerBuilder.IPBValue[]{c, no}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{c, no}, outputs, new Sybase.PowerBuilder.PBDataType[]{(Sybase.PowerBuilder.PBDataType)10}, c__webservice.GetCurrentApplication().sqlca
				);
				agent = (Sybase.PowerBuilder.PBString)outputs[0];
			}
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(agent) | Sybase.PowerBuilder.PBSystemFunctions.Trim(agent) == new Sybase.PowerBuilder.PBString("")))
			{
				{
					Sybase.PowerBuilder.IPBValue[] outputs = new Sybase.PowerBuilder.IPBValue[]{agent};
					nint savedRtThis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.RTThis;
					// Second try with the same query, but matching the order on order_no instead.
					Sybase.PowerBuilder.DB.PBSQL.Select(savedRtThis, new Sybase.PowerBuilder.DB.DBStatement( new Sybase.PowerBuilder.DB.DBStatement( new string[]{"select top (1)agent_name  from v_msemsh with (nolock)where comp_code = "," and order_no = "," "}, new Sybase.PowerBuilder.IPBValue[]{c, no}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{c, no}, outputs, new Sybase.PowerBuilder.PBDataType[]{(Sybase.PowerBuilder.PBDataType)10}, c__webservice.GetCurrentApplication().sqlca
					);
					agent = (Sybase.PowerBuilder.PBString)outputs[0];
				}
				// Neither query found a usable name, so a fixed carrier code is used.
				if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(agent) | Sybase.PowerBuilder.PBSystemFunctions.Trim(agent) == new Sybase.PowerBuilder.PBString("")))
				{
					agent = new Sybase.PowerBuilder.PBString("SF-EXPRESS");
				}
			}
		}
		ls_url = new Sybase.PowerBuilder.PBString("http://track.trackingmore.com");
		// The page address is base + "/" + lower(agent) + "/" + lower(lang) + "-" + no + ".html";
		// e.g. agent ABC, lang EN and no 123 give .../abc/en-123.html. Only agent and lang are
		// lowercased, and no is used as given.
		ls_htmlout = c__f_get_htmldata.f_get_htmldata(ls_url + new Sybase.PowerBuilder.PBString("/") + Sybase.PowerBuilder.PBSystemFunctions.Lower(agent) + new Sybase.PowerBuilder.PBString("/") + Sybase.PowerBuilder.PBSystemFunctions.Lower(lang) + new Sybase.PowerBuilder.PBString("-") + no + new Sybase.PowerBuilder.PBString(".html"), new Sybase.PowerBuilder.PBString("UNICODE"));
		
		// The fetched text is turned into a blob and then read back as UTF-8 text, and all parsing
		// below works on ls_html.
		lbl_htmldata.AssignFrom(Sybase.PowerBuilder.PBSystemFunctions.Blob(ls_htmlout));
		
		ls_html = Sybase.PowerBuilder.PBSystemFunctions.String(lbl_htmldata.ToPBBlob(-1), new Sybase.PowerBuilder.PBEncodingValue(Sybase.PowerBuilder.PBEncoding.UTF8));
		// Every field is cut by the same pattern: Mid from the start marker's position plus the
		// marker's length, then Left up to one character before the end marker. This marker is 28
		// characters long, so a marker found at position 5 makes the field begin at 33.
		ls_oderno = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_html, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("<tr><td class=\"s-num\"><p><b>"))) + (new Sybase.PowerBuilder.PBInt(28)));
		ls_oderno = Sybase.PowerBuilder.PBSystemFunctions.Left(ls_oderno, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_oderno, new Sybase.PowerBuilder.PBString("</b>"))) - (new Sybase.PowerBuilder.PBInt(1)));
		// Pos returns 0 when the marker is absent, which would make Mid above start at a fixed
		// offset inside unrelated text; this line resets the field to empty instead. Each field
		// below has the same guard.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("<tr><td class=\"s-num\"><p><b>")) <= new Sybase.PowerBuilder.PBInt(0))) { ls_oderno = new Sybase.PowerBuilder.PBString(""); }
		// 34 is the length of the hidden-input marker, so the value attribute's content is taken
		// up to the closing quote before name.
		ls_agentno = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_html, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("</div><input type=\"hidden\" value=\""))) + (new Sybase.PowerBuilder.PBInt(34)));
		ls_agentno = Sybase.PowerBuilder.PBSystemFunctions.Left(ls_agentno, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_agentno, new Sybase.PowerBuilder.PBString("\" name=\""))) - (new Sybase.PowerBuilder.PBInt(1)));
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("</div><input type=\"hidden\" value=\"")) <= new Sybase.PowerBuilder.PBInt(0))) { ls_agentno = new Sybase.PowerBuilder.PBString(""); }
		ls_comp = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_html, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("<i class=\"fa fa-phone\">"))) + (new Sybase.PowerBuilder.PBInt(23)));
		ls_comp = Sybase.PowerBuilder.PBSystemFunctions.Left(ls_comp, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_comp, new Sybase.PowerBuilder.PBString("</i>"))) - (new Sybase.PowerBuilder.PBInt(1)));
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("<i class=\"fa fa-phone\">")) <= new Sybase.PowerBuilder.PBInt(0))) { ls_comp = new Sybase.PowerBuilder.PBString(""); }
		ls_desno = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_html, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("<td class=\"s-infoState s-to\"><p>"))) + (new Sybase.PowerBuilder.PBInt(32)));
		ls_desno = Sybase.PowerBuilder.PBSystemFunctions.Left(ls_desno, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_desno, new Sybase.PowerBuilder.PBString("</p>"))) - (new Sybase.PowerBuilder.PBInt(1)));
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("<td class=\"s-infoState s-to\"><p>")) <= new Sybase.PowerBuilder.PBInt(0))) { ls_desno = new Sybase.PowerBuilder.PBString(""); }
		ls_event = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_html, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("<td class=\"s-lastEvent\"><span lang=\"0\">"))) + (new Sybase.PowerBuilder.PBInt(39)));
		ls_event = Sybase.PowerBuilder.PBSystemFunctions.Left(ls_event, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_event, new Sybase.PowerBuilder.PBString("</span></td><td class=\"s-packState\">"))) - (new Sybase.PowerBuilder.PBInt(1)));
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("<td class=\"s-lastEvent\"><span lang=\"0\">")) <= new Sybase.PowerBuilder.PBInt(0))) { ls_event = new Sybase.PowerBuilder.PBString(""); }
		// This matches only a state block whose title is Delivered, so any other state leaves the
		// field empty.
		ls_state = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_html, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("<div title=\"Delivered\" class=\"green\">"))) + (new Sybase.PowerBuilder.PBInt(37)));
		ls_state = Sybase.PowerBuilder.PBSystemFunctions.Left(ls_state, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_state, new Sybase.PowerBuilder.PBString("</div>"))) - (new Sybase.PowerBuilder.PBInt(1)));
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("<div title=\"Delivered\" class=\"green\">")) <= new Sybase.PowerBuilder.PBInt(0))) { ls_state = new Sybase.PowerBuilder.PBString(""); }
		ls_retry = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_html, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("class=\"toggle-retry\">"))) + (new Sybase.PowerBuilder.PBInt(21)));
		ls_retry = Sybase.PowerBuilder.PBSystemFunctions.Left(ls_retry, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_retry, new Sybase.PowerBuilder.PBString("</a>"))) - (new Sybase.PowerBuilder.PBInt(1)));
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html, new Sybase.PowerBuilder.PBString("class=\"toggle-retry\">")) <= new Sybase.PowerBuilder.PBInt(0))) { ls_retry = new Sybase.PowerBuilder.PBString(""); }
		
		// ls_html1 is a cursor copy that the loop trims forward, which leaves ls_html itself
		// intact.
		ls_html1 = ls_html;
		// Takes at most 100 history entries; once no entry marker remains, the remaining passes do
		// nothing.
		for (n = new Sybase.PowerBuilder.PBInt(1);
		(bool)(n <= new Sybase.PowerBuilder.PBInt(100));
		n += new Sybase.PowerBuilder.PBInt(1))
		{
			if (!((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html1, new Sybase.PowerBuilder.PBString("<dd><time>")) <= new Sybase.PowerBuilder.PBInt(0))))
			{
				// Moves the cursor just past the 10-character time marker, so the next search
				// starts after this entry.
				ls_h = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_html1, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html1, new Sybase.PowerBuilder.PBString("<dd><time>"))) + (new Sybase.PowerBuilder.PBInt(10)));
				ls_html1 = ls_h;
				// The time text is whatever precedes the span that opens the entry's description.
				ls_h = Sybase.PowerBuilder.PBSystemFunctions.Left(ls_h, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_h, new Sybase.PowerBuilder.PBString("</time><span lang=\"0\">"))) - (new Sybase.PowerBuilder.PBInt(1)));
				// Skips the 15-character span opener and moves the cursor onto the description, so
				// the next pass's search finds the following entry rather than this one.
				ls_dh = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_html1, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_html1, new Sybase.PowerBuilder.PBString("<span lang=\"0\">"))) + (new Sybase.PowerBuilder.PBInt(15)));
				ls_html1 = ls_dh;
				// Appends the time and the description with no separator between them, then CR LF
				// (Char 13 and 10) to end the entry.
				ls_full = ls_full + ls_h + Sybase.PowerBuilder.PBSystemFunctions.Left(ls_dh, (Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_dh, new Sybase.PowerBuilder.PBString("</span></dd>"))) - (new Sybase.PowerBuilder.PBInt(1))) + Sybase.PowerBuilder.PBSystemFunctions.Char(new Sybase.PowerBuilder.PBInt(13)) + Sybase.PowerBuilder.PBSystemFunctions.Char(new Sybase.PowerBuilder.PBInt(10));
			}
		}
		
		// Every label is emitted even when its field is empty, and the history block comes last so
		// its line breaks do not split the other fields.
		return new Sybase.PowerBuilder.PBString(" 單號:") + ls_oderno + new Sybase.PowerBuilder.PBString(" 代理人:") + ls_agentno + new Sybase.PowerBuilder.PBString(" 來源:") + ls_comp + new Sybase.PowerBuilder.PBString(" 目的地:") + ls_desno + new Sybase.PowerBuilder.PBString(" 事件:") + ls_event + new Sybase.PowerBuilder.PBString(" 狀態:") + ls_state + new Sybase.PowerBuilder.PBString(" 其他:") + ls_retry + new Sybase.PowerBuilder.PBString(" 備註:") + ls_full;
	}

    #endregion
}
