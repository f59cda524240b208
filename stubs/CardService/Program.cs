// Stands in for the remote JSON service that the app's ServiceProxy calls (not available here):
// ASP.NET Core on the loopback address and port given on the command line (--urls), its data read
// at start from data.json beside it. Requests come as ServiceStack's JSON client sends them: GET
// with the DTO's fields in the query string, POST with the DTO as a Newtonsoft JSON body; both carry
// the Token that /login issued. Replies are written with Newtonsoft.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CardService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Create(args, out _).Run();
        }

        /// <summary>
        /// Builds the app with every route mapped, its data read from data.json beside it.
        /// </summary>
        public static WebApplication Create(string[] args, out Store store)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            if (builder.Configuration["urls"] == null) builder.WebHost.UseUrls("http://127.0.0.1:5080");
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            var app = builder.Build();
            store = Store.Load(Path.Combine(AppContext.BaseDirectory, "data.json"));
            app.MapCardRoutes(store);
            app.MapLessonRoutes(store);
            return app;
        }

        /// <summary>
        /// Maps one route: reads the request, refuses a missing or unknown token (401) unless the
        /// route is open, runs the handler under the store's lock and writes its result as JSON
        /// (null: 404; Req.NoBody: 204).
        /// </summary>
        public static void Api(this WebApplication app, string verbs, string path, Store store, Func<Req, object> handler, bool open = false)
        {
            app.MapMethods(path, verbs.Split(','), async (HttpContext context) =>
            {
                var req = await Req.ReadAsync(context.Request);
                lock (store)
                {
                    if (!open && (req.Me = store.ByToken(req.Str("Token"))) == null) return Results.Unauthorized();
                    object result = handler(req);
                    if (result == null) return Results.NotFound();
                    if (result == Req.NoBody) return Results.NoContent();
                    return Results.Content(JsonConvert.SerializeObject(result), "application/json");
                }
            });
        }
    }

    /// <summary>
    /// One request's fields, from the JSON body when there is one, else from the query string
    /// (lists comma-separated, dates as "s", enums by name or number, bools True/False).
    /// </summary>
    public class Req
    {
        public static readonly object NoBody = new object();
        public Therapist Me;
        public IQueryCollection Query;
        public JObject Body;

        public static async Task<Req> ReadAsync(HttpRequest request)
        {
            var req = new Req { Query = request.Query };
            string text = await new StreamReader(request.Body).ReadToEndAsync();
            if (!string.IsNullOrWhiteSpace(text))
            {
                var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None };
                req.Body = JObject.Load(reader);
            }
            return req;
        }

        public string Str(string name)
        {
            if (Body != null) return (Body[name] as JValue)?.Value == null ? null : Convert.ToString(((JValue)Body[name]).Value, CultureInfo.InvariantCulture);
            return Query.ContainsKey(name) ? (string)Query[name] : null;
        }

        public int Int(string name) { return int.TryParse(Str(name), out int value) ? value : 0; }
        public bool Bool(string name) { return bool.TryParse(Str(name), out bool value) && value; }
        public DateTime Date(string name) { return DateTime.Parse(Str(name), CultureInfo.InvariantCulture); }
        public T Enum<T>(string name) where T : struct { return System.Enum.Parse<T>(Str(name), true); }
        public T Get<T>(string name) { return Body?[name] == null ? default(T) : Body[name].ToObject<T>(); }

        public List<int> Ints(string name)
        {
            if (Body != null) return Get<List<int>>(name) ?? new List<int>();
            return (Str(name) ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
        }
    }
}
