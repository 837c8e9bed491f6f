using System;
using Sybase.PowerBuilder;

// The Dalrivel courier interface that json_setorderstatus and json_setbatchorderstatus
// call after a pickup or a delivery has been written. Each call posts the event as JSON to the address in the
// setting DALRIVEL_API (web.config); without that setting no call is made. The answer is the courier's reply,
// or "" when nothing was sent; the callers go on whatever it is.
public partial class c__n_webservice : PBNonVisualObject
{
	[PBFunctionAttribute("json_dalrivel_pickup_api", new string[] { "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString json_dalrivel_pickup_api(PBString d, PBString comp, PBString cuscode, PBString orderno, PBString ampm, PBString u)
	{
		c__sailjson ljson = (c__sailjson)CreateInstance(typeof(c__sailjson));
		ljson.setattribute(new PBString("event"), new PBString("pickup"));
		ljson.setattribute(new PBString("ampm"), ampm);
		return wf_dalrivel_post(comp, cuscode, orderno, u, ljson);
	}

	[PBFunctionAttribute("json_dalrivel_delivery_api", new string[] { "string", "string", "string", "string", "string", "string", "string" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString json_dalrivel_delivery_api(PBString d, PBString comp, PBString cuscode, PBString orderno, PBString deliverytime, PBString status, PBString u)
	{
		c__sailjson ljson = (c__sailjson)CreateInstance(typeof(c__sailjson));
		ljson.setattribute(new PBString("event"), new PBString("delivery"));
		ljson.setattribute(new PBString("deliverytime"), deliverytime);
		ljson.setattribute(new PBString("status"), status);
		return wf_dalrivel_post(comp, cuscode, orderno, u, ljson);
	}

	private PBString wf_dalrivel_post(PBString comp, PBString cuscode, PBString orderno, PBString u, c__sailjson ljson)
	{
		PBString ls_link = PBSystemFunctions.GetConfigSetting(new PBString("DALRIVEL_API"));
		ljson.setattribute(new PBString("comp_code"), comp);
		ljson.setattribute(new PBString("cus_code"), cuscode);
		ljson.setattribute(new PBString("order_no"), orderno);
		ljson.setattribute(new PBString("user"), u);
		PBString ls_json = ljson.getformatjson(new PBString(""));
		((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(ljson);
		if ((bool)(PBSystemFunctions.Trim(ls_link) == new PBString("")))
		{
			return new PBString("");
		}
		try
		{
			using (var client = new System.Net.WebClient())
			{
				client.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
				client.Encoding = System.Text.Encoding.UTF8;
				return new PBString(client.UploadString((string)ls_link, (string)ls_json));
			}
		}
		catch (System.Net.WebException e)
		{
			return new PBString("error: " + e.Message);
		}
	}
}
