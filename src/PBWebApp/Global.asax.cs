/*
 * Declares the web application's global class, with all behaviour inherited from the PowerBuilder
 * base.
 */
namespace PBWebApp
{
    public class Global : Sybase.PowerBuilder.Web.WebGlobal
    {
    }
}
