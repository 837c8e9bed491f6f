using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Sybase.PowerBuilder;

// A JSON object built in memory: named attributes in the order they were first set. A value is a
// PowerBuilder value, a nested sailjson object, or an array of sailjson objects (addarrayitem).
[PBGroup("sailjson", PBGroupType.NonVisualObject, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice")]
public class c__sailjson : PBNonVisualObject
{
	// The attributes in insertion order; a value is an IPBValue, a c__sailjson or a List<c__sailjson>.
	readonly List<KeyValuePair<string, object>> attributes = new List<KeyValuePair<string, object>>();

	public c__sailjson()
	{
		this._init();
	}

	/// <summary>
	/// Sets the attribute as_name to aany_value; an attribute that exists keeps its place and takes the
	/// new value. Strings become JSON strings, numbers JSON numbers, booleans true/false, NULL null,
	/// dates and times their String() text. Returns 1, or -1 when the name is NULL.
	/// </summary>
	[PBFunctionAttribute("setattribute", new string[] { "string", "any" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBLong setattribute(PBString as_name, PBAny aany_value)
	{
		if (as_name.Null) return new PBLong(-1);
		object value = aany_value.Value;
		if (value is PBAny inner) value = inner.Value;
		Set(as_name.ToString(), value);
		return new PBLong(1);
	}

	/// <summary>
	/// Appends a new, empty object to the array attribute as_name (creating the array when the
	/// attribute is missing or holds something else) and returns that object for the caller to fill.
	/// Returns NULL when the name is NULL.
	/// </summary>
	[PBFunctionAttribute("addarrayitem", new string[] { "string" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual c__sailjson addarrayitem(PBString as_name)
	{
		if (as_name.Null) return null;
		string name = as_name.ToString();
		int i = Find(name);
		List<c__sailjson> items = i >= 0 ? attributes[i].Value as List<c__sailjson> : null;
		if (items == null)
		{
			items = new List<c__sailjson>();
			Set(name, items);
		}
		c__sailjson item = new c__sailjson();
		items.Add(item);
		return item;
	}

	/// <summary>
	/// The object as indented JSON text: one attribute or array item a line, each level one tab
	/// deeper, every line after the first starting with as_indent (NULL counts as "").
	/// </summary>
	[PBFunctionAttribute("getformatjson", new string[] { "string" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString getformatjson(PBString as_indent)
	{
		StringBuilder sb = new StringBuilder();
		WriteObject(sb, as_indent.Null ? "" : as_indent.ToString());
		return new PBString(sb.ToString());
	}

	int Find(string name)
	{
		for (int i = 0; i < attributes.Count; i++)
			if (string.Equals(attributes[i].Key, name, StringComparison.Ordinal)) return i;
		return -1;
	}

	void Set(string name, object value)
	{
		int i = Find(name);
		if (i >= 0) attributes[i] = new KeyValuePair<string, object>(name, value);
		else attributes.Add(new KeyValuePair<string, object>(name, value));
	}

	const string NewLine = "\r\n";
	const string Tab = "\t";

	void WriteObject(StringBuilder sb, string indent)
	{
		if (attributes.Count == 0) { sb.Append("{}"); return; }
		string inner = indent + Tab;
		sb.Append('{');
		for (int i = 0; i < attributes.Count; i++)
		{
			if (i > 0) sb.Append(',');
			sb.Append(NewLine).Append(inner);
			WriteString(sb, attributes[i].Key);
			sb.Append(": ");
			WriteValue(sb, attributes[i].Value, inner);
		}
		sb.Append(NewLine).Append(indent).Append('}');
	}

	static void WriteValue(StringBuilder sb, object value, string indent)
	{
		switch (value)
		{
			case c__sailjson obj:
				obj.WriteObject(sb, indent);
				return;
			case List<c__sailjson> items:
				if (items.Count == 0) { sb.Append("[]"); return; }
				string inner = indent + Tab;
				sb.Append('[');
				for (int i = 0; i < items.Count; i++)
				{
					if (i > 0) sb.Append(',');
					sb.Append(NewLine).Append(inner);
					if (items[i] == null) sb.Append("null"); else items[i].WriteObject(sb, inner);
				}
				sb.Append(NewLine).Append(indent).Append(']');
				return;
		}
		IPBValue pb = value as IPBValue;
		object raw = pb != null ? pb.Value : value;
		if (raw == null) { sb.Append("null"); return; }
		switch (raw)
		{
			case string s: WriteString(sb, s); return;
			case char c: WriteString(sb, c.ToString()); return;
			case bool b: sb.Append(b ? "true" : "false"); return;
			case double d when double.IsNaN(d) || double.IsInfinity(d): sb.Append("null"); return;
			case float f when float.IsNaN(f) || float.IsInfinity(f): sb.Append("null"); return;
			case byte _: case short _: case ushort _: case int _: case uint _: case long _: case ulong _:
			case decimal _: case double _: case float _:
				sb.Append(((IFormattable)raw).ToString(raw is double || raw is float ? "R" : null, CultureInfo.InvariantCulture));
				return;
		}
		// Dates, times, blobs and anything else: the text String() gives them, as a JSON string.
		WriteString(sb, PBSystemFunctions.String(pb != null ? new PBAny(pb) : new PBAny(raw)).ToString());
	}

	/// <summary>s as a JSON string literal, as WriteString writes it.</summary>
	internal static string Quote(string s)
	{
		StringBuilder sb = new StringBuilder();
		WriteString(sb, s);
		return sb.ToString();
	}

	/// <summary>A JSON string literal: quotes, backslashes and control characters escaped.</summary>
	internal static void WriteString(StringBuilder sb, string s)
	{
		sb.Append('"');
		foreach (char c in s)
		{
			switch (c)
			{
				case '"': sb.Append("\\\""); break;
				case '\\': sb.Append("\\\\"); break;
				case '\b': sb.Append("\\b"); break;
				case '\f': sb.Append("\\f"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				default:
					if (c < 0x20 || c == '\u2028' || c == '\u2029') sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
					else sb.Append(c);
					break;
			}
		}
		sb.Append('"');
	}
}
