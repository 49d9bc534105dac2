/*
 * Request and response shapes for the go-live endpoint. The request properties map one-to-one onto
 * p_-prefixed procedure parameters, and the response reports the outcome.
 */
using System.Web;

namespace smile_appgolive_api.Models
{
    public class Appgoliveparam
    {
        public string c_code { get; set; }
        public string applicdt { get; set; }
        public string lessee { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Int fields like this default to 0 when the JSON body leaves them out, so a missing value
        /// cannot be told apart from an explicit zero.
        /// </summary>
        public int leasetype { get; set; }
        public int applstype { get; set; }
        public int applsback { get; set; }
        public int buyback { get; set; }
        public int vendor { get; set; }
        public string appstatus { get; set; }
        public  string loc_code { get; set; }
        public string cat_code { get; set; }
        public string ind_code { get; set; }
        public string supp_code { get; set; }
        public string yearmade { get; set; }
        public string mktcode { get; set; }
        public int module { get; set; }
        public string jnsguna { get; set; }
        public string descs { get; set; }
        public string curr_user { get; set; }
        public string product_facility_code { get; set; }       
        public string campaign_code { get; set; }
        public string split_po { get; set; }
        public string price_list_code { get; set; }
        public int rental_pay { get; set; }
        public int tenor { get; set; }
        public string allow_deviation { get; set; }       
        public int purpose_loan_hd_code { get; set; }
        public int purpose_loan_dt_code { get; set; }
        public string loc_code_bi { get; set; }
        public string ojk_tujuan_pembiayaan { get; set; }       
        public string ojk_sumber_pembiayaan { get; set; }
        public string mcode { get; set; }
        public string strclease { get; set; }
        /// <summary>
        /// Dates are kept as strings and passed to the procedure without being parsed here.
        /// </summary>
        public string golive_date { get; set; }
        public string bast_date { get; set; }
        public string contract_date { get; set; }  
        public string reff_no { get; set; }
        public decimal rate { get; set; }
        public decimal amount_finance { get; set; }
    }
    /// <summary>
    /// On success, status is "1" and contract_no holds the agreement number. On failure, status is
    /// "0", message holds the exception text and contract_no holds the lessee value.
    /// </summary>
    public class ResponseData
    {
        public string contract_no { get; set; }
        public string status { get; set; }
        public string message { get; set; }
        public string reff_no { get; set; }

    }
}
