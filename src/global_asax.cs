namespace ASP
{
    // ASP.NET's name for the application class of Global.asax; the site has no Global.asax.
    public class global_asax : System.Web.HttpApplication
    {
    }
}
