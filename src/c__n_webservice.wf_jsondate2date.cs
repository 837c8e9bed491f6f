[Sybase.PowerBuilder.PBGroup("n_webservice", Sybase.PowerBuilder.PBGroupType.NonVisualObject, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject
{
    [Sybase.PowerBuilder.PBFunction("wf_jsondate2date", new string[] { "string", "string", "string" }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString wf_jsondate2date(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString jsondate, Sybase.PowerBuilder.PBString as_type)
    {
        #region Local Variables

        Sybase.PowerBuilder.PBDateTime ldt_data = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore lds_retrieve = null;
        Sybase.PowerBuilder.PBString ls_ret = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_syntax = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ls_error = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBLong ll_rowcount = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Fixed offset of 28,800,000 milliseconds (eight hours), added on top of the millisecond
        // remainder when the query builds the datetime.
        Sybase.PowerBuilder.PBDecimal ld_gap = new Sybase.PowerBuilder.PBDecimal(28800000m);
        Sybase.PowerBuilder.PBString ls_jsondate = jsondate;

        #endregion
        ls_ret = new Sybase.PowerBuilder.PBString("");
        lds_retrieve = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)this.CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
        ls_ret = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
        // Any non-numeric input is replaced with an empty string before it is spliced into the SQL
        // text.
        if ((Sybase.PowerBuilder.PBSystemFunctions.IsNumber(jsondate) == Sybase.PowerBuilder.PBBoolean.False))
        {
            ls_jsondate = new Sybase.PowerBuilder.PBString("");
        }
        // The query splits the millisecond value: whole seconds (value / 1000) are added to
        // 1970-01-01, then the remainder (value % 1000) plus the gap is added as milliseconds. For
        // example, 1000500 gives 1000 seconds, which is 00:16:40, then 500 ms plus eight hours,
        // which is 1970-01-01 08:16:40.500. TOP (1) from sycomp only serves to return a single
        // row.
        ls_syntax = new Sybase.PowerBuilder.PBString(" SELECT TOP (1)  DATEADD(MILLISECOND, (convert(decimal(18,0), '") + ls_jsondate + new Sybase.PowerBuilder.PBString("') % 1000) + convert(int,'") + Sybase.PowerBuilder.PBSystemFunctions.String(ld_gap) + new Sybase.PowerBuilder.PBString("') , ") + new Sybase.PowerBuilder.PBString(" DATEADD(SECOND, convert(decimal(18,0), '") + ls_jsondate + new Sybase.PowerBuilder.PBString("') / 1000, '19700101')) as rtn ") + new Sybase.PowerBuilder.PBString(" FROM sycomp WITH (NOLOCK) ");
        if ( (ls_ret == new Sybase.PowerBuilder.PBString("1") | (Sybase.PowerBuilder.PBSystemFunctions.Lower(ls_ret) == new Sybase.PowerBuilder.PBString("transaction already connected"))))
        {
            // Builds the datastore definition at runtime from the SQL, in grid style, so its
            // result column is named rtn; any syntax error text goes into ls_error.
            lds_retrieve.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_syntax, new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_error));
            lds_retrieve.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            ll_rowcount = lds_retrieve.Retrieve();
            if ((ll_rowcount > new Sybase.PowerBuilder.PBInt(0)))
            {
                // Reads the rtn value of the first retrieved row as a datetime.
                ldt_data = Sybase.PowerBuilder.PBSystemFunctions.DateTime(lds_retrieve.Object[new Sybase.PowerBuilder.PBString("rtn"), new Sybase.PowerBuilder.PBUInt(1), new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { new Sybase.PowerBuilder.PBLong(1) }), Sybase.PowerBuilder.PBBoolean.True]);
                // A null or blank as_type asks for the bare datetime string; any other value asks
                // for the connection status followed by the result, for diagnostics.
                if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_type) | (Sybase.PowerBuilder.PBSystemFunctions.Trim(as_type) == new Sybase.PowerBuilder.PBString(""))))
                {
                    ls_ret = Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.DateTime(ldt_data));
                }
                else
                {
                    ls_ret = new Sybase.PowerBuilder.PBString("ls_ret:") + ls_ret + new Sybase.PowerBuilder.PBString(",return:") + Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.DateTime(ldt_data));
                }
            }
            else if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_type) | (Sybase.PowerBuilder.PBSystemFunctions.Trim(as_type) == new Sybase.PowerBuilder.PBString(""))))
            {
                ls_ret = new Sybase.PowerBuilder.PBString("1997/01/01");
            }
            else
            {
                ls_ret = new Sybase.PowerBuilder.PBString("nodata: ") + ls_ret;
            }
        }
        else if ((Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_type) | (Sybase.PowerBuilder.PBSystemFunctions.Trim(as_type) == new Sybase.PowerBuilder.PBString(""))))
        {
            // A fixed date is returned when the connection status is neither success form.
            ls_ret = new Sybase.PowerBuilder.PBString("1997/01/02");
        }
        else
        {
            ls_ret = new Sybase.PowerBuilder.PBString("db connect error: ") + ls_ret;
        }
        ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds_retrieve);
        return ls_ret;
    }
}
