/*
 * Model class with one settable string property, applicno, and nothing else.
 */
using System.Web;

namespace smile_appgolive_api.Models
{
    public class ApproveEntryparam
    {
        public string applicno { get; set; }
    }
}
