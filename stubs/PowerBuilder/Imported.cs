// Stand-in for the PowerBuilder .NET runtime: types that the project only imports (using static, an alias)
// and calls nothing in. They are here so the imports resolve; they hold nothing.
namespace Sybase.PowerBuilder
{
    public static class ApplicationAttribute { }
    public static class DataWindowAttribute { }
    public static class FormAttribute { }
    public static class PBContextAttribute { }
    public static class SearchOptionAttribute { }
    public static class PBModifierAttribute { }
    public static class PBGlobalVariableAttribute { }
    public static class MenuAttribute { }
    public static class PBObjectAttribute { }
    public static class PBPrivateVariableAttribute { }
    public static class PBProtectedVariableAttribute { }
    public static class PBPublicVariableAttribute { }
    public static class PBScriptAttribute { }
    public static class PBSharedVariableAttribute { }
    public static class PBUndocVariableAttribute { }
    public static class RibbonAttribute { }
    public static class PBGlobalFunctionAttribute { }
    public static class PBSystemObject { }
    public static class PBFormalParameterAttribute { }
    public static class PBLocalVariableAttribute { }
    public static class WindowAttribute { }
    public static class VisualObjectAttribute { }
    public static class WebAttribute { }
    public static class StructAttribute { }
    public static class UserObjectAttribute { }
    public static class Serializer { }
    public static class CustomAttributes { }
    public static class DataStoreAttribute { }
}

namespace Sybase.PowerBuilder.Desktop
{
    public static class DesktopSystemFunctions { }
    public static class DesktopSystemClasses { }
    public static class DesktopGlobalVariableAttribute { }
}

namespace Sybase.PowerBuilder.WinWebDataWindowCommon
{
    public static class PBData { }
}
