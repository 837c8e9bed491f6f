/*
 * Wraps an OLE custom control, named by a fixed class ID, as a PowerBuilder web control whose
 * default size, font and text colour come from the field-info attribute. Its events are empty
 * virtual hooks for subclasses. create and destroy do nothing, and the constructor event returns
 * 0.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

[PBGroup("u_winsock", PBGroupType.WebControl, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
[PBFieldInfoCollection(new object[] { "Width", 128, typeof(PBInt), "Height", 112, typeof(PBInt), "FocusRectangle", false, typeof(PBBoolean), "BinaryKey", "u_winsock.udo", typeof(PBString), "TextSize", -12, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Arial", typeof(PBString), "TextColor", 33554432, typeof(PBLong) })]
public class c__u_winsock : PBOleCustomControl {
  // Each event marked PBNoImplement has an empty body, so nothing runs for it unless a subclass
  // overrides it.
  [PBEvent("ocx_error"), PBNoImplement]
  public virtual void ocx_error(PBInt number, PBString description, PBLong scode, PBString source, PBString helpfile, PBLong helpcontext, PBBoolean canceldisplay) {}
  [PBEvent("dataarrival"), PBNoImplement]
  public virtual void dataarrival(PBLong bytestotal) {}
  [PBEvent("ocx_connect"), PBNoImplement]
  public virtual void ocx_connect() {}
  [PBEvent("connectionrequest"), PBNoImplement]
  public virtual void connectionrequest(PBLong requestid) {}
  [PBEvent("ocx_close"), PBNoImplement]
  public virtual void ocx_close() {}
  [PBEvent("sendprogress"), PBNoImplement]
  public virtual void sendprogress(PBLong bytessent, PBLong bytesremaining) {}
  [PBEvent("sendcomplete"), PBNoImplement]
  public virtual void sendcomplete() {}
  [PBEvent("create")]
  public override void create() {}
  [PBEvent("destroy")]
  public override void destroy() {}
  [PBEvent("constructor")]
  [PBEventToken(PBEventTokens.pbm_constructor)]
  public override PBLong constructor() {
    PBLong _rtn = PBLong.DefaultValue;
    // Replaces the default value set just above, so the event always returns 0.
    _rtn = new PBLong(0);
    return _rtn;
  }
  public c__u_winsock () {
    // The class ID is assigned before _init() runs in this constructor.
    _clsid = "{248DD896-BB45-11CF-9ABC-0080C7E7B78D}";
    _init();
  }
}
