/*
 * Converts degrees to radians: Pi(d) gives π times d, so f_rad(180) returns π and f_rad(90)
 * returns π/2.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

namespace webservice
{
    [PBGroupAttribute("f_rad", PBGroupType.Function, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
    public class c__f_rad : PBFunction_Object 
    {
        [PBFunctionAttribute("f_rad", new string[]{"double"}, PBModifier.Public, PBFunctionType.Function)]
        public static PBDouble f_rad(PBDouble d)
        {
            return PBSystemFunctions.Pi(d) / (PBDouble)new PBInt(180);
        }

        public c__f_rad()
        {
        }
    }
}
