// Stand-in for ServiceStack.Client and ServiceStack.Interfaces (not served by any registry here):
// the route attribute, the request/response marker types and a JSON service client that does real
// HTTP through HttpClient. The route's {Field} parts take the request DTO's fields; GET sends its
// fields as a query string, POST sends it as a JSON body; both bodies go through the client's own
// virtual SerializeToStream/DeserializeFromStream.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace ServiceStack
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RouteAttribute : Attribute
    {
        public RouteAttribute(string path) : this(path, null) { }

        public RouteAttribute(string path, string verbs)
        {
            Path = path;
            Verbs = verbs;
        }

        public string Path { get; set; }
        public string Verbs { get; set; }
    }

    public interface IReturn<T> { }

    public interface IReturnVoid { }

    /// <summary>
    /// This stub's ResponseStatus has no members, unlike ServiceStack's, which carries ErrorCode,
    /// Message, StackTrace and Errors.
    /// </summary>
    public class ResponseStatus { }

    public class WebServiceException : Exception
    {
        public WebServiceException(string message, int statusCode, string serverStackTrace) : base(message)
        {
            StatusCode = statusCode;
            ServerStackTrace = serverStackTrace;
        }

        public int StatusCode { get; private set; }
        public string ServerStackTrace { get; private set; }
    }

    public class JsonServiceClient
    {
        static readonly HttpClient http = new HttpClient();

        public JsonServiceClient(string baseUri)
        {
            BaseUri = baseUri.TrimEnd('/');
        }

        public string BaseUri { get; private set; }

        public virtual TResponse Get<TResponse>(IReturn<TResponse> requestDto)
        {
            return Send<TResponse>(new HttpRequestMessage(HttpMethod.Get, BaseUri + PathOf(requestDto) + QueryOf(requestDto)));
        }

        public virtual TResponse Post<TResponse>(IReturn<TResponse> requestDto)
        {
            return Send<TResponse>(PostMessage(requestDto));
        }

        public virtual void Post(IReturnVoid requestDto)
        {
            Send<object>(PostMessage(requestDto));
        }

        /// <summary>
        /// This stub serializes with System.Text.Json, where ServiceStack's JsonServiceClient uses
        /// its own ServiceStack.Text serializer.
        /// </summary>
        public virtual void SerializeToStream(Web.IRequest requestContext, object request, Stream stream)
        {
            System.Text.Json.JsonSerializer.Serialize(stream, request, request.GetType());
        }

        public virtual T DeserializeFromStream<T>(Stream stream)
        {
            return System.Text.Json.JsonSerializer.Deserialize<T>(stream);
        }

        HttpRequestMessage PostMessage(object requestDto)
        {
            var body = new MemoryStream();
            SerializeToStream(null, requestDto, body);
            var message = new HttpRequestMessage(HttpMethod.Post, BaseUri + PathOf(requestDto));
            message.Content = new ByteArrayContent(body.ToArray());
            message.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
            return message;
        }

        TResponse Send<TResponse>(HttpRequestMessage message)
        {
            message.Headers.Accept.ParseAdd("application/json");
            using (var response = http.Send(message))
            {
                var stream = response.Content.ReadAsStream();
                if (!response.IsSuccessStatusCode)
                {
                    string text = new StreamReader(stream).ReadToEnd();
                    // This stub uses the raw error body (or the reason phrase) as the message and
                    // passes no server stack trace, unlike ServiceStack, which reads the error's
                    // ResponseStatus into the exception.
                    throw new WebServiceException(string.IsNullOrEmpty(text) ? response.ReasonPhrase : text, (int)response.StatusCode, null);
                }
                if (typeof(TResponse) == typeof(object) || response.Content.Headers.ContentLength == 0)
                {
                    return default(TResponse);
                }
                return DeserializeFromStream<TResponse>(stream);
            }
        }

        static string PathOf(object requestDto)
        {
            var route = requestDto.GetType().GetCustomAttribute<RouteAttribute>();
            if (route == null)
            {
                throw new InvalidOperationException("No [Route] on " + requestDto.GetType().Name);
            }
            string path = route.Path;
            foreach (var property in requestDto.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                path = path.Replace("{" + property.Name + "}", Uri.EscapeDataString(Format(property.GetValue(requestDto) ?? "")));
            }
            return path;
        }

        static string QueryOf(object requestDto)
        {
            var query = new StringBuilder();
            foreach (var property in requestDto.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = property.GetValue(requestDto);
                if (value == null)
                {
                    continue;
                }
                query.Append(query.Length == 0 ? "?" : "&");
                query.Append(Uri.EscapeDataString(property.Name)).Append('=').Append(Uri.EscapeDataString(Format(value)));
            }
            return query.ToString();
        }

        static string Format(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("s", CultureInfo.InvariantCulture);
            }
            if (value is IEnumerable && !(value is string))
            {
                return string.Join(",", ((IEnumerable)value).Cast<object>().Select(Format));
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}

namespace ServiceStack.Web
{
    public interface IRequest { }
}
