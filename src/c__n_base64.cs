/*
 * Converts blobs to and from base64 text, using either the standard alphabet (ending in +/) or the
 * URL alphabet (ending in -_), plus a MIME form that splits the output into CRLF-separated lines.
 * Each public method first copies its alphabet into the shared code array and then calls _enc or
 * _dec, which read only code. So _enc or _dec called directly runs with whatever alphabet the
 * previous call left there. Encoding packs every three bytes into a 24-bit number and writes four
 * characters; decoding reverses this and trims the bytes that padding added.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;

[ PBAutoInstantiateAttribute ]
[ PBGroup( "n_base64", PBGroupType.NonVisual, "", @"c:\data\syvizo_project\projects\stockmanager\webservice.pbl", null, "webservice" ) ]
public class c__n_base64 : PBNonVisualObject 
{
	/// <summary>
	/// Working alphabet read by _enc and _dec. It stays empty until a public method assigns
	/// standardcode or urlcode to it; index 1 holds the character for value 0.
	/// </summary>
	[ PBVariable( VariableTypeKind.Instance, "code", null, "n_base64", null, null, PBModifier.Protected, "" ) ]
	protected PBArray code = new PBUnboundedCharArray();
	
	/// <summary>
	/// Standard alphabet of 64 characters; a character's position minus one is its 6-bit value.
	/// </summary>
	[ PBVariable( VariableTypeKind.Instance, "standardcode", null, "n_base64", "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/", typeof(PBString), PBModifier.Protected, "[ ] = 'ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/'" ) ]
	protected PBArray standardcode = (PBUnboundedCharArray)new PBString( "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/" );
	
	/// <summary>
	/// Same order as standardcode except the last two characters, so only values 62 and 63 encode
	/// differently.
	/// </summary>
	[ PBVariable( VariableTypeKind.Instance, "urlcode", null, "n_base64", "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-_", typeof(PBString), PBModifier.Protected, "[ ] = 'ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-_'" ) ]
	protected PBArray urlcode = (PBUnboundedCharArray)new PBString( "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-_" );
	
	// constructors
	public c__n_base64()
	{
		this._init();
	}

	[ PBFunction("encode", new string[] { "blob" }, PBModifier.Public) ]
	public virtual PBString encode( PBBlob plain )
	{
		// Must come before _enc, because _enc looks characters up in code, not in standardcode.
		code.AssignFrom( standardcode );
		return _enc( plain.ToPBBlob() );
	}

	[ PBFunction("decode", new string[] { "string" }, PBModifier.Public) ]
	public virtual PBBlob decode( PBString cypher )
	{
		code.AssignFrom( standardcode );
		return _dec( cypher );
	}

	[ PBFunction("urlencode", new string[] { "blob" }, PBModifier.Public) ]
	public virtual PBString urlencode( PBBlob plain )
	{
		code.AssignFrom( urlcode );
		return _enc( plain.ToPBBlob() );
	}

	[ PBFunction("urldecode", new string[] { "string" }, PBModifier.Public) ]
	public virtual PBBlob urldecode( PBString cypher )
	{
		code.AssignFrom( urlcode );
		return _dec( cypher );
	}

	[ PBFunction("mimeencode", new string[] { "blob" }, PBModifier.Public) ]
	public virtual PBString mimeencode( PBBlob plain )
	{
		PBLong i=PBLong.DefaultValue, maxi=PBLong.DefaultValue;
		PBString result=PBString.DefaultValue;

		code.AssignFrom( standardcode );
		// 57 bytes make 19 groups of three, so each line has 76 characters. For 100 bytes,
		// Ceiling(100/57) = 2 chunks, starting at bytes 1 and 58.
		maxi = (PBLong)PBSystemFunctions.Ceiling( (PBDouble)PBSystemFunctions.Len( plain.ToPBBlob() ) / (PBDouble)(new PBInt( 57 )) );
		i = new PBInt( 1 );
		for( ; (bool)(i <= maxi) ; i += (PBLong)(1) ) 
		{
			// Each chunk is encoded on its own. Because 57 is a multiple of 3, only the last chunk
			// can carry '=' padding. Every line, including the last, gets CRLF appended.
			result = result + _enc( PBSystemFunctions.BlobMid( plain.ToPBBlob(), (PBULong)((PBLong)(new PBInt( 57 )) * i - (PBLong)(new PBInt( 56 ))), (PBULong)(new PBInt( 57 )) ).ToPBBlob() ) + new PBString( "\r\n" );
		}
		// Drops the CRLF left after the final line.
		return PBSystemFunctions.Left( result, PBSystemFunctions.Len( result ) - (PBLong)(new PBInt( 2 )) );
	}

	[ PBFunction("mimedecode", new string[] { "string" }, PBModifier.Public) ]
	public virtual PBBlob mimedecode( PBString cypher )
	{
		PBArray plain = new PBUnboundedCharArray();
		PBArray tcypher = new PBUnboundedCharArray();
		PBLong i=PBLong.DefaultValue, ii=PBLong.DefaultValue, maxi=PBLong.DefaultValue;

		code.AssignFrom( standardcode );
		// Copied into a char array so each character can be tested by index.
		tcypher.AssignFrom( cypher );
		maxi = PBSystemFunctions.Len( cypher );
		i = new PBInt( 1 );
		for( ; (bool)(i <= maxi) ; i += (PBLong)(1) ) 
		{
			// Keeps every character except CR and LF, so any line length is accepted. ii counts
			// the kept characters and is the next slot in plain.
			if( (bool)((PBString)(PBChar)tcypher[i] != new PBString( "\r" ) & (PBString)(PBChar)tcypher[i] != new PBString( "\n" )) )
			{
				ii++;
				plain[plain.Extend((int)ii)] = (PBChar)tcypher[i];
			}
		}

		return _dec( (PBString)(PBUnboundedCharArray)plain );
	}

	[ PBFunction("_enc", new string[] { "blob" }, PBModifier.Public) ]
	public virtual PBString _enc( PBBlob plain )
	{
		PBArray p = new PBUnboundedByteArray();
		PBArray c = new PBUnboundedCharArray();
		PBLong i=PBLong.DefaultValue, ii=PBLong.DefaultValue, maxi=PBLong.DefaultValue;
		PBULong x=PBULong.DefaultValue, bytes=PBULong.DefaultValue;
		PBInt modbytes=PBInt.DefaultValue;

		p.AssignFrom( (PBArray)PBSystemFunctions.GetByteArray( plain.ToPBBlob() ) );
		// UpperBound of the 1-based byte array equals the byte count.
		bytes = (PBULong)PBSystemFunctions.UpperBound( (PBAny)p );
		// The remainder sets how many zero bytes are appended to reach a multiple of three, and
		// later how many '=' are written. One leftover byte needs two zeros and two '='; two
		// leftover bytes need one of each.
		modbytes = (PBInt)PBSystemFunctions.Mod( (PBDouble)bytes, (PBDouble)(new PBInt( 3 )) );
		if( (bool)(modbytes == new PBInt( 1 )) )
		{
			p[p.Extend((int)(PBLong)(bytes + (PBULong)(new PBInt( 1 ))))] = (PBByte)(new PBInt( 0 ));
			p[p.Extend((int)(PBLong)(bytes + (PBULong)(new PBInt( 2 ))))] = (PBByte)(new PBInt( 0 ));
		}
		else if( (bool)(modbytes == new PBInt( 2 )) )
		{
			p[p.Extend((int)(PBLong)(bytes + (PBULong)(new PBInt( 1 ))))] = (PBByte)(new PBInt( 0 ));
		}
		// The length is now a multiple of three, so this is the exact group count. For example, 4
		// input bytes pad to 6, giving 2 groups and 8 characters.
		maxi = (PBLong)((PBDouble)PBSystemFunctions.UpperBound( (PBAny)p ) / (PBDouble)(new PBInt( 3 )));
		i = new PBInt( 1 );
		for( ; (bool)(i <= maxi) ; i += (PBLong)(1) ) 
		{
			// Packs the group's three bytes into one 24-bit value, first byte highest. Bytes 77,
			// 97, 110 give 77*65536 + 97*256 + 110 = 5071214.
			x = (PBULong)(PBByte)(p[(PBLong)(new PBInt( 3 )) * i - (PBLong)(new PBInt( 2 ))]) * (PBULong)(new PBLong( 65536 )) + (PBULong)(PBByte)(p[(PBLong)(new PBInt( 3 )) * i - (PBLong)(new PBInt( 1 ))]) * (PBULong)(new PBInt( 256 )) + (PBULong)(PBByte)(p[(PBLong)(new PBInt( 3 )) * i]);
			ii += (PBLong)(new PBInt( 1 ));
			// Dividing by 262144, then 4096, then 64, with Mod between steps, takes the four 6-bit
			// fields from high to low. Each gets 1 added because code is 1-based.
			c[c.Extend((int)ii)] = (PBChar)(code[(PBLong)((PBDouble)x / (PBDouble)(new PBLong( 262144 )) + (PBDouble)(new PBInt( 1 )))]);
			x = (PBULong)PBSystemFunctions.Mod( (PBDouble)x, (PBDouble)(new PBLong( 262144 )) );
			ii += (PBLong)(new PBInt( 1 ));
			c[c.Extend((int)ii)] = (PBChar)(code[(PBLong)((PBDouble)x / (PBDouble)(new PBInt( 4096 )) + (PBDouble)(new PBInt( 1 )))]);
			x = (PBULong)PBSystemFunctions.Mod( (PBDouble)x, (PBDouble)(new PBInt( 4096 )) );
			ii += (PBLong)(new PBInt( 1 ));
			c[c.Extend((int)ii)] = (PBChar)(code[(PBLong)((PBDouble)x / (PBDouble)(new PBInt( 64 )) + (PBDouble)(new PBInt( 1 )))]);
			x = (PBULong)PBSystemFunctions.Mod( (PBDouble)x, (PBDouble)(new PBInt( 64 )) );
			ii += (PBLong)(new PBInt( 1 ));
			c[c.Extend((int)ii)] = (PBChar)(code[(PBLong)(x + (PBULong)(new PBInt( 1 )))]);
		}
		// Overwrites the characters that came from the appended zero bytes. ii is the last
		// position written, so case 1 replaces the final two characters and case 2 the final one.
		switch( modbytes.value )
		{
			case 1:
				c[c.Extend((int)ii)] = new PBChar( '=' );
				c[c.Extend((int)(ii - (PBLong)(new PBInt( 1 ))))] = new PBChar( '=' );
			break;
			case 2:
				c[c.Extend((int)ii)] = new PBChar( '=' );
			break;
		}
		return (PBString)(PBUnboundedCharArray)c;
	}

	[ PBFunction("_dec", new string[] { "string" }, PBModifier.Public) ]
	public virtual PBBlob _dec( PBString cypher )
	{
		PBBlob plain=PBBlob.DefaultValue;
		PBLong i=PBLong.DefaultValue, ii=PBLong.DefaultValue, maxi=PBLong.DefaultValue;
		PBArray c = new PBUnboundedCharArray();
		PBULong x=PBULong.DefaultValue, bytes=PBULong.DefaultValue;
		PBArray p = new PBUnboundedByteArray();
		PBInt modbytes=PBInt.DefaultValue;
		PBString source;

		c.AssignFrom( cypher );
		// Character count of the input.
		bytes = (PBULong)PBSystemFunctions.UpperBound( (PBAny)c );
		// Empty input returns the default empty blob.
		if( (bool)(bytes == (PBULong)(new PBInt( 0 ))) )
		{
			return plain;
		}
		// A trailing '=' becomes 'A', which is at position 1 in both alphabets and so decodes as
		// 0, matching the encoder's zero padding.
		if( (bool)((PBString)(PBChar)c[(PBLong)bytes] == new PBString( "=" )) )
		{
			modbytes = new PBInt( 2 );
			c[c.Extend((int)(PBLong)(bytes))] = new PBChar( 'A' );
		}
		// Checked after the last character, so 'xx==' ends with modbytes 1 and 'xxx=' with
		// modbytes 2, matching the encoder's remainder values.
		if( (bool)((PBString)(PBChar)c[(PBLong)(bytes - (PBULong)(new PBInt( 1 )))] == new PBString( "=" )) )
		{
			modbytes = new PBInt( 1 );
			c[c.Extend((int)(PBLong)(bytes - (PBULong)(new PBInt( 1 ))))] = new PBChar( 'A' );
		}
		// The alphabet as a string, so Pos can return each character's 1-based position.
		source = (PBString)(PBUnboundedCharArray)code;
		// Four characters per group; a well-formed 8-character input gives 2 groups.
		maxi = (PBLong)((PBDouble)PBSystemFunctions.UpperBound( (PBAny)c ) / (PBDouble)(new PBInt( 4 )));
		i = new PBInt( 1 );
		for( ; (bool)(i <= maxi) ; i += (PBLong)(1) ) 
		{
			// Each character's position minus one is its 6-bit value. The four values are weighted
			// by 262144, 4096, 64 and 1 to rebuild the encoder's 24-bit number.
			x = (PBULong)((PBSystemFunctions.Pos( source, (PBString)(PBChar)(c[(PBLong)(new PBInt( 4 )) * i - (PBLong)(new PBInt( 3 ))]) ) - (PBLong)(new PBInt( 1 ))) * new PBLong( 262144 ) + (PBSystemFunctions.Pos( source, (PBString)(PBChar)(c[(PBLong)(new PBInt( 4 )) * i - (PBLong)(new PBInt( 2 ))]) ) - (PBLong)(new PBInt( 1 ))) * (PBLong)(new PBInt( 4096 )) + (PBSystemFunctions.Pos( source, (PBString)(PBChar)(c[(PBLong)(new PBInt( 4 )) * i - (PBLong)(new PBInt( 1 ))]) ) - (PBLong)(new PBInt( 1 ))) * (PBLong)(new PBInt( 64 )) + (PBSystemFunctions.Pos( source, (PBString)(PBChar)(c[(PBLong)(new PBInt( 4 )) * i]) ) - (PBLong)(new PBInt( 1 ))));
			ii += (PBLong)(new PBInt( 1 ));
			// Splits the 24-bit number back into three bytes, highest first, by dividing by 65536
			// and then 256, with Mod between steps.
			p[p.Extend((int)ii)] = (PBByte)((PBDouble)x / (PBDouble)(new PBLong( 65536 )));
			x = (PBULong)PBSystemFunctions.Mod( (PBDouble)x, (PBDouble)(new PBLong( 65536 )) );
			ii += (PBLong)(new PBInt( 1 ));
			p[p.Extend((int)ii)] = (PBByte)((PBDouble)x / (PBDouble)(new PBInt( 256 )));
			x = (PBULong)PBSystemFunctions.Mod( (PBDouble)x, (PBDouble)(new PBInt( 256 )) );
			ii += (PBLong)(new PBInt( 1 ));
			p[p.Extend((int)ii)] = (PBByte)x;
		}
		plain.AssignFrom( PBSystemFunctions.Blob( new PBAny( (PBUnboundedByteArray)p ) ) );
		// Removes the bytes produced by the 'A' padding: modbytes 1 drops the last two and
		// modbytes 2 the last one. So 8 characters ending in '==' decode to 6 bytes, cut to 4.
		switch( modbytes.value )
		{
			case 1:
				plain.AssignFrom( PBSystemFunctions.BlobMid( plain.ToPBBlob(), (PBULong)(new PBInt( 1 )), (PBULong)(PBSystemFunctions.Len( plain.ToPBBlob() ) - (PBLong)(new PBInt( 2 ))) ) );
			break;
			case 2:
				plain.AssignFrom( PBSystemFunctions.BlobMid( plain.ToPBBlob(), (PBULong)(new PBInt( 1 )), (PBULong)(PBSystemFunctions.Len( plain.ToPBBlob() ) - (PBLong)(new PBInt( 1 ))) ) );
			break;
		}
		return plain;
	}

	[ PBEvent("create") ]
	public override void create() 
	{
		// The constructor event fires after base setup; in destroy, the destructor event fires
		// before base teardown.
		base.create();
	
		this.TriggerEvent(new PBString( "constructor" ));
	}

	[ PBEvent("destroy") ]
	public override void destroy() 
	{
		this.TriggerEvent(new PBString( "destructor" ));
	
		base.destroy();
	}
	public override object Clone()
	{
		// Copies all three arrays so a clone does not share the working alphabet with its source.
		c__n_base64 another = (c__n_base64)(base.Clone());
		
		another.code = (PBUnboundedCharArray)(code.Clone());
		another.standardcode = (PBUnboundedCharArray)(standardcode.Clone());
		another.urlcode = (PBUnboundedCharArray)(urlcode.Clone());
		return another;
	}
	
	public static explicit operator c__n_base64 (PBAny v)
	{
		// An unbounded any array is unpacked into a new instance. If FromUnboundedAnyArray does
		// not return a positive result, the conversion yields null.
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray uaa = (PBUnboundedAnyArray)v.Value;
			c__n_base64 each = new c__n_base64();
			if (each.FromUnboundedAnyArray(uaa) > 0)
			{
				return each;
			}
			else
			{
				return null;
			}
		}
		else
		{
			// Any other value is cast directly.
			return (c__n_base64)v.Value;
		}
	}
}
