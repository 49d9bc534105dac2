/*
 * Takes a go-live request as JSON and copies each field into a parameter table with a p_ prefix.
 * It then runs a stored procedure that inserts the application and hands back the new id. That
 * same table, plus the id, drives a second procedure that reads the agreement row, whose lsagree
 * value becomes the contract number. A success log entry follows; an earlier failure instead logs
 * and returns an error response.
 */
using MFin.DataAccessLayer;
using smile_appgolive_api.Models;
using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;

namespace smile_appgolive_api.Controllers
{
    [RoutePrefix("[appgolive]")]
    public class AppGoliveController : ApiController
    {
        /// <summary>
        /// Web API builds a new controller for each request, so this starts fresh each time. Status
        /// stays null until the success path sets it, and the catch block depends on that.
        /// </summary>
        ResponseData resForAppentry = new ResponseData();

        [HttpPost]
        public async Task<ResponseData> Appgolive([FromBody] Appgoliveparam param)
        {
            GeneralDAL generalDAL = null;
            Hashtable htpost = null;
            // The insert procedure fills this through the ref argument. It stays 0 if the insert
            // throws.
            int applicationId = 0;
            try
            {
                generalDAL = new GeneralDAL();
                htpost = new Hashtable();

                htpost["p_c_code"] = param.c_code;
                htpost["p_applicdt"] = param.applicdt;
                htpost["p_lessee"] = param.lessee;
                htpost["p_name"] = param.name;
                htpost["p_leasetype"] = param.leasetype;
                htpost["p_applstype"] = param.applstype;
                htpost["p_applsback"] = param.applsback;
                htpost["p_buyback"] = param.buyback;
                htpost["p_vendor"] = param.vendor;
                htpost["p_appstatus"] = param.appstatus;
                htpost["p_loc_code"] = param.loc_code;
                htpost["p_cat_code"] = param.cat_code;
                htpost["p_ind_code"] = param.ind_code;
                htpost["p_supp_code"] = param.supp_code;
                htpost["p_yearmade"] = param.yearmade;
                htpost["p_mktcode"] = param.mktcode;
                htpost["p_module"] = param.module;
                htpost["p_jnsguna"] = param.jnsguna;
                htpost["p_descs"] = param.descs;
                htpost["p_curr_user"] = param.curr_user;
                htpost["p_product_facility_code"] = param.product_facility_code;
                htpost["p_campaign_code"] = param.campaign_code;
                htpost["p_split_po"] = param.split_po;
                htpost["p_price_list_code"] = param.price_list_code;
                htpost["p_rental_pay"] = param.rental_pay;
                htpost["p_tenor"] = param.tenor;
                htpost["p_allow_deviation"] = param.allow_deviation;
                htpost["p_purpose_loan_hd_code"] = param.purpose_loan_hd_code;
                htpost["p_purpose_loan_dt_code"] = param.purpose_loan_dt_code;
                htpost["p_loc_code_bi"] = param.loc_code_bi;
                htpost["p_ojk_tujuan_pembiayaan"] = param.ojk_tujuan_pembiayaan;
                htpost["p_ojk_sumber_pembiayaan"] = param.ojk_sumber_pembiayaan;
                htpost["p_mcode"] = param.mcode;
                htpost["p_strclease"] = param.strclease;
                htpost["p_golive_date"] = param.golive_date;
                htpost["p_contract_date"] = param.contract_date;
                htpost["p_bast_date"] = param.bast_date;
                htpost["p_reff_no"] = param.reff_no;
                htpost["p_rate"] = param.rate;
                htpost["p_amount_finance"] = param.amount_finance;
                
                // Audit columns come from the server, not the caller: a fixed API tag, a loopback
                // address and the current time.
                htpost["p_cre_date"] = System.DateTime.Now;
                htpost["p_cre_by"] = "API";
                htpost["p_cre_ip_address"] = "127.0.0.1";
                htpost["p_mod_date"] = System.DateTime.Now;
                htpost["p_mod_by"] = "API";
                htpost["p_mod_ip_address"] = "127.0.0.1";
                generalDAL.Insert("xsp_ls_application_insert_appgolive_api", htpost, ref applicationId);

                // The id goes into the same table, so the read-back call gets every insert key
                // plus the new id.
                htpost["p_ls_applicationid"] = applicationId;

                var objData = generalDAL.GetRow("xsp_ls_agreement_getrow_api", htpost);

                // If reading lsagree throws here, status is still null, so the catch treats it as
                // a full failure rather than a logging failure.
                resForAppentry.contract_no = objData["lsagree"].ToString();
                resForAppentry.status = "1";
                resForAppentry.message = "Success";
                resForAppentry.reff_no = param.reff_no;


                // The log entry is keyed by the contract number, and the insert keys are still in
                // the table.
                htpost["p_code_header"] = objData["lsagree"].ToString();
                htpost["p_status"] = "1";
                htpost["p_reff_no"] = param.reff_no;
                htpost["p_log_description"] = "Success from AppgoliveGet process";
                generalDAL.ExecRawSP("xsp_api_log_smile_insert", htpost);
                
                return resForAppentry;
            }
            catch (Exception e)
            {
                // the application and its agreement are recorded; only the log line failed
                if (resForAppentry.status == "1")
                {
                    return resForAppentry;
                }

                // Only one level is unwrapped: a wrapper with an inner exception yields the inner
                // message; otherwise the outer message is used.
                string errorMessage = (e.InnerException ?? e).Message;

                // No contract number exists on this path, so the lessee value is used as the log
                // header and is also returned as contract_no.
                htpost["p_code_header"] = param.lessee;
                htpost["p_status"] = "Error";
                htpost["p_log_description"] = errorMessage;
                // The modification stamp is reset to the failure time. If this log call throws,
                // the exception leaves the method.
                htpost["p_mod_date"] = System.DateTime.Now;
                htpost["p_mod_by"] = "API";
                htpost["p_mod_ip_address"] = "127.0.0.1";
                generalDAL.ExecRawSP("xsp_api_log_smile_insert", htpost);

                resForAppentry.contract_no = param.lessee;
                resForAppentry.status = "0";
                resForAppentry.message = errorMessage;
                resForAppentry.reff_no = param.reff_no;

                return resForAppentry;
            }
        }

    }
}
