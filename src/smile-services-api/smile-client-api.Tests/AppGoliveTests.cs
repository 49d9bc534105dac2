/*
 * Integration tests that host the Web API in memory through HttpServer with the routes from
 * WebApiConfig, post a golive JSON body to AppGolive/Appgolive, then check the reply against rows
 * read back from the "smile" MySQL database. Each test uses a fresh reference number, so only that
 * run's rows match the queries, and a reachable database is required.
 */
using MySqlConnector;
using smile_appgolive_api.Models;
using System;
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using Xunit;

namespace smile_appgolive_api.Tests
{
    public class AppGoliveTests
    {
        static async Task<ResponseData> Post(string reffNo, string applicdt)
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            using (var client = new HttpClient(new HttpServer(config)))
            {
                // Only reff_no and applicdt vary; applicdt is spliced in unescaped, so callers
                // pass plain tokens.
                var json = "{\"c_code\":\"C01\",\"applicdt\":\"" + applicdt + "\",\"lessee\":\"L0001\",\"tenor\":12,"
                    + "\"rate\":9.5,\"amount_finance\":150000000,\"golive_date\":\"2026-12-11\",\"reff_no\":\"" + reffNo + "\"}";
                var response = await client.PostAsync("http://localhost/AppGolive/Appgolive", new StringContent(json, Encoding.UTF8, "application/json"));
                return await response.Content.ReadAsAsync<ResponseData>();
            }
        }

        static object Query(string sql, string reffNo)
        {
            using (var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["smile"].ConnectionString))
            using (var command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@reff_no", reffNo);
                // ExecuteScalar yields the first column of the first row, or null when nothing
                // matches.
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public async Task GoliveAnswersTheAgreementsContractNumber()
        {
            // The "N" format gives 32 hex digits without hyphens.
            var reffNo = Guid.NewGuid().ToString("N");

            var data = await Post(reffNo, "2026-12-01");

            Assert.Equal("1", data.status);
            Assert.Equal("Success", data.message);
            Assert.Equal(reffNo, data.reff_no);
            // The returned contract number must be the agreement's lsagree, reached through the
            // application carrying this reff_no.
            Assert.Equal(Query("SELECT g.lsagree FROM ls_agreement g JOIN ls_application a ON a.id = g.ls_applicationid WHERE a.reff_no = @reff_no", reffNo), data.contract_no);
            Assert.Equal("1", Query("SELECT status FROM api_log_smile WHERE reff_no = @reff_no", reffNo));
        }

        [Fact]
        public async Task RefusedDateAnswersStatusZeroAndLogsTheError()
        {
            var reffNo = Guid.NewGuid().ToString("N");

            // "x" is not a date, so the call is expected to be refused.
            var data = await Post(reffNo, "x");

            Assert.Equal("0", data.status);
            // On refusal the reply's contract_no holds the posted lessee.
            Assert.Equal("L0001", data.contract_no);
            Assert.NotEmpty(data.message);
            // The log row records "Error" here against "1" on success.
            Assert.Equal("Error", Query("SELECT status FROM api_log_smile WHERE reff_no = @reff_no", reffNo));
        }
    }
}
