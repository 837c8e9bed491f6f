/*
 * Records a driver's GPS checkpoint against a sales order and emails a status message about it.
 * The single method checks and defaults its string inputs, connects through newconnectdb using d,
 * and keeps only the first order number from a comma list. It then reads the customer address
 * coordinates to describe how far the reported position is from them. If the connection status is
 * accepted, it reads the order header and customer records to build the receiver text and display
 * name, maps the status code s to a label and message body, inserts one SyCheckPointList row,
 * sends the email and commits. Otherwise it returns false without inserting or committing
 * anything.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

    public partial class c__n_webservice : PBNonVisualObject {
        /// <summary>
        /// The attribute lists eleven string parameters, matching the eleven PBString arguments in
        /// order. The method returns true only on the path that inserts the checkpoint row and
        /// commits.
        /// </summary>
        [PBFunction("logisticmarkgps", new String[] {"string", "string", "string", "string", "string", "string", "string", "string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.Function)]
        public virtual PBBoolean logisticmarkgps(PBString d, PBString comp, PBString u, PBString sono, PBString s, PBString remark, PBString action, PBString lat, PBString lng, PBString addrname, PBString imei) {
            PBString ls_status = PBString.DefaultValue;
            PBDateTime ldt_create_date = PBDateTime.DefaultValue;
            PBString ls_status_lw_chin = PBString.DefaultValue;
            PBLong ll_cnt = PBLong.DefaultValue;
            PBArray lstr_arr_order_list = new PBUnboundedStringArray();
            // These hold the parts of the outgoing email: ls_content is the body, ls_subject the
            // subject line, ls_sender the order's customer code, ls_receiver the customer text
            // added to the recipient, and ls_sendernickname the customer name shown in the
            // message.
            PBString ls_content = PBString.DefaultValue, ls_receiver = PBString.DefaultValue, ls_sender = PBString.DefaultValue, ls_subject = PBString.DefaultValue, ls_sendernickname = PBString.DefaultValue;
            // These hold the customer's stored coordinates and the distance between them and the
            // reported device position.
            PBDouble lds_cus_latitude = PBDouble.DefaultValue, lds_cus_longitude = PBDouble.DefaultValue, lds_distance = PBDouble.DefaultValue;
            PBString ls_diff = PBString.DefaultValue;
            PBString ls_sonos = PBString.DefaultValue, ls_groupcuscode = PBString.DefaultValue, ls_groupcusname = PBString.DefaultValue;
            PBString ls_status_lw = PBString.DefaultValue;

            // Company code and user are required, so a null or blank value returns false before
            // any connection or database work.
            if((bool)(PBSystemFunctions.IsNull(comp) | PBSystemFunctions.Trim(comp) == new PBString(""))) {
                return new PBBoolean(false);
            }

            if((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString(""))) {
                return new PBBoolean(false);
            }

            // The optional inputs below are normalised so that later string concatenations and
            // inserts never receive null.
            if((bool)(PBSystemFunctions.IsNull(imei) | PBSystemFunctions.Trim(imei) == new PBString(""))) {
                imei = new PBString("");
            }

            if((bool)(PBSystemFunctions.IsNull(sono) | PBSystemFunctions.Trim(sono) == new PBString(""))) {
                sono = new PBString("");
            }

            // A missing status becomes "0", which takes the first branch of the status mapping and
            // produces a label but no message body.
            if((bool)(PBSystemFunctions.IsNull(s) | PBSystemFunctions.Trim(s) == new PBString(""))) {
                s = new PBString("0");
            }

            if((bool)(PBSystemFunctions.IsNull(remark) | PBSystemFunctions.Trim(remark) == new PBString(""))) {
                remark = new PBString("");
            }

            // A missing action becomes "ACCEPT", and that value is stored in the Type02 column.
            if((bool)(PBSystemFunctions.IsNull(action) | PBSystemFunctions.Trim(action) == new PBString(""))) {
                action = new PBString("ACCEPT");
            }

            // Missing coordinates become "0" so the Double conversions before the distance call
            // get a numeric string.
            if((bool)(PBSystemFunctions.IsNull(lat) | PBSystemFunctions.Trim(lat) == new PBString(""))) {
                lat = new PBString("0");
            }

            if((bool)(PBSystemFunctions.IsNull(lng) | PBSystemFunctions.Trim(lng) == new PBString(""))) {
                lng = new PBString("0");
            }

            if((bool)(PBSystemFunctions.IsNull(addrname) | PBSystemFunctions.Trim(addrname) == new PBString(""))) {
                addrname = new PBString("NO GPS ADDRESS");
            }

            if((bool)(PBSystemFunctions.IsNull(s) | PBSystemFunctions.Trim(s) == new PBString(""))) {
                s = new PBString("0");
            }

            if((bool)(PBSystemFunctions.IsNull(ls_receiver) | PBSystemFunctions.Trim(ls_receiver) == new PBString(""))) {
                ls_receiver = new PBString("");
            }

            // The date and time are captured once here and reused in every message body and in the
            // CreateDateTime column, so all of them match.
            ldt_create_date = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()), PBSystemFunctions.Time(PBSystemFunctions.Now()));

            // ls_status keeps the connection result and is tested only later, after the coordinate
            // lookup below has already run on the same transaction.
            ls_status = this.newconnectdb<PBTransaction>(ref (c__webservice.GetCurrentApplication()).sqlca, d);
            // The array is set to null before f_parse fills it by reference with the pieces of
            // sono.
            lstr_arr_order_list.SetNull();
            ll_cnt = f_parse(sono, new PBString(","), ref (lstr_arr_order_list));
            // When the parse reports at least one piece, only the first is kept, so "SO1,SO2"
            // becomes "SO1". When it reports none, sono stays as given.
            if((bool)(ll_cnt > new PBLong(0))) {
                sono = (PBString)(object)(lstr_arr_order_list[new PBLong(1)]);
            }

            // These slots receive the two selected columns, and they are copied back into the
            // locals after the select.
            Sybase.PowerBuilder.IPBValue[] lv_coords = new IPBValue[2];
            lv_coords[0] = (IPBValue)(object)(lds_cus_latitude);
            lv_coords[1] = (IPBValue)(object)(lds_cus_longitude);
            // Reads one address row for the order's customer, limited to cus_type 'C', taking
            // col01 and col02 as doubles. No order is specified, so the row is not fixed when
            // several match.
            PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new System.String[]{"select top (1)b.col01,b.col02  from stksalesorderd a with (nolock)left join    mscustmaddr b with (nolock)on a.comp_code = b.comp_code and a.cus_code = b.cust_code    where a.order_no = ", " and b.cus_type ='C' "}, new IPBValue[]{(IPBValue)(sono)}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{(IPBValue)(sono)}, lv_coords, new PBDataType[]{PBDataType.Double, PBDataType.Double}, (c__webservice.GetCurrentApplication()).sqlca);
            lds_cus_latitude = (PBDouble)(object)(lv_coords[0]);
            lds_cus_longitude = (PBDouble)(object)(lv_coords[1]);
            // When no row is found or a column is null, the coordinate becomes 0, so the distance
            // is then measured from 0,0.
            if((bool)(PBSystemFunctions.IsNull(lds_cus_latitude))) {
                lds_cus_latitude = new PBDouble(0);
            }

            if((bool)(PBSystemFunctions.IsNull(lds_cus_longitude))) {
                lds_cus_longitude = new PBDouble(0);
            }

            // The device position arrives as strings and is converted to doubles before being
            // passed with the customer coordinates.
            lds_distance = c__f_latlng_distance.f_latlng_distance(PBSystemFunctions.Double(lat), PBSystemFunctions.Double(lng), lds_cus_latitude, lds_cus_longitude);
            // Values above 1000 are divided by 1000 and shown to one decimal with the larger unit
            // label, so 2345.6 gives "2.3 公里 ". Values of 1000 or less are rounded to whole
            // numbers with the smaller unit label, so 845.3 gives "845 米 ".
            if((bool)(lds_distance > new PBDouble(1000))) {
                ls_diff = PBSystemFunctions.String(PBSystemFunctions.Round((PBDecimal)(lds_distance / new PBDouble(1000)), new PBInt(1))) + (new PBString(" ") + (new PBString("公里") + new PBString(" ")));
            } else {
                ls_diff = PBSystemFunctions.String(PBSystemFunctions.Round((PBDecimal)(lds_distance), new PBInt(0))) + (new PBString(" ") + (new PBString("米") + new PBString(" ")));
            }

            // Both a fresh connection ("1") and an existing one are treated as success. Any other
            // result skips to the final return false.
            if((bool)(ls_status == new PBString("1") | ls_status == new PBString("Transaction already connected"))) {
                Sybase.PowerBuilder.IPBValue[] lv_order = new IPBValue[2];
                lv_order[0] = (IPBValue)(ls_sender);
                lv_order[1] = (IPBValue)(ls_sonos);
                // Reads cus_code into ls_sender and ref_no into ls_sonos from the order header for
                // this company and order.
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new System.String[]{"select top (1)cus_code,ref_no  from StkSalesOrderH with (nolock)where comp_code = ", " and order_no = ", " "}, new IPBValue[]{(IPBValue)(comp), (IPBValue)(sono)}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{(IPBValue)(comp), (IPBValue)(sono)}, lv_order, new PBDataType[]{PBDataType.String, PBDataType.String}, (c__webservice.GetCurrentApplication()).sqlca);
                ls_sender = (PBString)(object)(lv_order[0]);
                ls_sonos = (PBString)(object)(lv_order[1]);

                // With no reference number, the parsed order number is used in the subject and
                // body instead.
                if((bool)(PBSystemFunctions.IsNull(ls_sonos) | PBSystemFunctions.Trim(ls_sonos) == new PBString(""))) {
                    ls_sonos = sono;
                }

                // Without a customer code, the receiver stays empty and the customer lookups are
                // skipped, so ls_sendernickname keeps its initial value.
                if((bool)(PBSystemFunctions.IsNull(ls_sender) | PBSystemFunctions.Trim(ls_sender) == new PBString(""))) {
                    ls_receiver = new PBString("");
                } else {
                    Sybase.PowerBuilder.IPBValue[] lv_cust = new IPBValue[2];
                    lv_cust[0] = (IPBValue)(ls_receiver);
                    lv_cust[1] = (IPBValue)(ls_sendernickname);
                    // Description goes to ls_receiver and cus_namee to ls_sendernickname for the
                    // same company and customer type 'C'.
                    PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new System.String[]{"select top (1)Description,cus_namee  from mscust with (nolock)where comp_code = ", " and cus_type ='C' and cus_code = ", " "}, new IPBValue[]{(IPBValue)(comp), (IPBValue)(ls_sender)}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{(IPBValue)(comp), (IPBValue)(ls_sender)}, lv_cust, new PBDataType[]{PBDataType.String, PBDataType.String}, (c__webservice.GetCurrentApplication()).sqlca);
                    ls_receiver = (PBString)(object)(lv_cust[0]);
                    ls_sendernickname = (PBString)(object)(lv_cust[1]);
                    if((bool)(PBSystemFunctions.IsNull(ls_sendernickname) | PBSystemFunctions.Trim(ls_sendernickname) == new PBString(""))) {
                        ls_sendernickname = new PBString("");
                    }

                    // The group lookup runs only when the customer has a non-blank Description.
                    if((bool)(PBSystemFunctions.IsNull(ls_receiver) | PBSystemFunctions.Trim(ls_receiver) == new PBString(""))) {
                        ls_receiver = new PBString("");
                    } else {
                        Sybase.PowerBuilder.IPBValue[] lv_group = new IPBValue[1];
                        lv_group[0] = (IPBValue)(ls_groupcuscode);
                        // Reads the customer's group code from MsCustSub. A blank or null result
                        // leaves ls_receiver as read.
                        PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new System.String[]{"select top (1)group_cus_code  from MsCustSub with (nolock)where comp_code = ", " and cus_code = ", " "}, new IPBValue[]{(IPBValue)(comp), (IPBValue)(ls_sender)}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{(IPBValue)(comp), (IPBValue)(ls_sender)}, lv_group, new PBDataType[]{PBDataType.String}, (c__webservice.GetCurrentApplication()).sqlca);
                        ls_groupcuscode = (PBString)(object)(lv_group[0]);
                        if((bool)(!(bool)(PBSystemFunctions.IsNull(ls_groupcuscode) | PBSystemFunctions.Trim(ls_groupcuscode) == new PBString("")))) {
                            Sybase.PowerBuilder.IPBValue[] lv_groupname = new IPBValue[1];
                            lv_groupname[0] = (IPBValue)(ls_groupcusname);
                            PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new DBStatement(new System.String[]{"select top (1)Description  from mscust with (nolock)where comp_code = ", " and cus_type ='C' and cus_code = ", " "}, new IPBValue[]{(IPBValue)(comp), (IPBValue)(ls_groupcuscode)}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{(IPBValue)(comp), (IPBValue)(ls_groupcuscode)}, lv_groupname, new PBDataType[]{PBDataType.String}, (c__webservice.GetCurrentApplication()).sqlca);
                            ls_groupcusname = (PBString)(object)(lv_groupname[0]);
                            // A missing group description leaves only the trimmed customer
                            // description. Otherwise the trimmed group description is appended
                            // after a comma, so "A" with group "B" gives "A,B".
                            if((bool)(PBSystemFunctions.IsNull(ls_groupcusname) | PBSystemFunctions.Trim(ls_groupcusname) == new PBString(""))) {
                                ls_receiver = PBSystemFunctions.Trim(ls_receiver);
                            } else {
                                if((bool)(PBSystemFunctions.IsNull(ls_receiver) | PBSystemFunctions.Trim(ls_receiver) == new PBString(""))) {
                                    ls_receiver = ls_groupcusname;
                                } else {
                                    ls_receiver = ls_receiver + new PBString(",") + PBSystemFunctions.Trim(ls_groupcusname);
                                }
                            }
                        }
                    }
                }

                // Codes "0" to "3" set only the status label and leave ls_content at its initial
                // value. Codes "4" to "8" and the fallback also build a body from one template
                // that differs only in its action phrase.
                ls_status_lw = s;
                if((bool)(ls_status_lw == new PBString("0"))) {
                    ls_status_lw_chin = new PBString("未生效");
                } else if((bool)(ls_status_lw == new PBString("1"))) {
                    ls_status_lw_chin = new PBString("訂單確認但未有司機");
                } else if((bool)(ls_status_lw == new PBString("2"))) {
                    ls_status_lw_chin = new PBString("已安排司機");
                } else if((bool)(ls_status_lw == new PBString("3"))) {
                    ls_status_lw_chin = new PBString("司機確定接單");
                } else if((bool)(ls_status_lw == new PBString("4"))) {
                    ls_status_lw_chin = new PBString("提貨中");
                    // The body lists the order reference, timestamp, user, device IMEI, check-in
                    // address, current lat,lng, distance from the customer location and remark,
                    // each on its own line separated by "\n\r".
                    ls_content = new PBString("此ORDER ") + new PBString("[") + ls_sonos + new PBString("]") + new PBString(" 已於 ") + PBSystemFunctions.String(ldt_create_date) + new PBString(" 由 ") + u + new PBString(" 提貨,正準備前往派送,請耐心等待.") + new PBString("\n\r") + new PBString(" 裝置IMEI: ") + imei + new PBString("\n\r") + new PBString(" 打卡地: ") + addrname + new PBString("\n\r") + new PBString(" 現在位置: ") + lat + new PBString(",") + lng + new PBString("\n\r") + new PBString("已離開 ") + ls_sendernickname + new PBString(" ") + ls_diff + new PBString("\n\r") + new PBString(" 備註: ") + remark;
                } else if((bool)(ls_status_lw == new PBString("5"))) {
                    ls_status_lw_chin = new PBString("派送中");
                    ls_content = new PBString("此ORDER ") + new PBString("[") + ls_sonos + new PBString("]") + new PBString(" 已於 ") + PBSystemFunctions.String(ldt_create_date) + new PBString(" 由 ") + u + new PBString(" 派送,正準備前往派送,請耐心等待.") + new PBString("\n\r") + new PBString(" 裝置IMEI: ") + imei + new PBString("\n\r") + new PBString(" 打卡地: ") + addrname + new PBString("\n\r") + new PBString(" 現在位置: ") + lat + new PBString(",") + lng + new PBString("\n\r") + new PBString("已離開 ") + ls_sendernickname + new PBString(" ") + ls_diff + new PBString("\n\r") + new PBString(" 備註: ") + remark;
                } else if((bool)(ls_status_lw == new PBString("6"))) {
                    ls_status_lw_chin = new PBString("已簽收");
                    ls_content = new PBString("此ORDER ") + new PBString("[") + ls_sonos + new PBString("]") + new PBString(" 已於 ") + PBSystemFunctions.String(ldt_create_date) + new PBString(" 由 ") + u + new PBString(" 完成派送及簽收.") + new PBString("\n\r") + new PBString(" 裝置IMEI: ") + imei + new PBString("\n\r") + new PBString(" 打卡地: ") + addrname + new PBString("\n\r") + new PBString(" 現在位置: ") + lat + new PBString(",") + lng + new PBString("\n\r") + new PBString("已離開 ") + ls_sendernickname + new PBString(" ") + ls_diff + new PBString("\n\r") + new PBString(" 備註: ") + remark;
                } else if((bool)(ls_status_lw == new PBString("7"))) {
                    ls_status_lw_chin = new PBString("派送不成功退回中");
                    ls_content = new PBString("此ORDER ") + new PBString("[") + ls_sonos + new PBString("]") + new PBString(" 已於 ") + PBSystemFunctions.String(ldt_create_date) + new PBString(" 由 ") + u + new PBString(" 退回,正準備送回倉庫.") + new PBString("\n\r") + new PBString(" 裝置IMEI: ") + imei + new PBString("\n\r") + new PBString(" 打卡地: ") + addrname + new PBString("\n\r") + new PBString(" 現在位置: ") + lat + new PBString(",") + lng + new PBString("\n\r") + new PBString("已離開 ") + ls_sendernickname + new PBString(" ") + ls_diff + new PBString("\n\r") + new PBString(" 備註: ") + remark;
                } else if((bool)(ls_status_lw == new PBString("8"))) {
                    ls_status_lw_chin = new PBString("退貨已入倉");
                    ls_content = new PBString("此ORDER ") + new PBString("[") + ls_sonos + new PBString("]") + new PBString(" 已於 ") + PBSystemFunctions.String(ldt_create_date) + new PBString(" 由 ") + u + new PBString(" 退回入倉庫.") + new PBString("\n\r") + new PBString(" 裝置IMEI: ") + imei + new PBString("\n\r") + new PBString(" 打卡地: ") + addrname + new PBString("\n\r") + new PBString(" 現在位置: ") + lat + new PBString(",") + lng + new PBString("\n\r") + new PBString("已離開 ") + ls_sendernickname + new PBString(" ") + ls_diff + new PBString("\n\r") + new PBString(" 備註: ") + remark;
                } else {
                    ls_status_lw_chin = new PBString("已完成");
                    ls_content = new PBString("此ORDER ") + new PBString("[") + ls_sonos + new PBString("]") + new PBString(" 已於 ") + PBSystemFunctions.String(ldt_create_date) + new PBString(" 由 ") + u + new PBString(" 完成上數.") + new PBString("\n\r") + new PBString(" 裝置IMEI: ") + imei + new PBString("\n\r") + new PBString(" 打卡地: ") + addrname + new PBString("\n\r") + new PBString(" 現在位置: ") + lat + new PBString(",") + lng + new PBString("\n\r") + new PBString("已離開 ") + ls_sendernickname + new PBString(" ") + ls_diff + new PBString("\n\r") + new PBString(" 備註: ") + remark;
                }

                // Builds the subject, so reference "R1", customer name "ABC" and a label L give
                // "[R1] ABC (L) ".
                ls_subject = new PBString("[") + (ls_sonos + (new PBString("] ") + (ls_sendernickname + (new PBString(" (") + (ls_status_lw_chin + (new PBString(") ")))))));
                // Inserts one checkpoint row. Type01 is the literal 'SO', CheckPointId is the raw
                // code s, CheckPointName is the label, remark holds the built body, u fills both
                // DriverName and CreateUser, and Type03 receives the customer code ls_sender.
                PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, new DBStatement(new System.String[]{"insert INTO SyCheckPointList (Comp_Code,Type01,Order_No,DriverName,CheckPointId,CheckPointName,   remark,Latitude,Longitude,AddressName,CreateUser,CreateDateTime,Type02,Imei,Type03)   VALUES (", ",'SO',", ",", ",", ",", ",   ", ",", ",", ",", ",", ",", ",", ",", ",", ")"}, new IPBValue[]{(IPBValue)(comp), (IPBValue)(sono), (IPBValue)(u), (IPBValue)(s), (IPBValue)(ls_status_lw_chin), (IPBValue)(ls_content), (IPBValue)(lat), (IPBValue)(lng), (IPBValue)(addrname), (IPBValue)(u), (IPBValue)(object)(ldt_create_date), (IPBValue)(action), (IPBValue)(imei), (IPBValue)(ls_sender)}), new IPBValue[]{(IPBValue)(comp), (IPBValue)(sono), (IPBValue)(u), (IPBValue)(s), (IPBValue)(ls_status_lw_chin), (IPBValue)(ls_content), (IPBValue)(lat), (IPBValue)(lng), (IPBValue)(addrname), (IPBValue)(u), (IPBValue)(object)(ldt_create_date), (IPBValue)(action), (IPBValue)(imei), (IPBValue)(ls_sender)}, (c__webservice.GetCurrentApplication()).sqlca);
                // A numeric status of 6 or higher appends ls_receiver to the fixed recipient
                // string. Lower statuses send to the fixed recipient string alone, with the same
                // subject and body.
                if((bool)(PBSystemFunctions.Long(s) >= new PBLong(6))) {
                    c__f_send_email.f_send_email(new PBString("dispatch@mailhost.example") + ls_receiver, ls_subject, ls_content);
                } else {
                    c__f_send_email.f_send_email(new PBString("dispatch@mailhost.example"), ls_subject, ls_content);
                }

                // The commit runs after both the insert and the email call. True is returned
                // whether or not the lookups above found any rows.
                PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, (c__webservice.GetCurrentApplication()).sqlca);
                return new PBBoolean(true);
            }

            // Reached only when the connection status was neither accepted value, with no insert,
            // email or commit.
            return new PBBoolean(false);
        }
    }
