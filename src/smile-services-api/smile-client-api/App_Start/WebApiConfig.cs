/*
 * Maps attribute routes first, then a fallback route that takes the controller and action names
 * from the URL path and leaves id optional.
 */
using System.Net.Http;
using System.Web.Http;
namespace smile_appgolive_api
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();
            
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "{controller}/{action}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
