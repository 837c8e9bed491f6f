/*
 * Implements textbook RSA-style arithmetic on PowerBuilder doubles and keeps the key parts p, q,
 * n, phi, e and d as public instance fields. of_keygen draws primes p and q, derives n and phi,
 * and then calls of_gete and of_getd to fill e and its inverse d; of_initkey instead derives e
 * from a decimal key and reuses the stored phi. of_encrypt and of_decrypt read e, d and n from the
 * fields at call time and push each character through of_mult, so the fields must hold a matching
 * key set before either is called.
 */
using Sybase.PowerBuilder;

[PBGroupAttribute("n_cst_rsa", PBGroupType.Visual, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
[PBAutoInstantiate]
public partial class c__n_cst_rsa : PBNonVisualObject {
    [PBFunctionAttribute("of_keygen", new string[] { }, PBModifier.Public, PBFunctionType.Event)]
    public virtual void of_keygen() {
        PBLong upper = (PBLong)new PBInt(9999);
        PBLong lower = (PBLong)new PBInt(1000);
        PBSystemFunctions.Randomize(new PBInt(0));
        // The loop tests the current p and q first, so if both are already prime no new values are
        // drawn. Each draw scales Rand(32767)/32767 over the span upper - lower + 1 and adds
        // lower.
        while (!(of_isprime(p) & of_isprime(q))) {
            p = (PBDouble)PBSystemFunctions.Long((PBAny)(((PBDouble)upper - (PBDouble)lower + (PBDouble)new PBInt(1)) * ((PBDouble)PBSystemFunctions.Rand(new PBInt(32767)) / (PBDouble)new PBInt(32767)) + (PBDouble)lower));
            q = (PBDouble)PBSystemFunctions.Long((PBAny)(((PBDouble)upper - (PBDouble)lower + (PBDouble)new PBInt(1)) * ((PBDouble)PBSystemFunctions.Rand(new PBInt(32767)) / (PBDouble)new PBInt(32767)) + (PBDouble)lower));
        }

        // n and phi must be set before of_gete and of_getd run, because of_getd reads phi from
        // this field to normalise a negative coefficient.
        n = p * q;
        phi = (p - (PBDouble)new PBInt(1)) * (q - (PBDouble)new PBInt(1));
        e = of_gete(phi);
        d = of_getd(e, phi);
    }

    [PBFunctionAttribute("of_isprime", new string[] { "double" }, PBModifier.Private, PBFunctionType.Event)]
    private PBBoolean of_isprime(PBDouble adbl_number) {
        PBDouble limit = PBDouble.DefaultValue;
        PBDouble divisor = PBDouble.DefaultValue;

        // Values below 2 are not prime, and even values are rejected early so the loop below only
        // tries odd divisors. Note that 2 itself is rejected here.
        if (adbl_number < (PBDouble)new PBInt(2)) {
            return new PBBoolean(false);
        }

        if (PBSystemFunctions.Mod(adbl_number, (PBDouble)new PBInt(2)) == (PBDouble)new PBInt(0)) {
            return new PBBoolean(false);
        }

        // Trial division only needs to reach the integer square root. For 25: odd, limit 5; 25 mod
        // 3 is 1, 25 mod 5 is 0, so the result is false.
        limit = (PBDouble)PBSystemFunctions.Long((PBAny)PBSystemFunctions.Sqrt(adbl_number));
        divisor = (PBDouble)new PBInt(3);
        for (; divisor <= limit; divisor += (PBDouble)new PBInt(2)) {
            if (PBSystemFunctions.Mod(adbl_number, divisor) == (PBDouble)new PBInt(0)) {
                return new PBBoolean(false);
            }

        }

        return new PBBoolean(true);
    }

    [PBFunctionAttribute("of_gete", new string[] { "double" }, PBModifier.Private, PBFunctionType.Event)]
    private PBDouble of_gete(PBDouble adbl_phi) {
        PBLong upper = new PBLong(99999999);
        PBLong lower = new PBLong(10000000);

        // e is reset to 0, which is not prime, so the loop always draws at least once. The result
        // is written to the field e as well as returned.
        e = (PBDouble)new PBInt(0);
        PBSystemFunctions.Randomize(new PBInt(0));
        while (!of_isprime(e)) {
            e = (PBDouble)PBSystemFunctions.Long((PBAny)(((PBDouble)upper - (PBDouble)lower + (PBDouble)new PBInt(1)) * ((PBDouble)PBSystemFunctions.Rand(new PBInt(32767)) / (PBDouble)new PBInt(32767)) + (PBDouble)lower));
        }

        return e;
    }

    [PBFunctionAttribute("of_getd", new string[] { "double", "double" }, PBModifier.Public, PBFunctionType.Event)]
    public virtual PBDouble of_getd(PBDouble e1, PBDouble phi1) {
        PBDouble prevX = PBDouble.DefaultValue;
        PBDouble prevY = PBDouble.DefaultValue;
        PBDouble prevR = PBDouble.DefaultValue;
        PBDouble curX = PBDouble.DefaultValue;
        PBDouble curY = PBDouble.DefaultValue;
        PBDouble curR = PBDouble.DefaultValue;
        PBDouble nextX = PBDouble.DefaultValue;
        PBDouble nextY = PBDouble.DefaultValue;
        PBDouble nextR = PBDouble.DefaultValue;
        PBDouble coefficient = PBDouble.DefaultValue;
        PBDouble quotient = PBDouble.DefaultValue;

        // Extended Euclidean algorithm: each (X, Y, R) row keeps R = X*phi1 + Y*e1. The loop stops
        // when R reaches 0, leaving the gcd in prevR and the coefficient of e1 in prevY.
        prevX = (PBDouble)new PBInt(1);
        prevY = (PBDouble)new PBInt(0);
        prevR = phi1;
        curX = (PBDouble)new PBInt(0);
        curY = (PBDouble)new PBInt(1);
        curR = e1;

        // For e1 = 3 and phi1 = 20, the rows go (1,-6,2), (-1,7,1), (3,-20,0). The loop ends with
        // prevR = 1 and prevY = 7, and 3*7 = 21 ≡ 1 mod 20.
        while (curR != (PBDouble)new PBInt(0)) {
            quotient = (PBDouble)PBSystemFunctions.Int(prevR / curR);
            nextX = prevX - quotient * curX;
            nextY = prevY - quotient * curY;
            nextR = prevR - quotient * curR;
            prevX = curX;
            prevY = curY;
            prevR = curR;
            curX = nextX;
            curY = nextY;
            curR = nextR;
        }

        coefficient = prevY;
        // A negative coefficient is shifted into range by adding the instance field phi (not
        // phi1). The result is stored in the field d as well as returned.
        if (coefficient < (PBDouble)new PBInt(0)) {
            d = coefficient + phi;
        } else {
            d = coefficient;
        }

        return d;
    }

    [PBFunctionAttribute("of_mult", new string[] { "double", "double", "double" }, PBModifier.Public, PBFunctionType.Event)]
    public virtual PBDouble of_mult(PBDouble adbl_x, PBDouble adbl_p, PBDouble adbl_m) {
        // Square-and-multiply modular power: for an even exponent the base is squared and the
        // exponent halved; for an odd exponent the result absorbs one base factor. For 3^5 mod 7:
        // result 3, x 2, x 4, result 12 mod 7 = 5, which matches 243 mod 7.
        PBDouble result = (PBDouble)new PBInt(1);
        while (adbl_p > (PBDouble)new PBInt(0)) {
            // Even is detected by checking whether halving the exponent leaves a whole number.
            if (adbl_p / (PBDouble)new PBInt(2) == (PBDouble)PBSystemFunctions.Long((PBAny)(adbl_p / (PBDouble)new PBInt(2)))) {
                adbl_x = PBSystemFunctions.Mod(adbl_x * adbl_x, adbl_m);
                adbl_p = adbl_p / (PBDouble)new PBInt(2);
            } else {
                result = PBSystemFunctions.Mod(adbl_x * result, adbl_m);
                adbl_p = adbl_p - (PBDouble)new PBInt(1);
            }

        }

        return result;
    }

    [PBFunctionAttribute("of_encrypt", new string[] { "string" }, PBModifier.Public, PBFunctionType.Event)]
    public virtual PBString of_encrypt(PBString as_strtoencrypt) {
        PBDouble exponent = PBDouble.DefaultValue;
        PBDouble modulus = PBDouble.DefaultValue;
        PBString s = new PBString("");
        PBLong i = PBLong.DefaultValue;

        exponent = e;
        modulus = n;

        // Characters are consumed from the front one at a time. An empty input returns an empty
        // string.
        while (!(PBSystemFunctions.Len(as_strtoencrypt) == (PBLong)new PBInt(0))) {
            i = (PBLong)PBSystemFunctions.Asc(PBSystemFunctions.Left(as_strtoencrypt, new PBInt(1)));
            as_strtoencrypt = PBSystemFunctions.Mid(as_strtoencrypt, new PBInt(2));
            i = (PBLong)of_mult((PBDouble)i, exponent, modulus);
            // Each ciphertext value is zero-padded to the digit count of the modulus, so blocks
            // have a fixed width that of_decrypt can split on. With n = 30365, the value 42
            // becomes "00042".
            s = s + PBSystemFunctions.String((PBAny)i, PBSystemFunctions.Fill(new PBString("0"), PBSystemFunctions.Len(PBSystemFunctions.String((PBAny)modulus))));
        }

        return s;
    }

    [PBFunctionAttribute("of_decrypt", new string[] { "string" }, PBModifier.Public, PBFunctionType.Event)]
    public virtual PBString of_decrypt(PBString as_strtodecrypt) {
        PBDouble dd = PBDouble.DefaultValue;
        PBDouble n = PBDouble.DefaultValue;
        PBString s = PBString.DefaultValue;
        PBLong i = PBLong.DefaultValue;
        PBLong length = PBLong.DefaultValue;

        dd = d;
        // The local n shadows the field, so this.n is needed to read the key modulus.
        n = this.n;
        length = PBSystemFunctions.Len(PBSystemFunctions.String((PBAny)n));
        while (!(as_strtodecrypt == new PBString(""))) {
            // The input is cut into blocks as wide as the digit count of n, matching the padding
            // used by of_encrypt.
            i = PBSystemFunctions.Long((PBAny)PBSystemFunctions.Left(as_strtodecrypt, length));
            as_strtodecrypt = PBSystemFunctions.Mid(as_strtodecrypt, length + new PBInt(1));
            i = (PBLong)of_mult((PBDouble)i, dd, n);
            s = s + (PBString)PBSystemFunctions.Char((PBAny)i);
        }

        return s;
    }

    [PBFunctionAttribute("of_initkey", new string[] { "decimal" }, PBModifier.Public, PBFunctionType.Event)]
    public virtual void of_initkey(PBDecimal ade_key) {
        PBLong upper = new PBLong(99999999);
        PBLong lower = new PBLong(10000000);
        PBLong seed = PBLong.DefaultValue;
        PBLong i = PBLong.DefaultValue;

        e = (PBDouble)new PBInt(0);
        // e is derived from ade_key rather than from Rand. The counter i is bumped before each
        // try, so successive attempts step the seed until a prime e appears. Only e and d change;
        // n and phi keep their current values.
        while (!of_isprime(e)) {
            i = i + new PBInt(1);
            seed = PBSystemFunctions.Long((PBAny)(ade_key / new PBDecimal(new decimal(327670)) + (PBDecimal)i));
            e = (PBDouble)PBSystemFunctions.Long((PBAny)(((PBDouble)upper - (PBDouble)lower + (PBDouble)new PBInt(1)) * ((PBDouble)seed / (PBDouble)new PBInt(32767)) + (PBDouble)lower));
        }

        // d is computed against the stored phi, so that phi must already belong to the same n.
        d = of_getd(e, phi);
    }

    [PBEventAttribute("create")]
    public override void create() {
        base.create();
        // Firing "constructor" after base creation runs the constructor event, which here only
        // returns 0.
        TriggerEvent(new PBString("constructor"));
    }

    [PBEventAttribute("destroy")]
    public override void destroy() {
        TriggerEvent(new PBString("destructor"));
        base.destroy();
    }

    [PBEventAttribute("constructor")]
    [PBEventTokenAttribute(PBEventTokens.NoArgs)]
    public override PBLong constructor() {
        return new PBLong(0);
    }

    public override object Clone() {
        // Copies all six key fields so that the clone can encrypt and decrypt exactly like the
        // source.
        c__n_cst_rsa l__n_cst_rsa = (c__n_cst_rsa)base.Clone();
        l__n_cst_rsa.p = p;
        l__n_cst_rsa.q = q;
        l__n_cst_rsa.phi = phi;
        l__n_cst_rsa.n = n;
        l__n_cst_rsa.e = e;
        l__n_cst_rsa.d = d;
        return l__n_cst_rsa;
    }

    [PBVariableAttribute(VariableTypeKind.Instance, "p", null, "n_cst_rsa", 6073, typeof(PBInt), PBModifier.Public, "= 6073")]
    public PBDouble p = (PBDouble)new PBInt(6073);

    [PBVariableAttribute(VariableTypeKind.Instance, "q", null, "n_cst_rsa", 5, typeof(PBInt), PBModifier.Public, "= 5")]
    public PBDouble q = (PBDouble)new PBInt(5);

    [PBVariableAttribute(VariableTypeKind.Instance, "phi", null, "n_cst_rsa", 24288, typeof(PBInt), PBModifier.Public, "= 24288")]
    public PBDouble phi = (PBDouble)new PBInt(24288);

    [PBVariableAttribute(VariableTypeKind.Instance, "n", null, "n_cst_rsa", 30365, typeof(PBInt), PBModifier.Public, "= 30365")]
    public PBDouble n = (PBDouble)new PBInt(30365);

    [PBVariableAttribute(VariableTypeKind.Instance, "e", null, "n_cst_rsa", 10079653, typeof(PBLong), PBModifier.Public, "= 10079653")]
    public PBDouble e = (PBDouble)new PBLong(10079653);

    [PBVariableAttribute(VariableTypeKind.Instance, "d", null, "n_cst_rsa", 24274669, typeof(PBLong), PBModifier.Public, "= 24274669")]
    public PBDouble d = (PBDouble)new PBLong(24274669);

    public c__n_cst_rsa() {
        _init();
    }

    public static explicit operator c__n_cst_rsa(PBAny v) {
        // An unbounded any array is unpacked into a new instance, and null is returned when
        // FromUnboundedAnyArray reports no success. Any other value is cast directly.
        if (v.Value is PBUnboundedAnyArray) {
            PBUnboundedAnyArray anyArray = (PBUnboundedAnyArray)v.Value;
            c__n_cst_rsa instance = new c__n_cst_rsa();
            if (instance.FromUnboundedAnyArray(anyArray) > 0) {
                return instance;
            }
            return null;
        }
        return (c__n_cst_rsa)v.Value;
    }
}
