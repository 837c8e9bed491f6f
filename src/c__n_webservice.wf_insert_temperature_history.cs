/*
 * Reads a device message held in msg and turns its readings into rows of
 * SyTemperatureControlHistory in the database named by db. The message is cut apart with f_parse
 * on "[" and "]", then on commas and "},{". Each field is chosen by its position, not by its key,
 * and only the text after its first colon is kept. Header values from the part before the brackets
 * and summary values from the part after them are shared by every reading. Each reading is looked
 * up by txid and inserted only if no row with that txid exists yet.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__n_webservice : PBNonVisualObject
{
    [PBFunction("wf_insert_temperature_history", new string[] { "string", "string", "string", "string", "string", "string", "string" }, PBModifier.None, (PBFunctionType)4)]
    public virtual void wf_insert_temperature_history(PBString db, PBString comp, PBString apilink, PBString apilogin, PBString verifycode, PBString apikey, PBString msg)
    {
        PBArray arr_parse1 = new PBUnboundedStringArray();
        PBArray arr_parse2 = new PBUnboundedStringArray();
        PBArray arr_parse3 = new PBUnboundedStringArray();
        PBArray arr_temp = new PBUnboundedStringArray();
        PBArray arr_temp1 = new PBUnboundedStringArray();
        PBArray arr_temp2 = new PBUnboundedStringArray();
        PBArray arr_temp3 = new PBUnboundedStringArray();
        PBArray arr_parsetemp = new PBUnboundedStringArray();
        PBInt i = PBInt.DefaultValue;
        PBInt li_isok = PBInt.DefaultValue;
        PBInt j = PBInt.DefaultValue;
        PBInt li_pos = PBInt.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBString txid = PBString.DefaultValue;
        PBDecimal humidity = new PBDecimal(0m);
        PBDecimal temperature = new PBDecimal(0m);
        PBString jsoncreatetime = PBString.DefaultValue;
        PBString str_temp = PBString.DefaultValue;
        PBLong returncode = PBLong.DefaultValue;
        PBLong power = PBLong.DefaultValue;
        PBLong totalrecord = PBLong.DefaultValue;
        PBString blue2MAC = PBString.DefaultValue;
        PBString ls_apilink = PBString.DefaultValue;
        PBString ls_apikey = PBString.DefaultValue;
        PBString returnmsg = PBString.DefaultValue;
        PBString ls_apilogin = PBString.DefaultValue;
        PBString ls_verifycode = PBString.DefaultValue;
        PBDateTime datetime_temp = PBDateTime.DefaultValue;
        // A null or blank db is replaced by the fixed name below before the connection is made, so
        // a name is always passed.
        if ((PBSystemFunctions.IsNull(db) | (PBSystemFunctions.Trim(db) == new PBString(""))))
        {
            db = new PBString("xxxxxxxxxxxxxxxxxxxxxxx");
        }
        // Connects the application's sqlca to db; every later select and insert in the reading
        // loop runs on that transaction.
        str_temp = c__f_newconnectdb.f_newconnectdb(c__webservice.GetCurrentApplication().sqlca, db);
        // Splits the message on "[" and then, below, each piece on "]". For text shaped like
        // A[B]C, arr_parse3 ends up as A, B, C: the header, the reading list and the summary.
        f_parse(msg, new PBString("["), ref arr_parse1);
        for (i = new PBInt(1); (i <= PBSystemFunctions.UpperBound(arr_parse1)); i += (PBInt)(short)1)
        {
            // arr_temp is never filled, so assigning it clears arr_parse2 and keeps pieces from
            // the previous outer pass out of this one.
            arr_parse2.AssignFrom(arr_temp);
            f_parse((PBString)arr_parse1[(PBLong)i], new PBString("]"), ref arr_parse2);
            for (j = new PBInt(1); (j <= PBSystemFunctions.UpperBound(arr_parse2)); j += (PBInt)(short)1)
            {
                // Extending to one past the current upper bound appends, so arr_parse3 keeps every
                // "]" piece in message order.
                arr_parse3[arr_parse3.Extend((int)(PBSystemFunctions.UpperBound(arr_parse3) + (PBLong)new PBInt(1)))] = arr_parse2[(PBLong)j];
            }
        }
        // Copies the API settings into locals; these go into every inserted row unchanged.
        ls_apilink = apilink;
        ls_apilogin = apilogin;
        ls_verifycode = verifycode;
        ls_apikey = apikey;
        li_isok = new PBInt(0);
        // Clears arr_temp1 with the empty arr_temp so that only the header's comma fields are in
        // it.
        arr_temp1.AssignFrom(arr_temp);
        f_parse((PBString)arr_parse3[(PBLong)new PBInt(1)], new PBString(","), ref arr_temp1);
        for (li_isok = new PBInt(1); (li_isok <= PBSystemFunctions.UpperBound(arr_temp1)); li_isok += (PBInt)(short)1)
        {
            // The field's position selects which value it fills.
            PBInt li_choose = li_isok;
            if ((li_choose == new PBInt(1)))
            {
                // The text after the first colon becomes the return code. For "code":200 the
                // length is 10 and the colon is at 7, so the right 3 characters, 200, are
                // converted.
                returncode = PBSystemFunctions.Long(PBSystemFunctions.RightA((PBString)arr_temp1[(PBLong)li_isok], (PBSystemFunctions.LenA((PBString)arr_temp1[(PBLong)li_isok]) - PBSystemFunctions.PosA((PBString)arr_temp1[(PBLong)li_isok], new PBString(":")))));
            }
            else if ((li_choose == new PBInt(2)))
            {
                PBSystemFunctions.Long(PBSystemFunctions.RightA((PBString)arr_temp1[(PBLong)li_isok], (PBSystemFunctions.LenA((PBString)arr_temp1[(PBLong)li_isok]) - PBSystemFunctions.PosA((PBString)arr_temp1[(PBLong)li_isok], new PBString(":")))));
            }
        }
        li_isok = new PBInt(0);
        arr_parsetemp.AssignFrom(arr_temp);
        // The third bracket piece is the summary that follows the reading list. Its first field is
        // passed over.
        f_parse((PBString)arr_parse3[(PBLong)new PBInt(3)], new PBString(","), ref arr_parsetemp);
        for (li_isok = new PBInt(1); (li_isok <= PBSystemFunctions.UpperBound(arr_parsetemp)); li_isok += (PBInt)(short)1)
        {
            PBInt li_choose = li_isok;
            if ((li_choose != new PBInt(1)))
            {
                if ((li_choose == new PBInt(2)))
                {
                    // Takes the text after the colon, then drops its first and last characters,
                    // which strips the quotes. For "mac":"AB12" the text after the colon is "AB12"
                    // with its quotes, 6 characters long, and MidA from 2 for 4 gives AB12.
                    blue2MAC = PBSystemFunctions.MidA(PBSystemFunctions.RightA((PBString)arr_parsetemp[(PBLong)li_isok], (PBSystemFunctions.LenA((PBString)arr_parsetemp[(PBLong)li_isok]) - PBSystemFunctions.PosA((PBString)arr_parsetemp[(PBLong)li_isok], new PBString(":")))), (PBLong)new PBInt(2), (PBSystemFunctions.Len(PBSystemFunctions.RightA((PBString)arr_parsetemp[(PBLong)li_isok], (PBSystemFunctions.LenA((PBString)arr_parsetemp[(PBLong)li_isok]) - PBSystemFunctions.PosA((PBString)arr_parsetemp[(PBLong)li_isok], new PBString(":"))))) - (PBLong)new PBInt(2)));
                }
                else
                {
                    if ((li_choose == new PBInt(3)))
                    {
                        // Power is the number after the colon in the third summary field.
                        power = PBSystemFunctions.Long(PBSystemFunctions.RightA((PBString)arr_parsetemp[(PBLong)li_isok], (PBSystemFunctions.LenA((PBString)arr_parsetemp[(PBLong)li_isok]) - PBSystemFunctions.PosA((PBString)arr_parsetemp[(PBLong)li_isok], new PBString(":")))));
                    }
                    else
                    {
                        if ((li_choose == new PBInt(4)))
                        {
                            // Field 4 is read like field 3; field 5 ends the object, so its last
                            // character is dropped before the value after the colon is taken.
                            totalrecord = PBSystemFunctions.Long(PBSystemFunctions.RightA((PBString)arr_parsetemp[(PBLong)li_isok], (PBSystemFunctions.LenA((PBString)arr_parsetemp[(PBLong)li_isok]) - PBSystemFunctions.PosA((PBString)arr_parsetemp[(PBLong)li_isok], new PBString(":")))));
                        }
                        else
                        {
                            if ((li_choose == new PBInt(5)))
                            {
                                // Drops the final character, then keeps the text after the colon
                                // as the return message.
                                returnmsg = PBSystemFunctions.String(PBSystemFunctions.RightA(PBSystemFunctions.LeftA((PBString)arr_parsetemp[(PBLong)li_isok], (PBSystemFunctions.LenA((PBString)arr_parsetemp[(PBLong)li_isok]) - (PBLong)new PBInt(1))), (PBSystemFunctions.LenA(PBSystemFunctions.LeftA((PBString)arr_parsetemp[(PBLong)li_isok], (PBSystemFunctions.LenA((PBString)arr_parsetemp[(PBLong)li_isok]) - (PBLong)new PBInt(1)))) - PBSystemFunctions.PosA(PBSystemFunctions.LeftA((PBString)arr_parsetemp[(PBLong)li_isok], (PBSystemFunctions.LenA((PBString)arr_parsetemp[(PBLong)li_isok]) - (PBLong)new PBInt(1))), new PBString(":")))));
                            }
                        }
                    }
                }
            }
        }
        li_isok = new PBInt(0);
        // Cuts the reading list into one piece per object. The first piece keeps a leading "{" and
        // the last a trailing "}". A leading brace in the first field does no harm, because only
        // the text after the colon is used.
        f_parse((PBString)arr_parse3[(PBLong)new PBInt(2)], new PBString("},{"), ref arr_temp3);
        for (li_pos = new PBInt(1); (li_pos <= PBSystemFunctions.UpperBound(arr_temp3)); li_pos += (PBInt)(short)1)
        {
            // Clears arr_temp2 so that one reading's fields don't mix with the last one's. txid,
            // humidity, temperature and the times are not reset, so a reading missing a field
            // keeps the prior reading's value.
            arr_temp2.AssignFrom(arr_temp);
            f_parse((PBString)arr_temp3[(PBLong)li_pos], new PBString(","), ref arr_temp2);
            for (li_isok = new PBInt(1); (li_isok <= PBSystemFunctions.UpperBound(arr_temp2)); li_isok += (PBInt)(short)1)
            {
                PBInt li_choose = li_isok;
                if ((li_choose == new PBInt(1)))
                {
                    jsoncreatetime = PBSystemFunctions.String(PBSystemFunctions.RightA((PBString)arr_temp2[(PBLong)li_isok], (PBSystemFunctions.LenA((PBString)arr_temp2[(PBLong)li_isok]) - PBSystemFunctions.PosA((PBString)arr_temp2[(PBLong)li_isok], new PBString(":")))));
                    // The raw time text after the colon is kept as jsoncreatetime.
                    // wf_jsondate2date turns it into the createtime value.
                    datetime_temp = PBSystemFunctions.DateTime(wf_jsondate2date(db, jsoncreatetime, new PBString("")));
                }
                else if ((li_choose == new PBInt(2)))
                {
                    // The second field of a reading is humidity, converted with Dec.
                    humidity.AssignFrom(PBSystemFunctions.Dec(PBSystemFunctions.RightA((PBString)arr_temp2[(PBLong)li_isok], (PBSystemFunctions.LenA((PBString)arr_temp2[(PBLong)li_isok]) - PBSystemFunctions.PosA((PBString)arr_temp2[(PBLong)li_isok], new PBString(":"))))));
                }
                else if ((li_choose == new PBInt(3)))
                {
                    // The third field is txid, the key that decides below whether the reading is
                    // inserted.
                    txid = PBSystemFunctions.String(PBSystemFunctions.RightA((PBString)arr_temp2[(PBLong)li_isok], (PBSystemFunctions.LenA((PBString)arr_temp2[(PBLong)li_isok]) - PBSystemFunctions.PosA((PBString)arr_temp2[(PBLong)li_isok], new PBString(":")))));
                }
                else if ((li_choose == new PBInt(4)))
                {
                    // Only the last reading's last field still ends with the closing brace, so a
                    // trailing brace is dropped from the text after the colon; for "temp":21.5} the
                    // value read is 21.5.
                    PBString ls_tempval = PBSystemFunctions.RightA((PBString)arr_temp2[(PBLong)li_isok], (PBSystemFunctions.LenA((PBString)arr_temp2[(PBLong)li_isok]) - PBSystemFunctions.PosA((PBString)arr_temp2[(PBLong)li_isok], new PBString(":"))));
                    if ((PBSystemFunctions.RightA(ls_tempval, (PBLong)new PBInt(1)) == new PBString("}")))
                    {
                        ls_tempval = PBSystemFunctions.LeftA(ls_tempval, (PBSystemFunctions.LenA(ls_tempval) - (PBLong)new PBInt(1)));
                    }
                    temperature.AssignFrom(PBSystemFunctions.Dec(ls_tempval));
                }
            }
            // resultArray is the output slot that the count select writes into.
            IPBValue[] resultArray = new IPBValue[1];
            resultArray[0] = ll_count;

            IntPtr rtThis = ((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis;
            IPBValue[] selectValues = new IPBValue[] { txid };
            // The statement text is split around the place where txid is bound as its single input
            // value.
            DBStatement test = new DBStatement(new string[] { "select count (txid) from SyTemperatureControlHistory with (nolock)" + "where txid = ", " " }, selectValues);
            test = new DBStatement(test, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });

            // Runs the count on sqlca. The count comes back through resultArray into ll_count.
            PBSQL.Select(rtThis, test, selectValues, resultArray, new PBDataType[] { (PBDataType)8 }, c__webservice.GetCurrentApplication().sqlca);
            ll_count = (PBLong)resultArray[0];
            // Inserts only when no row already has this txid, or when the count is null. A message
            // sent again therefore adds no duplicate rows.
            if ((PBSystemFunctions.IsNull(ll_count) | (ll_count <= (PBLong)new PBInt(0))))
            {
                // The order of these values must match the gaps in the insert text: pressure,
                // light and uv are written as NULL, and createuser as 'SYSTEM', inside the SQL
                // itself.
                IPBValue[] insertValues = new IPBValue[] { txid, returncode, power, totalrecord, blue2MAC, datetime_temp, jsoncreatetime, temperature, humidity, ls_apilink, ls_apikey, returnmsg, ls_apilogin, ls_verifycode, comp };
                // Adds one row per new reading, with the shared header and summary values and the
                // API settings.
                PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new DBStatement(new string[] { "insert INTO SyTemperatureControlHistory " + "   (txid,returncode,power,totalrecord,blue2mac,createtime,jsoncreatetime,temperature,humidity," +
                "   pressure,light,uv,apilink,apikey,returnmsg,createuser,apilogin,verifycode,comp_code)" +
                "   VALUES (", ",", ",", ",", ",", ",", ",", ",", ",", ",   NULL,NULL,NULL,", ",", ",", ",'SYSTEM',", ",", ",", ")" }, insertValues), insertValues, c__webservice.GetCurrentApplication().sqlca);
            }
        }
    }
}
