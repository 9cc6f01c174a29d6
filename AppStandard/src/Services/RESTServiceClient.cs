using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using AppStandard.Interfaces;
using AppStandard.Model;
using AppStandard.Model.RestAPI;
using AppStandard.Model.RestAPI.RestUser;

namespace AppStandard.Services
{
    /// <summary>
    /// The user API of the order server: HTTP + JSON below Definitions.RestBaseUrl. A session id is
    /// fetched (POST session), activated (POST session/activate) and then sent as the X-Session header
    /// with register, user and forgotpassword. Errors come back as {"error": code, "message": text}.
    /// A network failure counts as a failed step.
    /// </summary>
    public class RESTServiceClient : IRestService
    {
        private static readonly HttpClient http = new HttpClient();
        private string sessionId;
        private DateTime sessionExpires;
        private bool sessionActive;

        public async Task<bool> GetSession()
        {
            if (sessionId != null && DateTime.UtcNow < sessionExpires)
            {
                return true;
            }
            var (ok, reply) = await Send("session", null);
            sessionActive = false;
            sessionId = ok ? (string)reply["session"] : null;
            // The session is renewed a minute before the server lets it expire.
            sessionExpires = DateTime.UtcNow.AddSeconds(ok ? (int)reply["expires"] - 60 : 0);
            return sessionId != null;
        }

        public async Task<bool> ActivateSession()
        {
            if (!sessionActive && sessionId != null)
            {
                var (ok, reply) = await Send("session/activate", null);
                sessionActive = ok && (bool)reply["active"];
            }
            return sessionActive;
        }

        public async Task<string> Register(REST_RegisterUser checkUser)
        {
            var (ok, reply) = await Send("register", checkUser);
            if (ok)
            {
                return "ok";
            }
            // The server's error code is shown in the app's words where the translation table has it.
            string code = (string)reply?["error"] ?? "";
            string text = TranslationTables.Translate(code);
            return text != "<TranslationNotFound>" ? text : (string)reply?["message"] ?? code;
        }

        public async Task<REST_User> GetUser(string login, string password)
        {
            var (ok, reply) = await Send("user", new { Login = login, Password = password });
            return ok ? reply.ToObject<REST_User>() : null;
        }

        public async Task<bool> ForgotPassword(string userLogin)
        {
            return (await Send("forgotpassword", new { Email = userLogin })).ok;
        }

        /// <summary>
        /// POSTs the body as JSON and returns whether the server accepted it, with its JSON reply
        /// (null when there is none).
        /// </summary>
        private async Task<(bool ok, JObject reply)> Send(string path, object body)
        {
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Post, Definitions.RestBaseUrl.TrimEnd('/') + "/" + path)
                {
                    Content = new StringContent(body == null ? "{}" : JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
                };
                if (sessionId != null)
                {
                    request.Headers.Add("X-Session", sessionId);
                }
                using (var response = await http.SendAsync(request))
                {
                    string text = await response.Content.ReadAsStringAsync();
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // Session unknown or expired on the server: the next GetSession fetches a new one.
                        sessionId = null;
                        sessionActive = false;
                    }
                    JObject reply = text.TrimStart().StartsWith("{") ? JObject.Parse(text) : null;
                    return (response.IsSuccessStatusCode && reply != null, reply);
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is WebException || ex is TaskCanceledException || ex is JsonException)
            {
                Console.WriteLine("REST " + path + " failed: " + ex.Message);
                return (false, null);
            }
        }
    }
}
