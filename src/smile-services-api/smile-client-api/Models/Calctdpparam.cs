/*
 * Model pairing an applicno string with an integer disburse_amt1, which defaults to zero.
 */
using System.Web;

namespace smile_appgolive_api.Models
{
    public class Calctdpparam
    {
        public string applicno { get; set; }
        public int disburse_amt1 { get; set; }
    }
}
