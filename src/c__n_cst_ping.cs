using Sybase.PowerBuilder;

/// <summary>
/// Binds this class to the n_cst_ping non-visual object in the webservice library.
/// </summary>
[PBGroup("n_cst_ping", PBGroupType.NonVisualObject, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public class c__n_cst_ping : PBNonVisualObject
{
	public c__n_cst_ping()
	{
		this._init();
	}
}
