/*
 * Defines the PowerBuilder application object for the webservice library. It holds the standard
 * transaction, dynamic SQL, error and message objects, a set of helper objects and string settings
 * shared by the session, and static wrappers around native functions in Windows and other
 * libraries. Each wrapper converts PowerBuilder values to CLR types, calls the extern declaration
 * just above it, copies any by-reference results back into the caller's variables, and reports a
 * missing library or entry point through PBRuntimeError.Throw. The create event builds the system
 * objects and destroy releases them, while InitUnInitedVariables creates the helper objects and
 * the date field. The static constructor sets the application name when the type is first touched,
 * and InitSession sets session-wide static settings.
 */
namespace webservice
{
	/// <summary>
	/// PBGroup registers this class as the Application group of the library it names, and the
	/// field-info attribute declares AppName as a PBString field.
	/// </summary>
	[Sybase.PowerBuilder.PBGroup("webservice",Sybase.PowerBuilder.PBGroupType.Application,"","c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl",null,"webservice")]
	[Sybase.PowerBuilder.PBFieldInfoCollection(new object[] {"AppName","webservice",typeof(Sybase.PowerBuilder.PBString)})]
	public  class c__webservice : Sybase.PowerBuilder.PBApplication
	{
		// Returns null when there is no current application or when it is not this type, because
		// the `as` cast fails quietly.
		public static c__webservice GetCurrentApplication(  )
		{
			c__webservice app = Sybase.PowerBuilder.PBApplication.CurrentApplication as c__webservice;
			// The self-reference field is filled on the first successful call, so any later call
			// or any code reading webservice gets this same object.
			if (app != null && app.webservice == null)
				app.webservice = app;
			return app;
		}
		// The five system objects below have no initializer of their own. The create event is
		// where they are built, so code that runs before create must not rely on them.
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "sqlca", null, "webservice", "", "", null, null, "sqlca")]
		public Sybase.PowerBuilder.PBTransaction sqlca;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "sqlda", null, "webservice", "", "", null, null, "sqlda")]
		public Sybase.PowerBuilder.PBDynamicDescriptionArea sqlda;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "sqlsa", null, "webservice", "", "", null, null, "sqlsa")]
		public Sybase.PowerBuilder.PBDynamicStagingArea sqlsa;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "error", null, "webservice", "", "", null, null, "error")]
		public Sybase.PowerBuilder.PBError error;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "message", null, "webservice", "", "", null, null, "message")]
		public Sybase.PowerBuilder.PBMessage message;

		// Error and Message override the base application's accessors and map straight onto the
		// error and message fields. Base-class code and code that uses the fields therefore share
		// one object, and assigning through a property replaces the field.
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public override Sybase.PowerBuilder.PBError Error 
		{
			get 
			{
				return this.error;
			}
			set 
			{
				this.error = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public override Sybase.PowerBuilder.PBMessage Message 
		{
			get 
			{
				return this.message;
			}
			set 
			{
				this.message = value;
			}
		}
		// These Object-kind fields are typed to the classes they are named after. Unlike the
		// Instance-kind helpers, InitUnInitedVariables does not create them, so they hold whatever
		// other code assigns.
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Object, "n_webservice", null, "n_webservice", "", "", null, null, "n_webservice")]
		public c__n_webservice n_webservice;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Object, "n_cst_internetresult", null, "n_cst_internetresult", "", "", null, null, "n_cst_internetresult")]
		public c__n_cst_internetresult n_cst_internetresult;
		// Created through the current session in InitUnInitedVariables, not at construction.
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "ln_base64", null, "webservice", "", "", null, null, "ln_base64")]
		public c__n_base64 ln_base64;
		// The attribute records an initializer expression, but the C# field keeps its default
		// value until InitUnInitedVariables parses the literal into it.
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "dt_demodate", null, "webservice", "", "", null, null, "dt_demodate = date ( '2025/12/31' )")]
		public Sybase.PowerBuilder.PBDate dt_demodate;
		// iir_msgbox, iinet_base and ln_rsa are all created in InitUnInitedVariables, so they are
		// only usable after that method has run.
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "iir_msgbox", null, "webservice", "", "", null, null, "iir_msgbox")]
		public c__n_cst_internetresult iir_msgbox;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "iinet_base", null, "webservice", "", "", null, null, "iinet_base")]
		public Sybase.PowerBuilder.Web.PBInet iinet_base;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "ln_rsa", null, "webservice", "", "", null, null, "ln_rsa")]
		public c__n_cst_rsa ln_rsa;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Object, "n_cst_internetresult_unicode", null, "n_cst_internetresult_unicode", "", "", null, null, "n_cst_internetresult_unicode")]
		public c__n_cst_internetresult_unicode n_cst_internetresult_unicode;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Object, "nvo_encrypt", null, "nvo_encrypt", "", "", null, null, "nvo_encrypt")]
		public c__nvo_encrypt nvo_encrypt;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Object, "u_winsock", null, "u_winsock", "", "", null, null, "u_winsock")]
		public c__u_winsock u_winsock;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Object, "n_base", null, "n_base", "", "", null, null, "n_base")]
		public c__n_base n_base;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Object, "sailjson", null, "sailjson", "", "", null, null, "sailjson")]
		public c__sailjson sailjson;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Object, "n_json", null, "n_json", "", "", null, null, "n_json")]
		public c__n_json n_json;

		// Calls the DllRegisterServer export of the library named in the attributes. The native
		// int status is passed through unchanged as a PBLong; the wrapper does not interpret it.
		[Sybase.PowerBuilder.PBFunction("dllregisterserver", new string[] {}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "SYVIZODns.dll")]
		[System.Runtime.InteropServices.DllImport("SYVIZODns.dll", EntryPoint = "DllRegisterServer", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int __PBExternal_dllregisterserver();
		public static Sybase.PowerBuilder.PBLong dllregisterserver()
        {
			// Only DllNotFoundException and EntryPointNotFoundException are caught. Any other
			// exception raised by the native call reaches the caller unchanged.
			try
			{
                int __rtrn = __PBExternal_dllregisterserver();
				return (Sybase.PowerBuilder.PBLong)__rtrn;
			}
			catch(System.DllNotFoundException)
			{
				// A library that cannot be found becomes a NoLoadLibrary runtime error naming the
				// library. A missing export becomes ExtFuncEntryNotFound naming the entry point.
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"SYVIZODns.dll");
			}
			catch(System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"DllRegisterServer");
			}
			// Reached only if PBRuntimeError.Throw returns instead of throwing. The caller then
			// gets a default PBLong rather than a native result.
			return new Sybase.PowerBuilder.PBLong();
		}
		// Wraps the getcpuid export of the library named in the attributes. It takes no arguments
		// and returns the native int as a PBLong without any checking.
		[Sybase.PowerBuilder.PBFunction("getcpuid", new string[] {}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "norvobex.dll")]
		[System.Runtime.InteropServices.DllImport("norvobex.dll", EntryPoint = "getcpuid", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int __PBExternal_getcpuid();
		public static Sybase.PowerBuilder.PBLong getcpuid()
        {
			try
			{
                int __rtrn = __PBExternal_getcpuid();
				return (Sybase.PowerBuilder.PBLong)__rtrn;
			}
			catch(System.DllNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"norvobex.dll");
			}
			catch(System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"getcpuid");
			}
			return new Sybase.PowerBuilder.PBLong();
		}
		// Binds to the ANSI entry point LoadLibraryA, so the path is marshaled as narrow
		// characters. Under Win32 a returned handle of zero means the module could not be loaded.
		[Sybase.PowerBuilder.PBFunction("loadlibrary", new string[] {"ref string"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "KERNEL32")]
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint="LoadLibraryA",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int __PBExternal_loadlibrary(System.Text.StringBuilder lplibfilename2);
        public static Sybase.PowerBuilder.PBLong loadlibrary(ref Sybase.PowerBuilder.PBString lplibfilename2)
        {
		    try
		    {
                // A null PowerBuilder string goes to the native side as a null pointer. Otherwise
                // the text is copied into a StringBuilder whose capacity equals the string's
                // length.
                System.Text.StringBuilder __var0;
                if (lplibfilename2.Null)
                    __var0 = null;
                else
                {
                    __var0 = new System.Text.StringBuilder(lplibfilename2.Length);
                    __var0.Append(lplibfilename2.Value);
                }

                int __rtrn = __PBExternal_loadlibrary(__var0);
                // The copy-back only happens when a buffer existed, so a null argument stays null.
                // A non-null argument is replaced by the buffer's text after the call.
                if (__var0 != null)
                    lplibfilename2 = __var0.ToString();

                return (Sybase.PowerBuilder.PBLong)__rtrn;
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"KERNEL32");
			}
			catch (System.EntryPointNotFoundException)
			{
				// This error text carries ;Ansi after the entry point name, as the other
				// ANSI-bound ref-string wrappers in this class do.
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"LoadLibraryA;Ansi");
			}
		    return new Sybase.PowerBuilder.PBLong();
        }
		[Sybase.PowerBuilder.PBFunction("freelibrary", new string[] {"long"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "KERNEL32")]
		[System.Runtime.InteropServices.DllImport("KERNEL32", EntryPoint = "FreeLibrary", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int __PBExternal_freelibrary(int hinstance);
		// Hands a handle from loadlibrary back to FreeLibrary. Under Win32 a nonzero result means
		// the module was released, and zero means failure.
		public static Sybase.PowerBuilder.PBLong freelibrary(Sybase.PowerBuilder.PBLong hinstance)
        {
			try
			{
				// The PBLong handle is narrowed to a 32-bit int before the call, and the result is
				// widened back the same way.
				int _hinstance = (int)hinstance;
                int __rtrn = __PBExternal_freelibrary(_hinstance);
				return (Sybase.PowerBuilder.PBLong)__rtrn;
			}
			catch(System.DllNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"KERNEL32");
			}
			catch(System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"FreeLibrary");
			}
			return new Sybase.PowerBuilder.PBLong();
		}
		[Sybase.PowerBuilder.PBFunction("createfilea", new string[] {"ref string","ulong","ulong","ulong","ulong","ulong","ulong"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "kernel32.dll")]
		[System.Runtime.InteropServices.DllImport("kernel32.dll",EntryPoint="CreateFileA",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern uint __PBExternal_createfilea(System.Text.StringBuilder fname, uint f_access, uint f_share, uint f_sec, uint f_create, uint f_flag, uint f_attrib);
        // Opens or creates a file through CreateFileA, forwarding the six numeric arguments as
        // unsigned 32-bit values. Under Win32 a failed call returns INVALID_HANDLE_VALUE, which
        // arrives here as 4294967295 (all 32 bits set).
        public static Sybase.PowerBuilder.PBULong createfilea(ref Sybase.PowerBuilder.PBString fname, Sybase.PowerBuilder.PBULong f_access, Sybase.PowerBuilder.PBULong f_share, Sybase.PowerBuilder.PBULong f_sec, Sybase.PowerBuilder.PBULong f_create, Sybase.PowerBuilder.PBULong f_flag, Sybase.PowerBuilder.PBULong f_attrib)
        {
		    try
		    {
                System.Text.StringBuilder __var0;
                if (fname.Null)
                    __var0 = null;
                else
                {
                    __var0 = new System.Text.StringBuilder(fname.Length);
                    __var0.Append(fname.Value);
                }
                // Each PBULong is cast one to one to uint in the same order as the native
                // parameters. For example, f_access 2147483648 reaches the native side as that
                // same bit pattern.
                uint __var1 = (uint)f_access;
                uint __var2 = (uint)f_share;
                uint __var3 = (uint)f_sec;
                uint __var4 = (uint)f_create;
                uint __var5 = (uint)f_flag;
                uint __var6 = (uint)f_attrib;

                // fname is copied back after the call like the other ref strings. CreateFileA only
                // reads the name, so the caller normally gets the same text back.
                uint __rtrn = __PBExternal_createfilea(__var0, __var1, __var2, __var3, __var4, __var5, __var6);
                if (__var0 != null)
                    fname = __var0.ToString();

                return (Sybase.PowerBuilder.PBULong)__rtrn;
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"kernel32.dll");
			}
			catch (System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"CreateFileA;Ansi");
			}
		    return new Sybase.PowerBuilder.PBULong();
        }
		[Sybase.PowerBuilder.PBFunction("createdirectorya", new string[] {"ref string","int"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "Kernel32.dll")]
		[System.Runtime.InteropServices.DllImport("Kernel32.dll",EntryPoint="CreateDirectoryA",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern short __PBExternal_createdirectorya(System.Text.StringBuilder pathname, short sa);
        // Creates one directory through CreateDirectoryA. sa travels as a 16-bit value, and the
        // native result is turned into a PowerBuilder boolean.
        public static Sybase.PowerBuilder.PBBoolean createdirectorya(ref Sybase.PowerBuilder.PBString pathname, Sybase.PowerBuilder.PBInt sa)
        {
		    try
		    {
                System.Text.StringBuilder __var0;
                if (pathname.Null)
                    __var0 = null;
                else
                {
                    __var0 = new System.Text.StringBuilder(pathname.Length);
                    __var0.Append(pathname.Value);
                }
                // The PBInt is narrowed to short to match the declared native parameter.
                short __var1 = (short)sa;

                short __rtrn = __PBExternal_createdirectorya(__var0, __var1);
                if (__var0 != null)
                    pathname = __var0.ToString();

                // Any nonzero return counts as success, so 1 gives True and 0 gives False,
                // following the Win32 BOOL convention.
                if (__rtrn == 0)
                    return Sybase.PowerBuilder.PBBoolean.False;
                else
                    return Sybase.PowerBuilder.PBBoolean.True;
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"Kernel32.dll");
			}
			catch (System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"CreateDirectoryA;Ansi");
			}
		    return new Sybase.PowerBuilder.PBBoolean();
        }
		[Sybase.PowerBuilder.PBFunction("getvolumeinformationa", new string[] {"ref string","ref string","ulong","ref ulong","ref ulong","ref ulong","ref string","ulong"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "Kernel32.dll")]
		[System.Runtime.InteropServices.DllImport("Kernel32.dll",EntryPoint="GetVolumeInformationA",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern short __PBExternal_getvolumeinformationa(System.Text.StringBuilder ls_rootpath, System.Text.StringBuilder ls_volumnename, uint lul_volumenamesize, ref uint lul_volumeserialnumber, ref uint lul_maximumcomponentlength, ref uint lul_filesystemflags, System.Text.StringBuilder ls_filesystemnamebuffer, uint lul_filesystemnamesize);
        // Reads volume details for the given root path, such as a drive root. The volume name and
        // file system name come back through two string buffers, and the serial number, maximum
        // component length and flags come back through the ref ulongs. Each StringBuilder is only
        // as large as the string it was copied from. The size arguments should therefore not
        // exceed the lengths of the volume name and file system name strings, which callers pad
        // beforehand.
        public static Sybase.PowerBuilder.PBBoolean getvolumeinformationa(ref Sybase.PowerBuilder.PBString ls_rootpath, ref Sybase.PowerBuilder.PBString ls_volumnename, Sybase.PowerBuilder.PBULong lul_volumenamesize, ref Sybase.PowerBuilder.PBULong lul_volumeserialnumber, ref Sybase.PowerBuilder.PBULong lul_maximumcomponentlength, ref Sybase.PowerBuilder.PBULong lul_filesystemflags, ref Sybase.PowerBuilder.PBString ls_filesystemnamebuffer, Sybase.PowerBuilder.PBULong lul_filesystemnamesize)
        {
		    try
		    {
                System.Text.StringBuilder __var0;
                // All three string arguments use the same null-or-copy pattern. A null
                // PowerBuilder string is sent as a null pointer, and that field is then skipped by
                // the native side.
                if (ls_rootpath.Null)
                    __var0 = null;
                else
                {
                    __var0 = new System.Text.StringBuilder(ls_rootpath.Length);
                    __var0.Append(ls_rootpath.Value);
                }
                System.Text.StringBuilder __var1;
                if (ls_volumnename.Null)
                    __var1 = null;
                else
                {
                    __var1 = new System.Text.StringBuilder(ls_volumnename.Length);
                    __var1.Append(ls_volumnename.Value);
                }
                uint __var2 = (uint)lul_volumenamesize;
                // The three numeric outputs are copied in before the call so that they can be
                // passed by ref. Their input values do not matter to the caller.
                uint __var3 = (uint)lul_volumeserialnumber;
                uint __var4 = (uint)lul_maximumcomponentlength;
                uint __var5 = (uint)lul_filesystemflags;
                System.Text.StringBuilder __var6;
                if (ls_filesystemnamebuffer.Null)
                    __var6 = null;
                else
                {
                    __var6 = new System.Text.StringBuilder(ls_filesystemnamebuffer.Length);
                    __var6.Append(ls_filesystemnamebuffer.Value);
                }
                uint __var7 = (uint)lul_filesystemnamesize;

                short __rtrn = __PBExternal_getvolumeinformationa(__var0, __var1, __var2, ref __var3, ref __var4, ref __var5, __var6, __var7);
                // Each string is written back only when its buffer was non-null. For example, a
                // root path padded to 260 spaces returns as whatever text the native side left in
                // the buffer.
                if (__var0 != null)
                    ls_rootpath = __var0.ToString();

                if (__var1 != null)
                    ls_volumnename = __var1.ToString();

                // The numeric outputs are written back without regard to the return value, so they
                // overwrite the caller's variables even when the call reports failure.
                lul_volumeserialnumber = (Sybase.PowerBuilder.PBULong)__var3;
                lul_maximumcomponentlength = (Sybase.PowerBuilder.PBULong)__var4;
                lul_filesystemflags = (Sybase.PowerBuilder.PBULong)__var5;
                if (__var6 != null)
                    ls_filesystemnamebuffer = __var6.ToString();

                // As with createdirectorya, zero means failure and any other value means success.
                if (__rtrn == 0)
                    return Sybase.PowerBuilder.PBBoolean.False;
                else
                    return Sybase.PowerBuilder.PBBoolean.True;
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"Kernel32.dll");
			}
			catch (System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"GetVolumeInformationA;Ansi");
			}
		    return new Sybase.PowerBuilder.PBBoolean();
        }
		[Sybase.PowerBuilder.PBFunction("getsystemdirectory", new string[] {"ref string","uint"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "kernel32.dll")]
		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetSystemDirectoryA", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern ushort __PBExternal_getsystemdirectory(System.Text.StringBuilder lpbuffer, ushort usize);
		// Fills lpbuffer with the system directory path through GetSystemDirectoryA and returns
		// the native count. Under Win32, 0 means failure, and a value larger than usize is the
		// buffer size the path would need.
		public static Sybase.PowerBuilder.PBUInt getsystemdirectory(ref Sybase.PowerBuilder.PBString lpbuffer, Sybase.PowerBuilder.PBUInt usize)
        {
			try
			{
                System.Text.StringBuilder __var0;
                if (lpbuffer.Null)
                    __var0 = null;
                else
                {
                    __var0 = new System.Text.StringBuilder(lpbuffer.Length);
                    __var0.Append(lpbuffer.Value);
                }
                // usize and the result both travel as 16-bit unsigned values. A usize of 300, for
                // example, arrives unchanged, but values above 65535 would wrap on the cast.
                ushort __var1 = (ushort)usize;

                ushort __rtrn = __PBExternal_getsystemdirectory(__var0, __var1);
                if (__var0 != null)
                    lpbuffer = __var0.ToString();

                return (Sybase.PowerBuilder.PBUInt)__rtrn;
			}
			catch(System.DllNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"kernel32.dll");
			}
			catch(System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"GetSystemDirectoryA");
			}
			return new Sybase.PowerBuilder.PBUInt();
		}
		[Sybase.PowerBuilder.PBFunction("sleep", new string[] {"long"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "kernel32")]
		[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "Sleep", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int __PBExternal_sleep(int ms);
		// Suspends the calling thread for ms milliseconds through Sleep, so a value of 500 pauses
		// for about half a second. The native int result is returned unchanged.
		public static Sybase.PowerBuilder.PBLong sleep(Sybase.PowerBuilder.PBLong ms)
        {
			try
			{
				// The PBLong is narrowed to int before the call, so the delay is limited to the
				// 32-bit signed range.
				int _ms = (int)ms;
                int __rtrn = __PBExternal_sleep(_ms);
				return (Sybase.PowerBuilder.PBLong)__rtrn;
			}
			catch(System.DllNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"kernel32");
			}
			catch(System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"Sleep");
			}
			return new Sybase.PowerBuilder.PBLong();
		}
		// Starts as False when the object is constructed. This class never changes it.
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "islogin", null, "webservice", "", "", false, typeof(Sybase.PowerBuilder.PBBoolean), "islogin = False")]
		public Sybase.PowerBuilder.PBBoolean islogin = new Sybase.PowerBuilder.PBBoolean(false);
		// internettoday, diskserailno and ls_exe start at PBString.DefaultValue. Nothing in this
		// class sets them.
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "internettoday", null, "webservice", "", "", null, null, "internettoday")]
		public Sybase.PowerBuilder.PBString internettoday = Sybase.PowerBuilder.PBString.DefaultValue;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "diskserailno", null, "webservice", "", "", null, null, "diskserailno")]
		public Sybase.PowerBuilder.PBString diskserailno = Sybase.PowerBuilder.PBString.DefaultValue;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "ls_exe", null, "webservice", "", "", null, null, "ls_exe")]
		public Sybase.PowerBuilder.PBString ls_exe = Sybase.PowerBuilder.PBString.DefaultValue;
		// The URL and domain settings start from fixed literals. Because they are public instance
		// fields, other code can replace them at run time.
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "servermessage", null, "webservice", "", "", "http://www.regserver.example/SYVIZOMessage.txt", typeof(Sybase.PowerBuilder.PBString), "servermessage = 'http://www.regserver.example/SYVIZOMessage.txt'")]
		public Sybase.PowerBuilder.PBString servermessage = new Sybase.PowerBuilder.PBString("http://www.regserver.example/SYVIZOMessage.txt");
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "reginfoonserver", null, "webservice", "", "", "http://www.regserver.example/SYVIZORegInfo.txt", typeof(Sybase.PowerBuilder.PBString), "reginfoonserver = 'http://www.regserver.example/SYVIZORegInfo.txt'")]
		public Sybase.PowerBuilder.PBString reginfoonserver = new Sybase.PowerBuilder.PBString("http://www.regserver.example/SYVIZORegInfo.txt");
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "regdemoinfoonserver", null, "webservice", "", "", "http://www.regserver.example/SYVIZORegDemoInfo.txt", typeof(Sybase.PowerBuilder.PBString), "regdemoinfoonserver = 'http://www.regserver.example/SYVIZORegDemoInfo.txt'")]
		public Sybase.PowerBuilder.PBString regdemoinfoonserver = new Sybase.PowerBuilder.PBString("http://www.regserver.example/SYVIZORegDemoInfo.txt");
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "reginfoonserverbackup", null, "webservice", "", "", "http://www.regbackup.example/SYVIZORegInfo.txt", typeof(Sybase.PowerBuilder.PBString), "reginfoonserverbackup = 'http://www.regbackup.example/SYVIZORegInfo.txt'")]
		public Sybase.PowerBuilder.PBString reginfoonserverbackup = new Sybase.PowerBuilder.PBString("http://www.regbackup.example/SYVIZORegInfo.txt");
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "regserverip", null, "webservice", "", "", "http://www.regserver.example/SYVIZORegServer.txt", typeof(Sybase.PowerBuilder.PBString), "regserverip = 'http://www.regserver.example/SYVIZORegServer.txt'")]
		public Sybase.PowerBuilder.PBString regserverip = new Sybase.PowerBuilder.PBString("http://www.regserver.example/SYVIZORegServer.txt");
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "regserverdomain", null, "webservice", "", "", "www.regserver.example", typeof(Sybase.PowerBuilder.PBString), "regserverdomain = 'www.regserver.example'")]
		public Sybase.PowerBuilder.PBString regserverdomain = new Sybase.PowerBuilder.PBString("www.regserver.example");
		// These enc-prefixed string fields only start at PBString.DefaultValue here. Nothing in
		// this class reads or writes them.
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "encycpuid", null, "webservice", "", "", null, null, "encycpuid")]
		public Sybase.PowerBuilder.PBString encycpuid = Sybase.PowerBuilder.PBString.DefaultValue;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "encylicensekey", null, "webservice", "", "", null, null, "encylicensekey")]
		public Sybase.PowerBuilder.PBString encylicensekey = Sybase.PowerBuilder.PBString.DefaultValue;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "encystatus", null, "webservice", "", "", null, null, "encystatus")]
		public Sybase.PowerBuilder.PBString encystatus = Sybase.PowerBuilder.PBString.DefaultValue;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "encylicensetype", null, "webservice", "", "", null, null, "encylicensetype")]
		public Sybase.PowerBuilder.PBString encylicensetype = Sybase.PowerBuilder.PBString.DefaultValue;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "encyeffectdate", null, "webservice", "", "", null, null, "encyeffectdate")]
		public Sybase.PowerBuilder.PBString encyeffectdate = Sybase.PowerBuilder.PBString.DefaultValue;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "encyexecute", null, "webservice", "", "", null, null, "encyexecute")]
		public Sybase.PowerBuilder.PBString encyexecute = Sybase.PowerBuilder.PBString.DefaultValue;
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "encyflag", null, "webservice", "", "", null, null, "encyflag")]
		public Sybase.PowerBuilder.PBString encyflag = Sybase.PowerBuilder.PBString.DefaultValue;
		// Both arrays are unbounded PowerBuilder string arrays that start empty at construction.
		// In PowerBuilder an unbounded array grows when an index past its end is assigned.
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "datastr", null, "webservice", "", "", null, null, "datastr [ ]"), Sybase.PowerBuilder.PBArray(typeof(Sybase.PowerBuilder.PBString))]
		public Sybase.PowerBuilder.PBArray datastr = new Sybase.PowerBuilder.PBUnboundedStringArray();
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "nullstr", null, "webservice", "", "", null, null, "nullstr [ ]"), Sybase.PowerBuilder.PBArray(typeof(Sybase.PowerBuilder.PBString))]
		public Sybase.PowerBuilder.PBArray nullstr = new Sybase.PowerBuilder.PBUnboundedStringArray();

		// This is the self-reference that GetCurrentApplication fills in. It is hidden from the
		// debugger so that inspecting it does not expand into an endless chain of the same object.
		[Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Object, "webservice", null, "webservice", "", "", null, null, "webservice")]
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never)]
		public c__webservice webservice;
		// C# runs field initializers before the constructor body, so islogin, the string settings
		// and the two arrays already hold their values when _init is called.
		public  c__webservice() { this._init(); } 
		// Passes a window handle and two ANSI strings to the Sat_LoadSkinEX export of the library
		// named in the attributes. A zero short result becomes False and any other value becomes
		// True.
		[Sybase.PowerBuilder.PBFunction("sat_loadskinex", new string[] {"ulong","string","string"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "SatManager.dll")]
		[System.Runtime.InteropServices.DllImport("SatManager.dll", EntryPoint = "Sat_LoadSkinEX", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern short __PBExternal_sat_loadskinex(uint hwnd, string lpszskinpath, string lpszininame);
		public static Sybase.PowerBuilder.PBBoolean sat_loadskinex(Sybase.PowerBuilder.PBULong hwnd, Sybase.PowerBuilder.PBString lpszskinpath, Sybase.PowerBuilder.PBString lpszininame)
        {
			try
			{
				uint _hwnd = (uint)hwnd;
				// These strings are passed by value. Nothing the native side does to them reaches
				// the caller, unlike the ref-string wrappers that copy their buffers back.
				string _lpszskinpath = (string)lpszskinpath;
				string _lpszininame = (string)lpszininame;
                short __rtrn = __PBExternal_sat_loadskinex(_hwnd, _lpszskinpath, _lpszininame);
				if(__rtrn == 0) return Sybase.PowerBuilder.PBBoolean.False;
				else return Sybase.PowerBuilder.PBBoolean.True;
			}
			catch(System.DllNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"SatManager.dll");
			}
			catch(System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"Sat_LoadSkinEX;Ansi");
			}
			return new Sybase.PowerBuilder.PBBoolean();
		}
		[Sybase.PowerBuilder.PBFunction("sat_removeskin", new string[] {"ulong"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "SatManager.dll")]
		[System.Runtime.InteropServices.DllImport("SatManager.dll", EntryPoint = "Sat_RemoveSkin", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void __PBExternal_sat_removeskin(uint hwnd);
		public static void sat_removeskin(Sybase.PowerBuilder.PBULong hwnd)
        {
			try
			{
				// Sat_RemoveSkin returns nothing, so the only failures this wrapper can surface
				// are the missing library and missing export errors.
				uint _hwnd = (uint)hwnd;
                __PBExternal_sat_removeskin(_hwnd);
			}
			catch(System.DllNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"SatManager.dll");
			}
			catch(System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"Sat_RemoveSkin");
			}
		}
		[Sybase.PowerBuilder.PBFunction("sat_register", new string[] {"string","string"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "SatManager.dll")]
		[System.Runtime.InteropServices.DllImport("SatManager.dll",EntryPoint="Sat_Register",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern void __PBExternal_sat_register(string lpstrname, string lpstrsn);
		// Sends two ANSI strings to Sat_Register. The export has no return value, so this wrapper
		// gives the caller no way to see whether it accepted them.
		public static void sat_register(Sybase.PowerBuilder.PBString lpstrname, Sybase.PowerBuilder.PBString lpstrsn)
        {
		    try
		    {
                string __var0 = (string)lpstrname;
                string __var1 = (string)lpstrsn;

                __PBExternal_sat_register(__var0, __var1);
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"SatManager.dll");
			}
			catch (System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"Sat_Register;Ansi");
			}
        }
		[Sybase.PowerBuilder.PBFunction("dllregisterserver_dcube", new string[] {}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "DCUBE.OCX")]
		[System.Runtime.InteropServices.DllImport("DCUBE.OCX", EntryPoint = "DllRegisterServer", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int __PBExternal_dllregisterserver_dcube();
		// Follows the same pattern as dllregisterserver but is bound to a different library's
		// DllRegisterServer export. Its distinct PowerBuilder name lets both wrappers exist in one
		// class, while the error text still names the shared export.
		public static Sybase.PowerBuilder.PBLong dllregisterserver_dcube()
        {
			try
			{
                int __rtrn = __PBExternal_dllregisterserver_dcube();
				return (Sybase.PowerBuilder.PBLong)__rtrn;
			}
			catch(System.DllNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"DCUBE.OCX");
			}
			catch(System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"DllRegisterServer");
			}
			return new Sybase.PowerBuilder.PBLong();
		}
		[Sybase.PowerBuilder.PBFunction("setcapture", new string[] {"ulong"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "user32.dll")]
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetCapture", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern uint __PBExternal_setcapture(uint hwnd);
		// Directs mouse input to the given window through SetCapture. Under Win32 the result is
		// the handle of the window that held capture before, or 0 if none did.
		public static Sybase.PowerBuilder.PBULong setcapture(Sybase.PowerBuilder.PBULong hwnd)
        {
			try
			{
				uint _hwnd = (uint)hwnd;
                uint __rtrn = __PBExternal_setcapture(_hwnd);
				return (Sybase.PowerBuilder.PBULong)__rtrn;
			}
			catch(System.DllNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"user32.dll");
			}
			catch(System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"SetCapture");
			}
			return new Sybase.PowerBuilder.PBULong();
		}
		[Sybase.PowerBuilder.PBFunction("releasecapture", new string[] {}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "user32.dll")]
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ReleaseCapture", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern uint __PBExternal_releasecapture();
		// Ends a mouse capture started with setcapture. Under Win32 a nonzero result means the
		// capture was released.
		public static Sybase.PowerBuilder.PBULong releasecapture()
        {
			try
			{
                uint __rtrn = __PBExternal_releasecapture();
				return (Sybase.PowerBuilder.PBULong)__rtrn;
			}
			catch(System.DllNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"user32.dll");
			}
			catch(System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"ReleaseCapture");
			}
			return new Sybase.PowerBuilder.PBULong();
		}
		[Sybase.PowerBuilder.PBFunction("setparent", new string[] {"long","long"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "user32.dll")]
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetParent", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int __PBExternal_setparent(int lchild, int lparent);
		// Makes lchild a child window of lparent through SetParent. Under Win32 the previous
		// parent's handle is returned, and 0 signals failure.
		public static Sybase.PowerBuilder.PBLong setparent(Sybase.PowerBuilder.PBLong lchild, Sybase.PowerBuilder.PBLong lparent)
        {
			try
			{
				// Both handles are narrowed to 32-bit ints to match the native declaration.
				int _lchild = (int)lchild;
				int _lparent = (int)lparent;
                int __rtrn = __PBExternal_setparent(_lchild, _lparent);
				return (Sybase.PowerBuilder.PBLong)__rtrn;
			}
			catch(System.DllNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"user32.dll");
			}
			catch(System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"SetParent");
			}
			return new Sybase.PowerBuilder.PBLong();
		}
		// Sets AppName and builds the five system objects through CreateInstance. Any code that
		// uses sqlca, message or error has to run after this event.
		[Sybase.PowerBuilder.PBEvent("create")]
		public override void create()
		{
			AppName = new Sybase.PowerBuilder.PBString("webservice");
			message = (Sybase.PowerBuilder.PBMessage)CreateInstance(typeof(Sybase.PowerBuilder.PBMessage));
			sqlca = (Sybase.PowerBuilder.PBTransaction)CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
			sqlda = (Sybase.PowerBuilder.PBDynamicDescriptionArea)CreateInstance(typeof(Sybase.PowerBuilder.PBDynamicDescriptionArea));
			sqlsa = (Sybase.PowerBuilder.PBDynamicStagingArea)CreateInstance(typeof(Sybase.PowerBuilder.PBDynamicStagingArea));
			error = (Sybase.PowerBuilder.PBError)CreateInstance(typeof(Sybase.PowerBuilder.PBError));
		}

		// Releases the same five objects that create built, each through the current session's
		// DestroyObject. The fields keep their references afterwards, so they must not be used
		// after destroy.
		[Sybase.PowerBuilder.PBEvent("destroy")]
		public override void destroy()
		{
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object)sqlca);
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object)sqlda);
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object)sqlsa);
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object)error);
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object)message);
		}

		// open and close have empty bodies, so starting or ending the application runs no code of
		// its own and the command line passed to open is ignored.
		[Sybase.PowerBuilder.PBEvent("open")]
		public override void open(Sybase.PowerBuilder.PBString commandline)
		{

		}

		[Sybase.PowerBuilder.PBEvent("close")]
		public override void close()
		{

		}

		// Calls WSACleanup to end this process's use of Windows Sockets. Under Winsock each
		// successful WSAStartup needs one matching cleanup, and a return of 0 means success.
		[Sybase.PowerBuilder.PBFunction("wsacleanup", new string[] {}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "wsock32.dll")]
		[System.Runtime.InteropServices.DllImport("wsock32.dll", EntryPoint = "WSACleanup", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern short __PBExternal_wsacleanup();
		public static Sybase.PowerBuilder.PBInt wsacleanup()
        {
			try
			{
                short __rtrn = __PBExternal_wsacleanup();
				return (Sybase.PowerBuilder.PBInt)__rtrn;
			}
			catch(System.DllNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"wsock32.dll");
			}
			catch(System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"WSACleanup");
			}
			return new Sybase.PowerBuilder.PBInt();
		}
		[Sybase.PowerBuilder.PBFunction("wsagetlasterror", new string[] {}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "wsock32.dll")]
		[System.Runtime.InteropServices.DllImport("wsock32.dll", EntryPoint = "WSAGetLastError", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern short __PBExternal_wsagetlasterror();
		// Returns the Winsock error code from the last failed socket call on this thread. Read it
		// right after the failing call, because later socket calls can change it.
		public static Sybase.PowerBuilder.PBInt wsagetlasterror()
        {
			try
			{
                short __rtrn = __PBExternal_wsagetlasterror();
				return (Sybase.PowerBuilder.PBInt)__rtrn;
			}
			catch(System.DllNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"wsock32.dll");
			}
			catch(System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"WSAGetLastError");
			}
			return new Sybase.PowerBuilder.PBInt();
		}
		[Sybase.PowerBuilder.PBFunction("gethostname", new string[] {"ref string","int"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "wsock32.dll")]
		[System.Runtime.InteropServices.DllImport("wsock32.dll",EntryPoint="gethostname",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern short __PBExternal_gethostname(System.Text.StringBuilder name, short namelen);
        // Writes the local host name into name through the ANSI gethostname. Winsock must already
        // be started. namelen should not exceed the padded length of name, since the buffer is
        // sized from that string. A result of 0 means success and -1 (SOCKET_ERROR) means failure.
        public static Sybase.PowerBuilder.PBInt gethostname(ref Sybase.PowerBuilder.PBString name, Sybase.PowerBuilder.PBInt namelen)
        {
		    try
		    {
                System.Text.StringBuilder __var0;
                if (name.Null)
                    __var0 = null;
                else
                {
                    __var0 = new System.Text.StringBuilder(name.Length);
                    __var0.Append(name.Value);
                }
                // The PBInt length is narrowed to short, so lengths above 32767 would wrap.
                short __var1 = (short)namelen;

                // The host name written by the native side replaces the caller's string during the
                // copy-back that follows.
                short __rtrn = __PBExternal_gethostname(__var0, __var1);
                if (__var0 != null)
                    name = __var0.ToString();

                return (Sybase.PowerBuilder.PBInt)__rtrn;
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"wsock32.dll");
			}
			catch (System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"gethostname;Ansi");
			}
		    return new Sybase.PowerBuilder.PBInt();
        }
		[Sybase.PowerBuilder.PBFunction("gethost", new string[] {"string","ref blob"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "PBWS32.DLL")]
		[System.Runtime.InteropServices.DllImport("PBWS32.DLL",EntryPoint="GetHost",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern string __PBExternal_gethost(string lpszhost, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] byte[] lpszaddress);
        // Passes a host string and a blob to the GetHost export of the library named in the
        // attributes and returns its string result. The blob is marshaled in and out, so the
        // caller has to size it beforehand and gets the written bytes back in the same variable.
        public static Sybase.PowerBuilder.PBString gethost(Sybase.PowerBuilder.PBString lpszhost, ref Sybase.PowerBuilder.PBBlob lpszaddress)
        {
		    try
		    {
                string __var0 = (string)lpszhost;
                // The PBBlob is converted to a byte array, and the native side writes into that
                // array.
                byte[] __var1 = (byte[])lpszaddress;

                string __rtrn = __PBExternal_gethost(__var0, __var1);
                // The byte array is wrapped back into a PBBlob and assigned to the caller's ref
                // variable, so the caller sees the bytes written during the call.
                lpszaddress = (Sybase.PowerBuilder.PBBlob)__var1;

                return (Sybase.PowerBuilder.PBString)__rtrn;
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"PBWS32.DLL");
			}
			catch (System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"GetHost;Ansi");
			}
		    return new Sybase.PowerBuilder.PBString();
        }

        // Created together with the other helper objects in InitUnInitedVariables.
        [Sybase.PowerBuilder.PBVariable(Sybase.PowerBuilder.VariableTypeKind.Instance, "inv_ping", null, "webservice", "", "", null, null, "inv_ping")]
        public c__n_cst_ping inv_ping;
        [Sybase.PowerBuilder.PBFunction("getip", new string[] {"string"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "GetNet.dll")]
        [System.Runtime.InteropServices.DllImport("GetNet.dll",EntryPoint="GetIp",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern string __PBExternal_getip(string name);
        // GetIp, GetLocalIp, GetName, GetLocalName, GetLanComputers, GetMac and GetLocalMac all
        // pass and return ANSI strings by value. None of them copies anything back into its
        // arguments. This one sends a name and returns the native string.
        public static Sybase.PowerBuilder.PBString getip(Sybase.PowerBuilder.PBString name)
        {
		    try
		    {
                string __var0 = (string)name;

                string __rtrn = __PBExternal_getip(__var0);
                // The native string is converted to PBString implicitly on return, whereas gethost
                // writes that cast out explicitly.
                return __rtrn;
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"GetNet.dll");
			}
			catch (System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"GetIp;Ansi");
			}
		    return new Sybase.PowerBuilder.PBString();
        }
		[Sybase.PowerBuilder.PBFunction("getlocalip", new string[] {}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "GetNet.dll")]
		[System.Runtime.InteropServices.DllImport("GetNet.dll",EntryPoint="GetLocalIp",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern string __PBExternal_getlocalip();
		// Takes no arguments and returns the GetLocalIp result as a PBString.
		public static Sybase.PowerBuilder.PBString getlocalip()
        {
		    try
		    {
                string __rtrn = __PBExternal_getlocalip();
                return __rtrn;
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"GetNet.dll");
			}
			catch (System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"GetLocalIp;Ansi");
			}
		    return new Sybase.PowerBuilder.PBString();
        }		[Sybase.PowerBuilder.PBFunction("getname", new string[] {"string"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "GetNet.dll")]
		[System.Runtime.InteropServices.DllImport("GetNet.dll",EntryPoint="GetName",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern string __PBExternal_getname(string ip);
        // Sends one address string to GetName and returns the native string.
        public static Sybase.PowerBuilder.PBString getname(Sybase.PowerBuilder.PBString ip)
        {
		    try
		    {
                string __var0 = (string)ip;

                string __rtrn = __PBExternal_getname(__var0);
                return __rtrn;
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"GetNet.dll");
			}
			catch (System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"GetName;Ansi");
			}
		    return new Sybase.PowerBuilder.PBString();
        }
		[Sybase.PowerBuilder.PBFunction("getlocalname", new string[] {}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "GetNet.dll")]
		[System.Runtime.InteropServices.DllImport("GetNet.dll",EntryPoint="GetLocalName",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern string __PBExternal_getlocalname();
		// Takes no arguments and returns the GetLocalName result as a PBString.
		public static Sybase.PowerBuilder.PBString getlocalname()
        {
		    try
		    {
                string __rtrn = __PBExternal_getlocalname();
                return __rtrn;
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"GetNet.dll");
			}
			catch (System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"GetLocalName;Ansi");
			}
		    return new Sybase.PowerBuilder.PBString();
        }		[Sybase.PowerBuilder.PBFunction("getlancomputers", new string[] {}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "GetNet.dll")]
		[System.Runtime.InteropServices.DllImport("GetNet.dll",EntryPoint="GetLanComputers",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern string __PBExternal_getlancomputers();
		// Takes no arguments and returns the single string from GetLanComputers. Any splitting of
		// that string is left to the caller.
		public static Sybase.PowerBuilder.PBString getlancomputers()
        {
		    try
		    {
                string __rtrn = __PBExternal_getlancomputers();
                return __rtrn;
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"GetNet.dll");
			}
			catch (System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"GetLanComputers;Ansi");
			}
		    return new Sybase.PowerBuilder.PBString();
        }		[Sybase.PowerBuilder.PBFunction("getmac", new string[] {"string"}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "GetNet.dll")]
		[System.Runtime.InteropServices.DllImport("GetNet.dll",EntryPoint="GetMac",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern string __PBExternal_getmac(string ip);
        // Sends one address string to GetMac and returns the native string.
        public static Sybase.PowerBuilder.PBString getmac(Sybase.PowerBuilder.PBString ip)
        {
		    try
		    {
                string __var0 = (string)ip;

                string __rtrn = __PBExternal_getmac(__var0);
                return __rtrn;
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"GetNet.dll");
			}
			catch (System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"GetMac;Ansi");
			}
		    return new Sybase.PowerBuilder.PBString();
        }
		[Sybase.PowerBuilder.PBFunction("getlocalmac", new string[] {}, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.External, "GetNet.dll")]
		[System.Runtime.InteropServices.DllImport("GetNet.dll",EntryPoint="GetLocalMac",CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern string __PBExternal_getlocalmac();
		// Takes no arguments and returns the GetLocalMac result as a PBString.
		public static Sybase.PowerBuilder.PBString getlocalmac()
        {
		    try
		    {
                string __rtrn = __PBExternal_getlocalmac();
                return __rtrn;
		    }
			catch (System.DllNotFoundException)
			{
			    Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.NoLoadLibrary,"GetNet.dll");
			}
			catch (System.EntryPointNotFoundException)
			{
				Sybase.PowerBuilder.PBRuntimeError.Throw(Sybase.PowerBuilder.RuntimeErrorCode.ExtFuncEntryNotFound,"GetLocalMac;Ansi");
			}
		    return new Sybase.PowerBuilder.PBString();
        }
        // Fills the fields that have no C# initializer, running after the base class has done its
        // own initialization.
        public override void InitUnInitedVariables()
        {
		    // The base call comes first so that anything the base class sets up exists before the
		    // helpers below are created.
		    base.InitUnInitedVariables();

            // Each helper is created through the current session, and every call passes false as
            // the second argument in the same way.
            this.ln_base64 = (c__n_base64)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__n_base64), false);

            // The literal is parsed into a PBDate once for each instance, so every application
            // object gets the same fixed value.
            this.dt_demodate = Sybase.PowerBuilder.PBSystemFunctions.Date(new Sybase.PowerBuilder.PBString("2025/12/31"));

            this.ln_rsa = (c__n_cst_rsa)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__n_cst_rsa), false);

            // inv_ping, iir_msgbox and iinet_base are created last. Code that uses them has to run
            // after this method.
            this.inv_ping = (c__n_cst_ping)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__n_cst_ping), false);
            this.iir_msgbox = (c__n_cst_internetresult)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__n_cst_internetresult), false);
            this.iinet_base = (Sybase.PowerBuilder.Web.PBInet)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(Sybase.PowerBuilder.Web.PBInet), false);
        }
		// Runs once, before the first instance is made or any static member is used, so
		// ApplicationName is set before a session creates this application.
		static c__webservice() { Sybase.PowerBuilder.PBApplication.ApplicationName = "webservice"; }

		// Sets process-wide static session settings. Because these are static, every session in
		// the process shares them.
		public static void InitSession()
		{
            // The library list is one semicolon-separated string, and this application's own
            // library is listed first.
            Sybase.PowerBuilder.Web.PBSession.SLibraryList = "webservice.pbd;pbsoapclient125.pbd;syvizo_proxylib.pbd";
            // Declares that the session has no PowerBuilder extensions.
            Sybase.PowerBuilder.PBSessionBase.HasPBExtensions = false;
			// Records the assembly that contains this class as the session's main assembly.
			Sybase.PowerBuilder.PBSessionBase.MainAssembly = System.Reflection.Assembly.GetExecutingAssembly();
		}        
	}							

}
