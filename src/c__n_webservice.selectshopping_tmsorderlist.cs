/*
 * Two web-service calls read from the database and return their results as text. Each one connects
 * the shared application transaction using the d argument and builds a SQL statement, with caller
 * values quote-escaped by EscapeSql. Only when the connect result is "1" does it build a DataStore
 * from that SQL, retrieve the rows and hand their XML to wf_data. selectshopping queries
 * tmpShopping for one company and creating user, and tmsorderlist runs dbo.Pagination for that
 * company's orders with status 0. Failures return strings beginning "error: ", and the DataStore
 * is destroyed on both paths.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
public partial class c__n_webservice : PBNonVisualObject
{
	[PBFunctionAttribute("selectshopping", new string[]{"string","string","string"}, PBModifier.Public, PBFunctionType.PBFunction_Event)]
	public virtual PBString selectshopping(PBString d, PBString comp, PBString u)
	{
		PBString ls_ret = PBString.DefaultValue;
		PBString data = PBString.DefaultValue;
		PBString error = PBString.DefaultValue;
		PBString sql = PBString.DefaultValue;
		PBLong rows = PBLong.DefaultValue;
		PBDataStore dw = null;
		dw = (PBDataStore)base.CreateInstance(typeof(PBDataStore));
		ls_ret = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// Escaping comp and u keeps any quote inside the literal. At most 200 grouped rows come
		// back, and amt is Qty*Price summed per group.
		sql = new PBString(" SELECT TOP (200) ProductID, ProductCode, PName, PDesc, Qty, Price, art, SUM(Qty * Price) AS amt ") + new PBString(" FROM tmpShopping WITH (nolock) ") + new PBString(" WHERE (comp_code = '") + EscapeSql(comp) + new PBString("') and createuser='") + EscapeSql(u) + new PBString("' ") + new PBString(" GROUP BY ProductID, ProductCode, PName, PDesc, Qty, Price, cus_code,art ") + new PBString(" ORDER BY ProductID, ProductCode, PName, PDesc, Qty, cus_code,art ");
		if (ls_ret == new PBString("1"))
		{
			// SyntaxFromSQL derives the DataStore's column layout from the SQL text itself, so the
			// result columns follow the SELECT list.
			dw.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref error));
			dw.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rows = dw.Retrieve();
			// Retrieve returns -1 on failure, and like 0 that is not above 0, so both end in the
			// no-row error.
			if (rows > new PBInt(0))
			{
				// Describe with datawindow.data.XML yields the retrieved rows as one XML string
				// for wf_data.
				data = dw.Describe(new PBString("datawindow.data.XML"));
				ls_ret = this.wf_data(data, new PBInt(5));
			}
			else
			{
				ls_ret = new PBString("error: no row return");
			}
		}
		else
		{
			ls_ret = new PBString("error: ") + ls_ret;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(dw);
		return ls_ret;
	}

	[PBFunctionAttribute("tmsorderlist", new string[]{"string","string","string","string","string"}, PBModifier.Public, PBFunctionType.PBFunction_Event)]
	public virtual PBString tmsorderlist(PBString d, PBString comp, PBString code, PBString page, PBString pagesize)
	{
		PBString ls_ret = PBString.DefaultValue;
		PBString data = PBString.DefaultValue;
		PBString error = PBString.DefaultValue;
		PBString sql = PBString.DefaultValue;
		PBString table = PBString.DefaultValue;
		PBString fields = PBString.DefaultValue;
		PBString where_clause = PBString.DefaultValue;
		PBString group_by = PBString.DefaultValue;
		PBString order_by = PBString.DefaultValue;
		PBLong rows = PBLong.DefaultValue;
		PBDataStore dw = null;
		PBString quote_str = PBString.DefaultValue;
		PBString escape_quote_str = PBString.DefaultValue;
		dw = (PBDataStore)base.CreateInstance(typeof(PBDataStore));
		if (PBSystemFunctions.IsNull(ls_ret))
		{
			ls_ret = new PBString("");
		}
		ls_ret = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		table = new PBString(" dbo.Pagination ");
		fields = new PBString(" Order_No,OrderDate,Cus_NameE,Consignee,ConsigneePhone,Delivery_Info,OrdStatus,DriverName ");
		order_by = new PBString(" OrderDate desc ");
		// The caller's code value is replaced here, so the procedure always receives TMSOrder.
		code = new PBString("TMSOrder");
		// comp is escaped twice because this clause is itself placed inside an outer quoted
		// literal. For example, O'K becomes O''''K, and after the outer literal is parsed the text
		// reads comp_code= 'O''K' and OrdStatus=0.
		where_clause = new PBString(" comp_code=") + new PBString(" ''") + EscapeSql(EscapeSql(comp)) + new PBString("'' ") + new PBString(" and OrdStatus=0  ");
		escape_quote_str = new PBString("10000");
		quote_str = new PBString("10000");
		group_by = new PBString("");
		// page and pagesize are escaped once. fields, order_by and where_clause go in as they are,
		// since they already carry their own quoting.
		sql = new PBString("execute  ") + table + new PBString(" '") + EscapeSql(page) + new PBString("','") + EscapeSql(pagesize) + new PBString("','") + code + new PBString("','") + fields + new PBString("','") + order_by + new PBString("','") + where_clause + new PBString("','") + escape_quote_str + new PBString("','") + quote_str + new PBString("','") + group_by + new PBString("' ");
		if (ls_ret == new PBString("1"))
		{
			// AutoCommit is set false on the shared application transaction and is still false
			// after this call returns.
			c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			dw.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sql, new PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref error));
			c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			dw.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			rows = dw.Retrieve();
			// RowCount replaces Retrieve's return value, so a failed retrieve counts as 0 rows.
			rows = dw.RowCount();
			if (rows > new PBInt(0))
			{
				data = dw.Describe(new PBString("datawindow.data.XML"));
				ls_ret = this.wf_data(data, new PBInt(8));
			}
			else
			{
				ls_ret = new PBString("error: no row return");
			}
		}
		else
		{
			ls_ret = new PBString("error: ") + ls_ret;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(dw);
		return ls_ret;
	}

	/// <summary>
	/// Doubles each single quote so the value can sit inside a T-SQL string literal, e.g. O'K
	/// becomes O''K. A null value is returned unchanged.
	/// </summary>
	private static PBString EscapeSql(PBString value)
	{
		if (PBSystemFunctions.IsNull(value))
		{
			return value;
		}
		return new PBString(value.ToString().Replace("'", "''"));
	}
}
