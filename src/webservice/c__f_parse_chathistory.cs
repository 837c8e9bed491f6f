/*
 * Returns the ai_index-th piece, counting from 1, of as_text split on as_parse by f_parse, or an
 * empty string when the index exceeds the number of pieces.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

namespace webservice
{
    [PBGroupAttribute("f_parse_chathistory", PBGroupType.Function, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
    public class c__f_parse_chathistory : PBFunction_Object 
    {
        [PBFunctionAttribute("f_parse_chathistory", new string[]{"string","string","integer"}, PBModifier.Public, PBFunctionType.Function)]
        public static PBString f_parse_chathistory(PBString as_text, PBString as_parse, PBInt ai_index)
        {
            PBString ls_ret = PBString.DefaultValue;
            PBArray ls_list = new PBUnboundedStringArray();

            // ls_list is filled by reference; the returned count is not kept because UpperBound
            // gives the same number.
            c__f_parse.f_parse(as_text, as_parse, ref ls_list);

            // For "x|y" split on "|", index 2 gives "y" and index 3 gives "".
            if ((bool)((PBLong)ai_index <= PBSystemFunctions.UpperBound((PBAny)ls_list)))
            {
                ls_ret = (PBString)(object)ls_list[(PBLong)ai_index];
            }
            else
            {
                ls_ret = new PBString("");
            }

            return ls_ret;
        }

        public c__f_parse_chathistory()
        {
        }
    }
}
