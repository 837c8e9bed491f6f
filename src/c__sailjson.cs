using Sybase.PowerBuilder;

[PBGroup("sailjson", PBGroupType.NonVisualObject, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public class c__sailjson : PBNonVisualObject
{
	public c__sailjson()
	{
		this._init();
	}
}
