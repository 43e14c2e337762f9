/*
 * Builds and sends runbook calls. The constructor installs a configured HttpClient as the static
 * ApiClient. SetUrl and SetRequestBody store the path and the JSON body in thread-static fields,
 * and GetUrl and SetRequestHeaders read them back. Callers must store and read on the same thread,
 * because every other thread sees its own values.
 */
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;

namespace Microsoft.SelfService.Portal.Core.API.Helper
{
    public class APIHelper
    {
        /// <summary>
        /// ThreadStatic gives each thread its own copy, so work on different threads keeps separate
        /// URLs and bodies.
        /// </summary>
        [ThreadStatic]
        public static string? _Url;
        [ThreadStatic]
        public static string? _Body;
        /// <summary>
        /// Shared by all callers and replaced wholesale each time the constructor runs.
        /// </summary>
        public static HttpClient ApiClient { get; set; } = new HttpClient();

        public APIHelper(IConfiguration configuration)
        {
            HttpClient client = new HttpClient();
            // Throws if the Orchestrator:Url setting is missing, because the null value reaches
            // the Uri constructor.
            client.BaseAddress = new Uri(configuration["Orchestrator:Url"]!);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/xml"));
            // Basic authentication header: base64 of the UTF-8 bytes of the two format arguments
            // joined by a colon.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(
                                 "Basic", Convert.ToBase64String(
                               Encoding.UTF8.GetBytes(
                               string.Format("{0}:{1}", "<username>", "<password>"))));
            ApiClient = client;
        }
        public static void SetUrl(Guid RunbookId, string RestEndpointOperation)
        {
            // The runbook id is formatted inside guid'...' and the operation name becomes the last
            // path segment; the path is resolved against ApiClient.BaseAddress when posted.
            _Url = string.Format("/00000000-0000-0000-0000-000000000000/Runbooks(guid'{0}')/{1}", RunbookId, RestEndpointOperation);
        }

        public static string? GetUrl()
        {
            return _Url;
        }

        public static StringContent SetRequestHeaders(string ContentType)
        {
            // The TryParse result is ignored; for a string it cannot parse, mediaTypeHeader is
            // null.
            MediaTypeHeaderValue.TryParse(ContentType, out MediaTypeHeaderValue? mediaTypeHeader);

            // Uses whatever body SetRequestBody last stored on this thread.
            return new(_Body!, Encoding.UTF8, mediaTypeHeader);
        }
        public static void SetRequestBody(Guid parameters)
        {
            // Example: for a Guid g this serialises to
            // {"parameters":[{"__metadata":{"type":...},"name":"deploymentId","value":"g"}]}, with
            // the Guid written as a string.
            var value = new
            {
                parameters = new[]
                {
                    new
                    {
                        __metadata = new { type = "Orchestrator.ResourceModel.NameValuePair" },
                        name = "deploymentId",
                        value = parameters
                    }
                }
            };

            _Body = JsonSerializer.Serialize(value);
        }

        public static string? GetRequestBody()
        {
            return _Body;
        }
    }
}
