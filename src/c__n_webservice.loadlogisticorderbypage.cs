/*
 * Builds and runs a paged query for logistic orders and returns the rows, or a message starting
 * with "error: ". It fills defaults for blank inputs, connects with d, and classifies the caller u
 * as admin, customer, vendor or driver through lookups on mscust. The escaped inputs are then
 * folded into a WHERE string whose filters depend on that role, on state and on mode. The WHERE
 * string goes, with a view name and a column list, into a call to dbo.Pagination, which a
 * temporary DataStore runs. If that returns rows, their XML goes through wf_data. The DataStore is
 * created near the start and destroyed just before the single return.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

public partial class c__n_webservice : PBNonVisualObject
{
    [PBFunction("loadlogisticorderbypage", new string[]{"string","string","string","string","string","string","string","string","string","string","string","string","string"}, PBModifier.Public, PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString loadlogisticorderbypage(Sybase.PowerBuilder.PBString d, Sybase.PowerBuilder.PBString comp, Sybase.PowerBuilder.PBString u, Sybase.PowerBuilder.PBString cus, Sybase.PowerBuilder.PBString vendor, Sybase.PowerBuilder.PBString car, Sybase.PowerBuilder.PBString deliverylocation, Sybase.PowerBuilder.PBString day, Sybase.PowerBuilder.PBString state, Sybase.PowerBuilder.PBString mode, Sybase.PowerBuilder.PBString search, Sybase.PowerBuilder.PBString page, Sybase.PowerBuilder.PBString pagesize)
    {
        #region Local Variables
        PBString ls_ret = PBString.DefaultValue;
        PBString CreateDS = PBString.DefaultValue;
        PBString sql = PBString.DefaultValue;
        PBString idt1 = PBString.DefaultValue;
        PBString number1 = PBString.DefaultValue;
        PBString number2 = PBString.DefaultValue;
        PBString titlles = PBString.DefaultValue;
        PBString control = PBString.DefaultValue;
        PBString usertype = PBString.DefaultValue;
        PBString spsql = PBString.DefaultValue;
        PBString strwhere = PBString.DefaultValue;
        PBString view_name = PBString.DefaultValue;
        PBString orderby = PBString.DefaultValue;
        PBString wherestr = PBString.DefaultValue;

        PBString lowerVariable;
        PBDateTime nowds = PBDateTime.DefaultValue;
        PBDataStore dw = null;
        PBLong li_count = PBLong.DefaultValue;
        PBLong rowcount = PBLong.DefaultValue;
        #endregion

        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_ret))
        {
            ls_ret = new PBString("");
        }

        // Combines today's date with the current time. Only the date part is used below, as the
        // default for day.
        nowds = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));

        // A null or blank day becomes today's date in yyyy/mm/dd form. It later limits OrderDate
        // from above, so by default the list covers orders up to and including today.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)day) | PBSystemFunctions.Trim(day) == new PBString("")))
        {
            day = PBSystemFunctions.String(nowds, new PBString("yyyy/mm/dd"));
        }

        // A blank state defaults to "0". State picks the view and the mode filter below.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)state) | PBSystemFunctions.Trim(state) == new PBString("")))
        {
            state = new PBString("0");
        }

        // A null car becomes empty, so the optional car filter below is skipped. The driver role
        // still adds carlicense = '' to its filter.
        if ((bool)(PBSystemFunctions.IsNull((PBAny)car) | PBSystemFunctions.Trim(car) == new PBString("")))
        {
            car = new PBString("");
        }

        // Created on every path and destroyed before the single return, so no path leaks it.
        dw = (PBDataStore)this.CreateInstance(typeof(PBDataStore), new object[0]);
        // The connect result is kept in ls_ret. "1" means the query may run; any other value is
        // returned after "error: ".
        ls_ret = this.newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);

        spsql = new PBString(" dbo.Pagination ");

        // Column list passed as one argument to the pagination procedure. It must hold no single
        // quotes, because it is placed inside a quoted literal.
        titlles = new PBString(" Gen_id, OrderNo, SoNo, DnNo, OrderDate, HeaderRemark, CusCode, CusName, cusCountry, cusDistrict, cusLocation, cusAddr1, cusTel, cusContact, ") + new PBString(" cusdelCountry, cusdelDistrict, cusdelLocation, cusdeladdr1, cusdelTel, cusdelContact, ") + new PBString(" DeliveryDate, Timeperiod, PaymentMethod, CollectMethod, RefNo, PickStockMethod, DeliveryAgency, DeliveryNo, ProductCode, QTY, Unit, State, CarLicense, ") + new PBString(" PDesc, Lenght, Width, Height, Size, Price, Amount, Weight, WeightUnit ");

        orderby = new PBString(" OrderDate Desc ");

        // State "0" and "9" read the same view, and "1" reads the other. For any other state
        // view_name keeps its default value and no mode filter is added.
        if ((bool)(state == new PBString("0")))
        {
            view_name = new PBString("v_apps_logisticorderlist");
        }
        else if ((bool)(state == new PBString("1")))
        {
            view_name = new PBString("v_apps_logisticorderlistfromio");
        }
        else if ((bool)(state == new PBString("9")))
        {
            view_name = new PBString("v_apps_logisticorderlist");
        }

        // Only the literal user "admin" is treated as admin. Everyone else is looked up as a
        // customer of type 'C', then as type 'S', and falls back to driver. These lookups run
        // before the connect result is checked and before the escaping below, so comp and u are
        // used as given.
        if ((bool)(u == new PBString("admin")))
        {
            usertype = new PBString("admin");
        }
        else
        {
            IPBValue[] li_count_1 = new IPBValue[] { li_count };
            IntPtr rtThis = ((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
            DBStatement dbstatement_form = new DBStatement(new string[] {
            "select count (cus_code) from mscust with (nolock)where comp_code = ", 
            " and cus_type ='C' and cus_code = ", 
            " "}, 
            new IPBValue[] {
            comp, 
            u});
            DBOutputVarInfo[] dboutputs_rgoutputs = new DBOutputVarInfo[] {
            new DBOutputVarInfo(false)
            };
            DBStatement dbstatement = new DBStatement(dbstatement_form, dboutputs_rgoutputs);
            PBSQL.Select(rtThis, dbstatement, new IPBValue[] {
            comp, 
            u}, 
            li_count_1, new PBDataType[] { PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
            li_count = (PBLong)li_count_1[0];

            // A null or zero count of 'C' rows means u is not a customer of comp, so type 'S' is
            // tried next.
            if ((bool)(PBSystemFunctions.IsNull((PBAny)li_count) | li_count <= (PBLong)new PBInt(0)))
            {
                IPBValue[] li_count_2 = new IPBValue[] { li_count };
                IntPtr rtThis_1 = ((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
                DBStatement dbstatement_form_1 = new DBStatement(new string[] {
                "select count (cus_code) from mscust with (nolock)where comp_code = ", 
                " and cus_type ='S' and cus_code = ", 
                " "}, 
                new IPBValue[] {
                comp, 
                u});
                DBOutputVarInfo[] dboutputs_rgoutputs_1 = new DBOutputVarInfo[] {
                new DBOutputVarInfo(false)
                };
                DBStatement dbstatement_1 = new DBStatement(dbstatement_form_1, dboutputs_rgoutputs_1);
                PBSQL.Select(rtThis_1, dbstatement_1, new IPBValue[] {
                comp, 
                u}, 
                li_count_2, new PBDataType[] { PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
                li_count = (PBLong)li_count_2[0];

                // No 'S' row either gives driver, so a user unknown to mscust sees orders filtered
                // by car, not by u.
                if ((bool)(PBSystemFunctions.IsNull((PBAny)li_count) | li_count <= (PBLong)new PBInt(0)))
                {
                    usertype = new PBString("driver");
                }
                else
                {
                    usertype = new PBString("vendor");
                }
            }
            else
            {
                usertype = new PBString("customer");
            }
        }

        // Escaping happens after the role lookups and before any value is put into the WHERE text.
        // Values that sit inside the nested ''...'' literals get each quote turned into four,
        // while page and pagesize, quoted once, get two. For "O'Neil" the WHERE text holds
        // O''''Neil, which becomes O''Neil once the execute literal is read, and O'Neil inside the
        // procedure.
        comp = of_sqlescape(comp, 4);
        day = of_sqlescape(day, 4);
        state = of_sqlescape(state, 4);
        cus = of_sqlescape(cus, 4);
        u = of_sqlescape(u, 4);
        vendor = of_sqlescape(vendor, 4);
        car = of_sqlescape(car, 4);
        deliverylocation = of_sqlescape(deliverylocation, 4);
        search = of_sqlescape(search, 4);
        page = of_sqlescape(page, 2);
        pagesize = of_sqlescape(pagesize, 2);

        // Optional filters are collected here. Each one that is not blank adds " and column=
        // ''value'' ". For cus "C01" this is " and cuscode= ''C01'' ".
        strwhere = new PBString("");

        if (!(bool)(PBSystemFunctions.IsNull((PBAny)cus) | PBSystemFunctions.Trim(cus) == new PBString("")))
        {
            strwhere = strwhere + new PBString(" and cuscode=") + new PBString(" ''") + cus + new PBString("'' ");
        }

        if (!(bool)(PBSystemFunctions.IsNull((PBAny)vendor) | PBSystemFunctions.Trim(vendor) == new PBString("")))
        {
            strwhere = strwhere + new PBString(" and suppcode=") + new PBString(" ''") + vendor + new PBString("'' ");
        }

        if (!(bool)(PBSystemFunctions.IsNull((PBAny)car) | PBSystemFunctions.Trim(car) == new PBString("")))
        {
            strwhere = strwhere + new PBString(" and carlicense=") + new PBString(" ''") + car + new PBString("'' ");
        }

        if (!(bool)(PBSystemFunctions.IsNull((PBAny)deliverylocation) | PBSystemFunctions.Trim(deliverylocation) == new PBString("")))
        {
            strwhere = strwhere + new PBString(" and cusdellocation=") + new PBString(" ''") + deliverylocation + new PBString("'' ");
        }

        if (!(bool)(PBSystemFunctions.IsNull((PBAny)search) | PBSystemFunctions.Trim(search) == new PBString("")))
        {
            strwhere = strwhere + new PBString(" and KeySearch=") + new PBString(" ''") + search + new PBString("'' ");
        }

        // Here mode is compared after Upper, but the role branches below compare it exactly. So
        // "dn" adds the mode '0' filter here and still gets ref5 '1' below.
        if ((bool)(state == new PBString("0")))
        {
            if ((bool)(PBSystemFunctions.Upper(mode) == new PBString("DN")))
            {
                strwhere += new PBString(" and mode=''0'' and IO_Type=''DNI'' ");
            }
            else
            {
                strwhere += new PBString(" and mode=''1'' and IO_Type='''' ");
            }
        }
        else if ((bool)(state == new PBString("1")))
        {
            if ((bool)(PBSystemFunctions.Upper(mode) == new PBString("DN")))
            {
                strwhere += new PBString(" and mode=''0'' and IO_Type=''DNO'' ");
            }
            else
            {
                strwhere += new PBString(" and mode=''1'' and IO_Type=''DNI'' ");
            }
        }
        else if ((bool)(state == new PBString("9")))
        {
            if ((bool)(PBSystemFunctions.Upper(mode) == new PBString("DN")))
            {
                strwhere += new PBString(" and mode=''0'' and IO_Type=''DNO'' ");
            }
            else
            {
                strwhere += new PBString(" and mode=''1'' and IO_Type=''DNI'' ");
            }
        }

        // usertype is always one of the four values set above, so exactly one branch assigns
        // wherestr.
        lowerVariable = PBSystemFunctions.Lower(usertype);

        // Each role gets the same base of company, OrderDate up to day and State. Then it adds its
        // own column: none for admin, CusCode = u for customer, SuppCode = u for vendor,
        // carlicense = car for driver. An exact "DN" mode selects ref5 '0', and any other mode
        // selects '1'. The optional filters come last.
        if ((bool)(lowerVariable == new PBString("admin")))
        {
            if ((bool)(mode == new PBString("DN")))
            {
                wherestr = new PBString(" Comp_Code=") + new PBString(" ''") + comp + new PBString("'' ") + new PBString(" and OrderDate<=") + new PBString(" ''") + day + new PBString("'' ") + new PBString(" and State=") + new PBString(" ''") + state + new PBString("'' ") + new PBString(" and ref5=") + new PBString(" ''") + new PBString("0") + new PBString("'' ") + strwhere;
            }
            else
            {
                wherestr = new PBString(" Comp_Code=") + new PBString(" ''") + comp + new PBString("'' ") + new PBString(" and OrderDate<=") + new PBString(" ''") + day + new PBString("'' ") + new PBString(" and State=") + new PBString(" ''") + state + new PBString("'' ") + new PBString(" and ref5=") + new PBString(" ''") + new PBString("1") + new PBString("'' ") + strwhere;
            }
        }
        else if ((bool)(lowerVariable == new PBString("customer")))
        {
            if ((bool)(mode == new PBString("DN")))
            {
                wherestr = new PBString(" Comp_Code=") + new PBString(" ''") + comp + new PBString("'' ") + new PBString(" and OrderDate<=") + new PBString(" ''") + day + new PBString("'' ") + new PBString(" and State=") + new PBString(" ''") + state + new PBString("'' ") + new PBString(" and CusCode=") + new PBString(" ''") + u + new PBString("'' ") + new PBString(" and ref5=") + new PBString(" ''") + new PBString("0") + new PBString("'' ") + strwhere;
            }
            else
            {
                wherestr = new PBString(" Comp_Code=") + new PBString(" ''") + comp + new PBString("'' ") + new PBString(" and OrderDate<=") + new PBString(" ''") + day + new PBString("'' ") + new PBString(" and State=") + new PBString(" ''") + state + new PBString("'' ") + new PBString(" and CusCode=") + new PBString(" ''") + u + new PBString("'' ") + new PBString(" and ref5=") + new PBString(" ''") + new PBString("1") + new PBString("'' ") + strwhere;
            }
        }
        else if ((bool)(lowerVariable == new PBString("vendor")))
        {
            if ((bool)(mode == new PBString("DN")))
            {
                wherestr = new PBString(" Comp_Code=") + new PBString(" ''") + comp + new PBString("'' ") + new PBString(" and OrderDate<=") + new PBString(" ''") + day + new PBString("'' ") + new PBString(" and State=") + new PBString(" ''") + state + new PBString("'' ") + new PBString(" and SuppCode=") + new PBString(" ''") + u + new PBString("'' ") + new PBString(" and ref5=") + new PBString(" ''") + new PBString("0") + new PBString("'' ") + strwhere;
            }
            else
            {
                wherestr = new PBString(" Comp_Code=") + new PBString(" ''") + comp + new PBString("'' ") + new PBString(" and OrderDate<=") + new PBString(" ''") + day + new PBString("'' ") + new PBString(" and State=") + new PBString(" ''") + state + new PBString("'' ") + new PBString(" and SuppCode=") + new PBString(" ''") + u + new PBString("'' ") + new PBString(" and ref5=") + new PBString(" ''") + new PBString("1") + new PBString("'' ") + strwhere;
            }
        }
        else if ((bool)(lowerVariable == new PBString("driver")))
        {
            if ((bool)(mode == new PBString("DN")))
            {
                wherestr = new PBString(" Comp_Code=") + new PBString(" ''") + comp + new PBString("'' ") + new PBString(" and OrderDate<=") + new PBString(" ''") + day + new PBString("'' ") + new PBString(" and State=") + new PBString(" ''") + state + new PBString("'' ") + new PBString(" and carlicense=") + new PBString(" ''") + car + new PBString("'' ") + new PBString(" and ref5=") + new PBString(" ''") + new PBString("0") + new PBString("'' ") + strwhere;
            }
            else
            {
                wherestr = new PBString(" Comp_Code=") + new PBString(" ''") + comp + new PBString("'' ") + new PBString(" and OrderDate<=") + new PBString(" ''") + day + new PBString("'' ") + new PBString(" and State=") + new PBString(" ''") + state + new PBString("'' ") + new PBString(" and carlicense=") + new PBString(" ''") + car + new PBString("'' ") + new PBString(" and ref5=") + new PBString(" ''") + new PBString("1") + new PBString("'' ") + strwhere;
            }
        }

        // Fixed extra arguments to the pagination procedure, passed as they stand.
        number1 = new PBString("10000");
        number2 = new PBString("10000");
        control = new PBString("");

        // The query runs only when the connect result is "1". The role lookups above have already
        // run either way.
        if ((bool)(ls_ret == new PBString("1")))
        {
            // Builds one execute statement with nine single-quoted arguments: page, pagesize,
            // view, columns, order, where, the two numbers and control. This layering of quotes is
            // why of_sqlescape uses two or four quotes.
            sql = new PBString("execute  ") + spsql + new PBString(" '") + page + new PBString("','") + pagesize + new PBString("','") + view_name + new PBString("','") + titlles + new PBString("','") + orderby + new PBString("','") + wherestr + new PBString("','") + number1 + new PBString("','") + number2 + new PBString("','") + control + new PBString("' ");

            // SyntaxFromSQL derives a grid DataWindow definition from the statement, with any
            // error text placed in CreateDS. Create then builds the DataStore from that syntax,
            // and SetTransObject binds it to the shared transaction before Retrieve.
            dw.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref CreateDS));
            dw.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
            rowcount = dw.Retrieve();
            // The count used below comes from RowCount, so the value Retrieve returned is
            // replaced.
            rowcount = dw.RowCount();

            if ((bool)(rowcount > (PBLong)new PBInt(0)))
            {
                // The retrieved rows are read out as XML, and the result of wf_data on that XML
                // with 42 becomes the return value.
                idt1 = dw.Describe(new PBString("datawindow.data.XML"));

                ls_ret = wf_data(idt1, (PBLong)new PBInt(42));
            }
            else
            {
                // Zero rows, or a retrieve that loaded none, both give this same message.
                ls_ret = new PBString("error: no row return");
            }
        }
        else
        {
            // A failed connect returns its result after "error: ". For a result of "x" the caller
            // receives "error: x".
            ls_ret = new PBString("error: ") + ls_ret;
        }

        ((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object)dw);
        return ls_ret;
    }

    /// <summary>
    /// Returns value with each single quote repeated quotes times. Null, or a wrapper holding no
    /// string, comes back unchanged. With quotes 2, "a'b" becomes "a''b", and a value without
    /// quotes is returned as a new equal string.
    /// </summary>
    private PBString of_sqlescape(PBString value, int quotes)
    {
        if ((bool)PBSystemFunctions.IsNull((PBAny)value) || value.Value == null)
        {
            return value;
        }
        return new PBString(value.Value.Replace("'", new string('\'', quotes)));
    }
}
