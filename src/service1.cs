/*
 * Reversibly scrambles text with a repeating key: each character code gets the matching key
 * character's code added, and results above 255 wrap down by 255; decoding subtracts and wraps
 * negatives up by 255. The key lives in instance state, so the one-argument of_set and of_decrypt
 * use whatever of_setkey last stored, while the two-argument overloads set the key first and leave
 * it in place. Each direction stores its input and output in is_raw and is_encrypted, which the
 * getters return. c__n_base only wires the create/destroy events and the PBAny conversion.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup("nvo_encrypt", PBGroupType.NonVisualObject, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public partial class c__nvo_encrypt : PBNonVisualObject {

	[PBVariable(VariableTypeKind.Instance, "is_raw", null, "nvo_encrypt", null, null, PBModifier.None, "")]
	public PBString is_raw = PBString.DefaultValue;

	[PBVariable(VariableTypeKind.Instance, "is_encrypted", null, "nvo_encrypt", null, null, PBModifier.None, "")]
	public PBString is_encrypted = PBString.DefaultValue;

	/// <summary>
	/// Shared by both directions; encoding and decoding give back the original text only when run
	/// with the same key.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "is_key", null, "nvo_encrypt", "", typeof(PBString), PBModifier.None, "")]
	public PBString is_key = new PBString(@"");

	[PBFunction("of_set", new string[] {"string"}, PBModifier.None, PBFunctionType.UserFunction)]
	public virtual PBString of_set(PBString thestr) {
		PBString ls_char;
		ls_char = PBString.DefaultValue;
		PBInt i, j, li_char, li_keychar, li_len, li_keylen;
		i = PBInt.DefaultValue;
		j = PBInt.DefaultValue;
		li_char = PBInt.DefaultValue;
		li_keychar = PBInt.DefaultValue;
		li_len = PBInt.DefaultValue;
		li_keylen = PBInt.DefaultValue;
		is_raw = thestr;
		
		j = new PBInt(1);
		li_keylen = (PBInt)PBSystemFunctions.Len(is_key);
		li_len = (PBInt)PBSystemFunctions.Len(is_raw);
		is_encrypted = new PBString(@"");
		
		for (i = new PBInt(1); (bool) (i <= li_len); i = (PBInt)((PBLong) i + (PBLong) new PBInt(1))) {
			// Right with length li_len - i + 1 yields the suffix starting at position i, so Asc
			// reads the i-th character; the next line reads key position j the same way.
			li_char = (PBInt)PBSystemFunctions.Asc(PBSystemFunctions.Right(is_raw, ((PBLong) li_len - (PBLong) i + (PBLong) new PBInt(1))));
			li_keychar = (PBInt)PBSystemFunctions.Asc(PBSystemFunctions.Right(is_key, ((PBLong) li_keylen - (PBLong) j + (PBLong) new PBInt(1))));
			li_char = (PBInt)((PBLong) li_char + (PBLong) li_keychar);
			// The second test holds only when the original code was 255 or less, so larger codes
			// are left unwrapped. Example: code 122 plus key code 200 gives 322, and one pass
			// brings it to 67.
			while ((bool) ((PBLong) li_char > (PBLong) new PBInt(255) & (PBLong) li_char - (PBLong) li_keychar <= (PBLong) new PBInt(255))) {
				if ((bool) ((PBLong) li_char > (PBLong) new PBInt(255))) {
					li_char = (PBInt)((PBLong) li_char - (PBLong) new PBInt(255));
				}
			}
			ls_char = (PBString)PBSystemFunctions.Char(li_char);
			is_encrypted = is_encrypted + ls_char;
			// j cycles through 1..Len(is_key), so a key shorter than the text repeats from its
			// first character.
			j = (PBInt)((PBLong) j + (PBLong) 1);
			if ((bool) ((PBLong) j > PBSystemFunctions.Len(is_key))) {
				j = new PBInt(1);
			}
		}
		return is_encrypted;
	}

	[PBFunction("of_setkey", new string[] {"string"}, PBModifier.None, PBFunctionType.UserFunction)]
	public virtual PBString of_setkey(PBString thekey) {
		PBString ls_key;
		ls_key = PBString.DefaultValue;
		// The previous key is returned so a caller can restore it after a one-off use.
		ls_key = is_key;
		is_key = thekey;
		return ls_key;
	}

	[PBEvent("create")]
	public override void create() {
		base.create();
		// The constructor event fires only after base.create has finished, and the destroy handler
		// below fires the destructor before base.destroy tears the object down.
		this.TriggerEvent(new PBString("constructor"));
	}

	[PBEvent("destroy")]
	public override void destroy() {
		this.TriggerEvent(new PBString("destructor"));
		base.destroy();
	}

	public c__nvo_encrypt() : base() {
		_init();
	}

	[PBFunction("of_set", new string[] {"string","string"}, PBModifier.None, PBFunctionType.UserFunction)]
	public virtual PBString of_set(PBString thetext, PBString thekey) {
		// The new key stays in is_key after this call and affects later one-argument calls.
		of_setkey(thekey);
		return of_set(thetext);
	}

	[PBFunction("of_decrypt", new string[] {"string","string"}, PBModifier.None, PBFunctionType.UserFunction)]
	public virtual PBString of_decrypt(PBString thetext, PBString thekey) {
		of_setkey(thekey);
		return of_decrypt(thetext);
	}

	[PBFunction("of_decrypt", new string[] {"string"}, PBModifier.None, PBFunctionType.UserFunction)]
	public virtual PBString of_decrypt(PBString thestr) {
		PBString ls_return;
		ls_return = PBString.DefaultValue;
		PBString ls_char = PBString.DefaultValue;
		PBInt i, j, li_char, li_keychar, li_len, li_keylen;
		i = PBInt.DefaultValue;
		j = PBInt.DefaultValue;
		li_char = PBInt.DefaultValue;
		li_keychar = PBInt.DefaultValue;
		li_len = PBInt.DefaultValue;
		li_keylen = PBInt.DefaultValue;
		is_encrypted = thestr;
		
		i = new PBInt(1);
		li_keylen = (PBInt)PBSystemFunctions.Len(is_key);
		li_len = (PBInt)PBSystemFunctions.Len(is_encrypted);
		is_raw = new PBString(@"");
		
		// Here j walks the text and i walks the key, the reverse of the roles in of_set.
		for (j = new PBInt(1); (bool) (j <= li_len); j = (PBInt)((PBLong) j + (PBLong) new PBInt(1))) {
			li_char = (PBInt)PBSystemFunctions.Asc(PBSystemFunctions.Right(is_encrypted, ((PBLong) PBSystemFunctions.Len(is_encrypted) - (PBLong) j + (PBLong) new PBInt(1))));
			li_keychar = (PBInt)PBSystemFunctions.Asc(PBSystemFunctions.Right(is_key, ((PBLong) PBSystemFunctions.Len(is_key) - (PBLong) i + (PBLong) new PBInt(1))));
			li_char = (PBInt)((PBLong) li_char - (PBLong) li_keychar);
			// Mirrors the wrap in of_set. Example: 67 minus key code 200 gives -133; the test
			// holds because -133 + 200 is not negative, and adding 255 restores 122.
			while ((bool) ((PBLong) li_char < (PBLong) new PBInt(0) & (PBLong) li_char + (PBLong) li_keychar >= (PBLong) new PBInt(0))) {
				if ((bool) ((PBLong) li_char < (PBLong) new PBInt(0))) {
					li_char = (PBInt)((PBLong) li_char + (PBLong) new PBInt(255));
				}
			}
			ls_char = (PBString)PBSystemFunctions.Char(li_char);
			is_raw = is_raw + ls_char;
			i = (PBInt)((PBLong) i + (PBLong) 1);
			if ((bool) ((PBLong) i > PBSystemFunctions.Len(is_key))) {
				i = new PBInt(1);
			}
		}
		// is_raw keeps the decoded text, so of_getraw returns it until the next call to either
		// direction.
		ls_return = is_raw;
		return ls_return;
	}

	[PBFunction("of_getraw", new string[] {}, PBModifier.None, PBFunctionType.UserFunction)]
	public virtual PBString of_getraw() {
		return is_raw;
	}

	[PBFunction("of_getencrypted", new string[] {}, PBModifier.None, PBFunctionType.UserFunction)]
	public virtual PBString of_getencrypted() {
		return is_encrypted;
	}

	/// <summary>
	/// An unbounded any array is unpacked into a fresh instance, and null comes back when
	/// FromUnboundedAnyArray reports zero or less; any other value is cast directly.
	/// </summary>
	public static explicit operator c__nvo_encrypt(PBAny v) {
		if (v.Value is PBUnboundedAnyArray) {
			PBUnboundedAnyArray arr = (PBUnboundedAnyArray)v.Value;
			c__nvo_encrypt val = new c__nvo_encrypt();
			if (val.FromUnboundedAnyArray(arr) <= 0) return null;
			else return val;
		}
		return (c__nvo_encrypt)v.Value;
	}
}
[PBGroup("n_base", PBGroupType.NonVisualObject, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public partial class c__n_base : PBNonVisualObject {

	[PBEvent("create")]
	public override void create() {
		base.create();
		this.TriggerEvent(new PBString("constructor"));
	}

	[PBEvent("destroy")]
	public override void destroy() {
		this.TriggerEvent(new PBString("destructor"));
		base.destroy();
	}

	public c__n_base() : base() {
		_init();
	}

	public static explicit operator c__n_base(PBAny v) {
		if (v.Value is PBUnboundedAnyArray) {
			PBUnboundedAnyArray arr = (PBUnboundedAnyArray)v.Value;
			c__n_base val = new c__n_base();
			if (val.FromUnboundedAnyArray(arr) <= 0) return null;
			else return val;
		}
		return (c__n_base)v.Value;
	}
}
