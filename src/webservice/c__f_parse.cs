/*
 * Splits as_text on every occurrence of as_sep into as_list and returns the number of pieces.
 * Matching ignores case because both strings are lowered for Pos, while the stored pieces keep
 * their original case.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

namespace webservice
{
    [PBGroupAttribute("f_parse", PBGroupType.Function, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
    public class c__f_parse : PBFunction_Object 
    {
        [PBFunctionAttribute("f_parse", new string[]{"string","string","ref string"}, PBModifier.Public, PBFunctionType.Function)]
        public static PBLong f_parse([PBReadOnlyAttribute] PBString as_text, [PBReadOnlyAttribute] PBString as_sep, [PBArrayAttribute(typeof(PBString))] ref PBArray as_list)
        {
            PBLong ll_start = PBLong.DefaultValue;
            PBLong ll_end = PBLong.DefaultValue;
            PBArray lc_new = new PBUnboundedStringArray();
            PBString ls_text = PBString.DefaultValue;

            ls_text = as_text;
            // as_list is emptied first so no earlier contents survive the call.
            as_list.AssignFrom(lc_new);
            ll_start = (PBLong)new PBInt(0);
            ll_end = PBSystemFunctions.Pos(PBSystemFunctions.Lower(ls_text), PBSystemFunctions.Lower(as_sep));

            // Each pass stores the text before the separator, then drops it together with the
            // separator. For "a,b,c" and ",", this stores "a", then "b"; the final "c" is stored
            // after the loop, and the function returns 3.
            while ((bool)(ll_end > (PBLong)new PBInt(0)))
            {
                ll_start++;
                as_list[as_list.Extend((int)ll_start)] = PBSystemFunctions.Left(ls_text, ll_end - (PBLong)new PBInt(1));
                ls_text = PBSystemFunctions.Mid(ls_text, ll_end + PBSystemFunctions.Len(as_sep), PBSystemFunctions.Len(ls_text));
                ll_end = PBSystemFunctions.Pos(PBSystemFunctions.Lower(ls_text), PBSystemFunctions.Lower(as_sep));
            }

            // The remainder is always stored, so text without the separator, or empty text, yields
            // one piece, and a trailing separator yields an empty last piece.
            as_list[as_list.Extend((int)(ll_start + (PBLong)new PBInt(1)))] = ls_text;
            return PBSystemFunctions.UpperBound((PBAny)as_list);
        }

        public c__f_parse()
        {
        }
    }
}
