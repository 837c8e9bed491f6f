/*
 * Each test calls a method of one n_webservice instance with plain strings and checks the string,
 * boolean or bytes it gives back. xUnit builds a new JobTests for every test, so no state carries
 * between tests through the field. Tests that need a database check only the refusal text or false
 * result. The upload test touches files in the working directory and deletes them before and
 * after.
 */
using System;
using PBWebApp;
using webservice;
using Xunit;

// One short test a job, each through the start's web service class, as a caller of n_webservice.asmx
// reaches it. Every job that connects ends on the expiry refusal: the date check is in force.
public class JobTests
{
    readonly n_webservice ws = new n_webservice();

    [Fact]
    public void Date_gettoday_gives_todays_date()
    {
        // The service is expected to format today's date as year-month-day with dashes.
        Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), ws.gettoday());
    }

    [Fact]
    public void Messages_sendemail_is_refused_by_the_expiry_date()
    {
        Assert.False(ws.sendemail("someone@example.com", "subject", "body"));
    }

    [Fact]
    public void Helpers_replace_every_match_and_read_datastore_xml()
    {
        Assert.Equal("aYYbYYc", ws.wf_replace_str("aXbXc", "X", "YY"));
        // The replacement contains the searched text, so this passes only if matching resumes
        // after each inserted replacement rather than rescanning it.
        Assert.Equal("xaaxaa", ws.wf_replace_str("xaxa", "a", "aa"));
        // With a column count of 2, each data_row's values come out as string elements in row
        // order, then column order.
        Assert.Equal("<string>1</string><string>two</string><string>3</string><string>four</string>",
            ws.wf_data("<?xml version=\"1.0\"?><data><data_row><a>1</a><b>two</b></data_row><data_row><a>3</a><b>four</b></data_row></data>", 2));
    }

    [Fact]
    public void Helpers_base64_functions_give_the_text_back_and_agree()
    {
        // 72 characters of UTF-16 are 144 bytes, which give 192 base64 characters: three full
        // lines of 64.
        var text = "Hello \u4e16\u754c, a line long enough to need more than one line of base64 output";
        var utf16 = System.Text.Encoding.Unicode.GetBytes(text);
        var encoded = ws.wf_encode_base64(text);
        var b64 = Convert.ToBase64String(utf16);
        // wf_encode_base64 breaks the base64 of the UTF-16 bytes into 64-character lines joined by
        // CRLF, with no break after the last line.
        Assert.Equal(b64.Substring(0, 64) + "\r\n" + b64.Substring(64, 64) + "\r\n" + b64.Substring(128), encoded);
        Assert.Equal(utf16, ws.wf_decode_base64(encoded));
        // wf_base64_encode and wf_base64_decode work on unbroken base64, as bytes out and string
        // in.
        Assert.Equal(b64, System.Text.Encoding.ASCII.GetString(ws.wf_base64_encode(text)));
        Assert.Equal(utf16, ws.wf_base64_decode(b64));
        string crypt = new string(' ', 300); uint length = 300;
        // Flag 1 with a 300-character buffer, enough for 192 characters plus line breaks; the call
        // must report success.
        Assert.True(ws.cryptbinarytostring(utf16, (uint)utf16.Length, 1, ref crypt, ref length));
        // Unlike wf_encode_base64, this result ends with a CRLF after the last line.
        Assert.Equal(encoded + "\r\n", crypt);
        // Malformed input raises a PBRuntimeError instead of giving back empty bytes.
        Assert.Throws<Sybase.PowerBuilder.PBRuntimeError>(() => ws.wf_base64_decode("not base64!"));
    }

    [Fact]
    public void Helpers_encryption_gives_the_text_back()
    {
        var text = "Tea for two, \u00e0 la carte: \u7da0\u8336 \u0e0a\u0e32";
        // Run executes the lambda in the service's context; the text mixes accented Latin, CJK and
        // Thai so non-ASCII characters must survive the of_set and of_decrypt round trip with the
        // same key.
        Assert.Equal(text, n_webservice.Run(nvo => { var crypt = new c__nvo_encrypt(); return crypt.of_decrypt(crypt.of_set(text, "Key~"), "Key~"); }).Value);
    }

    [Fact]
    public void Cargo_checks_its_input_then_is_refused()
    {
        // An empty name fails the input check before any connection is tried.
        Assert.False(ws.insertCargoInfo("", "1"));
        Assert.False(ws.insertCargoInfo("name", "1"));
        // The connect failure alone gives one "error: " prefix, as the test below shows; this
        // result carries it twice.
        Assert.Equal("error: error: ", ws.selectallcargoinfor());
    }

    [Fact]
    public void Vansales_job_step_needs_a_worker_and_a_version_check_needs_the_database()
    {
        // An empty worker fails before the version check is reached.
        Assert.False(ws.inserttxjobworkstep("", "C", "u", "s", "o", "1", ""));
        Assert.False(ws.zenvedorcheckmodifyversion("JALVEVAN", "C", "u", "SO1", "1"));
    }

    [Fact]
    public void Transport_order_detail_is_refused_by_the_expiry_date()
    {
        Assert.Equal("error: error: ", ws.loadtmsorderdetail("", "C", "1", "1", "1"));
    }

    [Fact]
    public void Orders_garment_events_are_refused_by_the_expiry_date()
    {
        Assert.Equal("error: error: ", ws.selectgarmenteventbyorderno("", "C", "c", "s", "o", "1", "10"));
    }

    [Fact]
    public void Connect_is_refused_after_the_expiry_date()
    {
        Assert.Equal("error: ", n_webservice.Run(nvo => nvo.newconnectdb(ref c__webservice.GetCurrentApplication().sqlca, "JALVEVAN")).Value);
    }

    [Fact]
    public void Customers_search_is_refused_by_the_expiry_date()
    {
        Assert.Equal("error: error: ", ws.searchcustomer("JALVEVAN", "C", "u", "name"));
    }

    [Fact]
    public void Licence_checks_refuse()
    {
        Assert.False(ws.of_checkreg());
        Assert.Equal("A", ws.of_checklicensekey());
        Assert.False(ws.of_checkregserver());
    }

    [Fact]
    public void Products_search_is_refused_by_the_expiry_date()
    {
        Assert.Equal("error: error: ", ws.searchproduct("JALVEVAN", "C", "P1"));
    }

    [Fact]
    public void Settings_company_is_refused_by_the_expiry_date()
    {
        Assert.Equal("error: error: ", ws.selectcompany("JALVEVAN", "C"));
    }

    [Fact]
    public void Users_login_and_registration_are_refused()
    {
        Assert.False(ws.validate("JALVEVAN", "C", "u", "p"));
        Assert.False(ws.insertregister("JALVEVAN", "C", "u", "newuser", "pw", "Full Name", "123", "a@b.c"));
    }

    [Fact]
    public void Warehouse_capture_checks_company_login_and_barcode()
    {
        // The checks run in order: company, then login, then bin and barcode, then the barcode
        // lookup; an empty or null company stops at the first.
        Assert.Equal("please select company first", ws.wmscpature2("JALVEVAN", "", "u", "b", "g"));
        Assert.Equal("please select company first", ws.wmscpature2("JALVEVAN", null, "u", "b", "g"));
        // A login of a single space counts as missing.
        Assert.Equal("please login first", ws.wmscpature2("JALVEVAN", "C", " ", "b", "g"));
        Assert.Equal("please capture bin and barcode", ws.wmscpature2("JALVEVAN", "C", "u", "", "g"));
        Assert.Equal("ERROR --- Can not found this barcode", ws.wmscpature2("JALVEVAN", "C", "u", "b", "g"));
    }

    [Fact]
    public void Ems_capture_checks_company_login_and_barcode_and_reports_a_failed_write()
    {
        Assert.Equal("please select company first", ws.emscapturecollect("JALVEVAN", "", "u", "b", "r", "n"));
        Assert.Equal("please login first", ws.emscapturecollect("JALVEVAN", "C", "", "b", "r", "n"));
        Assert.Equal("please capture barcode", ws.emscapturecollect("JALVEVAN", "C", "u", "", "r", "n"));
        // The last argument picks the failure: "Y" reports the capture with the barcode as order
        // number, "N" reports the unlock.
        Assert.Equal("ERROR --- Collect Capture fail, order no: B1", ws.emscapturecollect("JALVEVAN", "C", "u", "B1", "", "Y"));
        Assert.Equal("ERROR --- Collect Capture Unlock fail", ws.emscapturecollect("JALVEVAN", "C", "u", "B1", "", "N"));
    }

    [Fact]
    public void Logistics_order_is_refused_by_the_expiry_date()
    {
        Assert.Equal("error: error: ", ws.logisticorder("JALVEVAN", "C", "u", "10", "1", "10", "S", ""));
        Assert.False(ws.insertlogistic("JALVEVAN", "C", "u", "driver", "O1", "r"));
    }

    [Fact]
    public void Packing_order_status_is_refused_by_the_expiry_date()
    {
        // This method uses its own "db connect error: " prefix in front of the connect error.
        Assert.Equal("db connect error: error: ", ws.json_getorderinfo("JALVEVAN", "C", "u", "o"));
    }

    [Fact]
    public void Upload_turns_datastore_rows_into_json_and_writes_a_file_whole()
    {
        var xml = "<?xml version=\"1.0\"?><data><data_row><code>A1</code><name>Tea \"green\"</name></data_row><data_row><code>B2</code><name>Ice</name></data_row></data>";
        // Rows become tab-indented objects in a "data" array, with CRLF line ends, fields in
        // element order and quotes inside values escaped.
        Assert.Equal("{\r\n\t\"data\": [\r\n\t\t{\r\n\t\t\t\"code\": \"A1\",\r\n\t\t\t\"name\": \"Tea \\\"green\\\"\"\r\n\t\t},\r\n\t\t{\r\n\t\t\t\"code\": \"B2\",\r\n\t\t\t\"name\": \"Ice\"\r\n\t\t}\r\n\t]\r\n}",
            ws.add_jsondata(xml));
        var bigdata = "{\"data\": [{\"code\": \"A1\",\"name\": \"Tea \\\"green\\\"\"},{\"code\": \"B2\",\"name\": \"Ice\"}]}";
        // Both big-data variants give the same compact form, with no line breaks or indentation.
        Assert.Equal(bigdata, ws.add_jsonbigdata(xml));
        Assert.Equal(bigdata, ws.add_jsonbigdata_old(xml));
        Assert.False(ws.json_webexceljson("JALVEVAN", "C", "u", ""));
        // Base64 without a data-URL prefix is written whole; the record of it is refused with the connect.
        foreach (var f in System.IO.Directory.GetFiles(".", "*_upload.txt.txt")) System.IO.File.Delete(f);
        // Leftover files were deleted first, so exactly one match is expected; the method reports
        // FAIL even though the file itself is written.
        Assert.Equal("FAIL", ws.json_upload2("upload.txt", "12", "text/plain", "aGVsbG8gd29ybGQh"));
        var written = System.IO.Directory.GetFiles(".", "*_upload.txt.txt");
        Assert.Equal("hello world!", System.IO.File.ReadAllText(Assert.Single(written)));
        System.IO.File.Delete(written[0]);
    }
}
