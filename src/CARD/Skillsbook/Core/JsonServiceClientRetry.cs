/*
 * Sends and receives ServiceStack requests as Json.NET JSON, and retries a GET or POST once when
 * it fails with a WebException whose message contains "ReadDone2". The constructor registers a
 * certificate check and sets the allowed TLS versions through the static ServicePointManager, so
 * both settings cover every HTTP request in the process, not only this client's. Serialization
 * rewrites one request type's duration field before writing, and deserialization reads the whole
 * body with a fresh JsonSerializer.
 */
using System;
using System.IO;
using System.Net;
using CARD.Skillsbook.ApiModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ServiceStack;
using ServiceStack.Web;

namespace CARD.Skillsbook.Core
{
  public class JsonServiceClientRetry : JsonServiceClient
  {
    public JsonServiceClientRetry(string baseUri) : base(baseUri)
    {
      ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;
      ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
    }

    public override void SerializeToStream(IRequest requestContext, object request, Stream stream)
    {
      try
      {
        //hack - serializing time span for some reason.  Only breaks on android
        string json = JsonConvert.SerializeObject(request);
        if (request.GetType() == typeof(SaveBehaviorData))
        {
          SaveBehaviorData behaviorData = (SaveBehaviorData)request;
          // XmlConvert writes the TimeSpan as an ISO 8601 duration, so 1 hour 30 minutes becomes
          // "PT1H30M"; if AppointmentLength has no value, Value throws and the catch below logs
          // and rethrows.
          string appLength = System.Xml.XmlConvert.ToString(behaviorData.AppointmentLength.Value);
          JObject jsonObject = JObject.Parse(json);
          // Only this property is replaced in the already serialized object, so every other field
          // keeps Json.NET's output.
          jsonObject["AppointmentLength"] = appLength;
          json = jsonObject.ToString();
        }

        stream.Flush();
        // The writer is flushed but not disposed, which leaves the caller's stream open after
        // writing.
        var writer = new StreamWriter(stream);
        writer.Write(json);
        writer.Flush();
      }
      catch (Exception e)
      {
        Console.WriteLine("Exception while serializing {0}. Exception: {1}", request.GetType(), e);
        throw;
      }
    }

    public override T DeserializeFromStream<T>(Stream stream)
    {
      JsonSerializer serializer = new JsonSerializer();

      try
      {
        // Disposing the reader also closes the response stream.
        using (var sr = new StreamReader(stream))
        using (var reader = new JsonTextReader(sr))
        {
          return serializer.Deserialize<T>(reader);
        }
      }
      catch (Exception e)
      {
        Console.WriteLine("Exception while deserializing. Exception: " + e);
        throw;
      }
    }

    private static bool ValidateRemoteCertificate(
        object sender,
        System.Security.Cryptography.X509Certificates.X509Certificate cert,
        System.Security.Cryptography.X509Certificates.X509Chain chain,
        System.Net.Security.SslPolicyErrors policyErrors
        )
    {
      var req = sender as HttpWebRequest;
      // Without an HttpWebRequest and its address there is no host to check, so the certificate is
      // refused.
      if (req == null || req.Address == null)
      {
        return false;
      }
      string host = req.Address.Host;
      // only error-free certificates from one of our known hosts (or their subdomains) are accepted.
      return policyErrors == System.Net.Security.SslPolicyErrors.None &&
        (IsHostInDomain(host, "service-a.example") || IsHostInDomain(host, "service-b.example") || IsHostInDomain(host, "xamarin.com") || IsHostInDomain(host, "service-qa.example") || IsHostInDomain(host, "service-c.example"));
    }

    private static bool IsHostInDomain(string host, string domain)
    {
      if (string.IsNullOrEmpty(host))
      {
        return false;
      }
      // A match needs the exact name or a dot before the domain, so "api.service-a.example" passes
      // while "xservice-a.example" does not.
      return string.Equals(host, domain, StringComparison.OrdinalIgnoreCase) ||
        host.EndsWith("." + domain, StringComparison.OrdinalIgnoreCase);
    }

    //Workaround for the many stupid iOS crashes we get with this on iOS 5
    [System.Diagnostics.DebuggerStepThrough]
    public override TResponse Get<TResponse>(IReturn<TResponse> request)
    {
      TResponse result = default(TResponse);
      try
      {
        result = base.Get<TResponse>(request);
      }
      catch (Exception ex)
      {
        // Only this case is retried, and only once; if the second call fails, its exception
        // reaches the caller uncaught.
        if (ex is WebException && ex.Message.Contains("ReadDone2"))
        {
          Log.WriteLine("ReadDone2 issue, trying again...");
          return base.Get<TResponse>(request);
        }
        else
        {
          throw ex;
        }
      }
      return result;
    }

    //Workaround for the many stupid iOS crashes we get with this on iOS 5
    [System.Diagnostics.DebuggerStepThrough]
    public override TResponse Post<TResponse>(IReturn<TResponse> request)
    {
      TResponse result = default(TResponse);
      try
      {
        result = base.Post<TResponse>(request);
      }
      catch (Exception ex)
      {
        // Same single retry as in Get, for POST requests that have a typed response.
        if (ex is WebException && ex.Message.Contains("ReadDone2"))
        {
          Log.WriteLine("ReadDone2 issue, trying again...");
          return base.Post<TResponse>(request);
        }
        else
        {
          throw ex;
        }
      }
      return result;
    }

    //Workaround for the many stupid iOS crashes we get with this on iOS 5
    [System.Diagnostics.DebuggerStepThrough]
    public override void Post(IReturnVoid request)
    {
      try
      {
        base.Post(request);
      }
      catch (Exception ex)
      {
        // Same single retry for requests with no response body; any other exception is rethrown.
        if (ex is WebException && ex.Message.Contains("ReadDone2"))
        {
          Log.WriteLine("ReadDone2 issue, trying again...");
          base.Post(request);
        }
        else
        {
          throw ex;
        }
      }
    }
  }
}
