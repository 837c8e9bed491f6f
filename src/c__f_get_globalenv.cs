/*
 * Reads one setting from the GlobalEnvir table by its Name, and as_type picks the column: 1 reads
 * TInteger as a long, while 2, 3 and 4 read TVarchar255, TChar1 and Flag as strings. Each branch
 * selects through the application's shared sqlca and then commits. Null or blank results come back
 * as 0 for type 1 and as an empty string otherwise, so callers get different value types in the
 * returned any.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;
using System.ComponentModel;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("f_get_globalenv", PBGroupType.FUNCTION_OBJECT, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public class c__f_get_globalenv : PBFunction_Object
{
  [PBFunction("f_get_globalenv", new string[] { "string", "integer" }, PBModifier.NONE, PBFunctionType.PLAIN)]
  public static PBAny f_get_globalenv(PBString as_name, PBInt as_type)
  {
    PBString ls_var = PBString.DefaultValue;

    PBLong ll_int = PBLong.DefaultValue;
    // A null or whitespace-only name returns an empty string before any database work.
    if (PBSystemFunctions.IsNull((PBAny) (as_name)) || PBSystemFunctions.Trim(as_name) == new PBString(""))
    {
      return ((PBAny) (new PBString("")));
    }
    // A null, zero or negative type falls back to 2, so by default the TVarchar255 column is read.
    if (PBSystemFunctions.IsNull((PBAny) (as_type)) || (PBLong) as_type <= (PBLong) (new PBInt(0)))
    {
      as_type = new PBInt(2);
    }
    if (as_type == new PBInt(1))
    {
      // This one-element array is the output bind list; Select writes the fetched value into slot
      // 0, which is read back after the block.
      IPBValue[] lv_binds = new IPBValue[] { ll_int };
      {
        nint __obj__=(((PBSessionBase) (PBSession.CurrentSession)).RTThis);
        // The name sits between the two statement parts and is passed again in __hostvars__, so it
        // reaches the query as a host value.
        DBStatement __sqlstmt__=new DBStatement(new DBStatement(new string[] {"select TInteger     from GlobalEnvir with (nolock)   WHERE Name = "," "}, new IPBValue[] {as_name}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
        IPBValue[] __hostvars__={as_name};
        IPBValue[] __iobinds__=lv_binds;
        // LONG_TYPE makes the select fetch TInteger as a long.
        PBDataType[] __obtypes__=new PBDataType[] {PBDataType.LONG_TYPE};
        PBSQL.Select(__obj__,__sqlstmt__,__hostvars__,__iobinds__,__obtypes__,c__webservice.GetCurrentApplication().sqlca);
      }
      ll_int = (PBLong) (lv_binds[0]);
      // Each branch commits on the shared sqlca right after its select.
      PBSQL.Commit(((PBSessionBase) (PBSession.CurrentSession)).RTThis, c__webservice.GetCurrentApplication().sqlca);
      // A null long is returned as integer 0, so type 1 callers get a number rather than null.
      if (PBSystemFunctions.IsNull((PBAny) (ll_int)))
      {
        return ((PBAny) (new PBInt(0)));
      }
      else
      {
        return ((PBAny) (ll_int));
      }
    }
    else if (as_type == new PBInt(2))
    {
      IPBValue[] lv_binds = new IPBValue[] { ls_var };
      {
        nint __obj__=(((PBSessionBase) (PBSession.CurrentSession)).RTThis);
        // Types 2, 3 and 4 follow one pattern and differ only in the selected column, each fetched
        // as STRING_TYPE.
        DBStatement __sqlstmt__=new DBStatement(new DBStatement(new string[] {"select TVarchar255     from GlobalEnvir with (nolock)   WHERE Name = "," "}, new IPBValue[] {as_name}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
        IPBValue[] __hostvars__={as_name};
        IPBValue[] __iobinds__=lv_binds;
        PBDataType[] __obtypes__=new PBDataType[] {PBDataType.STRING_TYPE};
        PBSQL.Select(__obj__,__sqlstmt__,__hostvars__,__iobinds__,__obtypes__,c__webservice.GetCurrentApplication().sqlca);
      }
      ls_var = (PBString) (lv_binds[0]);
      PBSQL.Commit(((PBSessionBase) (PBSession.CurrentSession)).RTThis, c__webservice.GetCurrentApplication().sqlca);
      // A null or blank value comes back as "", otherwise the trimmed value, so "  abc " returns
      // "abc".
      if (PBSystemFunctions.IsNull((PBAny) (ls_var)) || PBSystemFunctions.Trim(ls_var) == new PBString(""))
      {
        return ((PBAny) (new PBString("")));
      }
      else
      {
        return ((PBAny) (PBSystemFunctions.Trim(ls_var)));
      }
    }
    else if (as_type == new PBInt(3))
    {
      IPBValue[] lv_binds = new IPBValue[] { ls_var };
      {
        nint __obj__=(((PBSessionBase) (PBSession.CurrentSession)).RTThis);
        // Type 3 reads TChar1 with the same trimming and empty-string handling as type 2.
        DBStatement __sqlstmt__=new DBStatement(new DBStatement(new string[] {"select TChar1     from GlobalEnvir with (nolock)   WHERE Name = "," "}, new IPBValue[] {as_name}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
        IPBValue[] __hostvars__={as_name};
        IPBValue[] __iobinds__=lv_binds;
        PBDataType[] __obtypes__=new PBDataType[] {PBDataType.STRING_TYPE};
        PBSQL.Select(__obj__,__sqlstmt__,__hostvars__,__iobinds__,__obtypes__,c__webservice.GetCurrentApplication().sqlca);
      }
      ls_var = (PBString) (lv_binds[0]);
      PBSQL.Commit(((PBSessionBase) (PBSession.CurrentSession)).RTThis, c__webservice.GetCurrentApplication().sqlca);
      if (PBSystemFunctions.IsNull((PBAny) (ls_var)) || PBSystemFunctions.Trim(ls_var) == new PBString(""))
      {
        return ((PBAny) (new PBString("")));
      }
      else
      {
        return ((PBAny) (PBSystemFunctions.Trim(ls_var)));
      }
    }
    else if (as_type == new PBInt(4))
    {
      IPBValue[] lv_binds = new IPBValue[] { ls_var };
      {
        nint __obj__=(((PBSessionBase) (PBSession.CurrentSession)).RTThis);
        // Type 4 reads the Flag column, again trimmed, with null or blank mapped to an empty
        // string.
        DBStatement __sqlstmt__=new DBStatement(new DBStatement(new string[] {"select Flag     from GlobalEnvir with (nolock)   WHERE Name = "," "}, new IPBValue[] {as_name}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
        IPBValue[] __hostvars__={as_name};
        IPBValue[] __iobinds__=lv_binds;
        PBDataType[] __obtypes__=new PBDataType[] {PBDataType.STRING_TYPE};
        PBSQL.Select(__obj__,__sqlstmt__,__hostvars__,__iobinds__,__obtypes__,c__webservice.GetCurrentApplication().sqlca);
      }
      ls_var = (PBString) (lv_binds[0]);
      PBSQL.Commit(((PBSessionBase) (PBSession.CurrentSession)).RTThis, c__webservice.GetCurrentApplication().sqlca);
      if (PBSystemFunctions.IsNull((PBAny) (ls_var)) || PBSystemFunctions.Trim(ls_var) == new PBString(""))
      {
        return ((PBAny) (new PBString("")));
      }
      else
      {
        return ((PBAny) (PBSystemFunctions.Trim(ls_var)));
      }
    }
    // Only a type above 4 reaches here, since null and values up to 0 were already turned into 2;
    // it returns the default any without querying.
    return(PBAny.DefaultValue);
  }
}
