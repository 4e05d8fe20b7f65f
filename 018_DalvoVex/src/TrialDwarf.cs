/*
 * Sends trial requests to a remote HTTP service as JSON POSTs. Initialize must run first: it
 * creates the shared static client, stores the base address and bearer token, and sets the
 * process's TLS protocols. The request methods then build their URLs from that address. Instances
 * come from a lazily created singleton.
 */
using DalvoVex.Trial.Models;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace DalvoVex
{
    public class TrialDwarf
    {
        private static TrialDwarf oneLittleDwarf;
        public static TrialDwarf TheOneAndOnly
        {
            get 
            {
                if (oneLittleDwarf == null)
                    oneLittleDwarf = new TrialDwarf();
                return oneLittleDwarf;
            }
        }
        private TrialDwarf() { }

        private static HttpClient _httpClient;
        private static string _baseUrl;

        /// <summary>Requests can be made once Initialize has given the trial service's address.</summary>
        public static bool IsInitialized => _baseUrl != null;

        /// <summary>
        /// Calling this again replaces the client and token for every later request; a null base
        /// address throws.
        /// </summary>
        public static void Initialize(string baseUrl, string token)
        {
            _httpClient = new HttpClient() ?? throw new ArgumentNullException(nameof(_httpClient));
            _baseUrl = baseUrl ?? throw new ArgumentNullException(nameof(baseUrl));
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            Utils.EnsureSecurityProtocol();
        }
        /// <summary>
        /// Only the status code matters here; the reply body is not read.
        /// </summary>
        public async Task<bool> SendCode(TrialRequestModel data)
        {
            var url = $"{_baseUrl}/RequestTrial";

            var content = new StringContent(
                JsonConvert.SerializeObject(data),
                Encoding.UTF8,
                "application/json"
                );

            var response = await _httpClient.PostAsync(url, content).ConfigureAwait(false);
            return response.IsSuccessStatusCode;
        }
        /// <summary>
        /// Returns the reply body as text whatever the status code is, leaving its meaning to the
        /// caller.
        /// </summary>
        public async Task<string> VerifyCode(TrialRequestModel data)
        {
            var url = $"{_baseUrl}/VerifyEmail";

            var content = new StringContent(
                JsonConvert.SerializeObject(data),
                Encoding.UTF8,
                "application/json"
                );

            var response = await _httpClient.PostAsync(url, content).ConfigureAwait(false);
            string resultString = await response.Content.ReadAsStringAsync();

            return resultString;
        }

        /// <summary>
        /// The email is serialized as a JSON string value, and the call blocks until the reply
        /// arrives. The body must be a JSON boolean, or deserialization throws.
        /// </summary>
        public bool IsUnreachableEmail(string email)
        {
            var url = $"{_baseUrl}/analyze_email";
            var content = new StringContent(
                JsonConvert.SerializeObject(email),
                Encoding.UTF8,
                "application/json"
                );
            var response = _httpClient.PostAsync(url, content).ConfigureAwait(false).GetAwaiter().GetResult();
            var result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            var result2 = JsonConvert.DeserializeObject<bool>(result);
            return result2;
        }
    }
}
