/*
 * Sends a form-encoded POST to a URL and returns the response body as text; Post sets method and
 * content type, AddParameters writes the body, and only then is the response requested.
 */
using System.Net;
using System.Collections.Specialized;
using System.IO;
using System.Text;

namespace Sellario.PresenceControl.Activation
{
	internal sealed class HttpRequest
	{
		public static string Post(string url, NameValueCollection parameters)
		{
			WebRequest webRequest = WebRequest.Create(url);
			webRequest.Method = "POST";
			webRequest.ContentType = "application/x-www-form-urlencoded";
			AddParameters(webRequest, parameters);

			WebResponse webResponse = webRequest.GetResponse();
			using (Stream stream = webResponse.GetResponseStream())
			{
				using (StreamReader reader = new StreamReader(stream, Encoding.Default))
				{
					string result = reader.ReadToEnd();
					webResponse.Close();
					return result;
				}
			}
		}

		private static void AddParameters(WebRequest request, NameValueCollection parameters)
		{
			StringBuilder data = new StringBuilder();
			foreach (string key in parameters.Keys)
			{
				// Joins pairs as key=value separated by ampersands, e.g. user=a and code=1 give
				// user=a&code=1; keys and values are written as given.
				if (data.Length > 0)
				{
					data.Append('&');
				}
				data.Append(key);
				data.Append('=');
				data.Append(parameters[key]);
			}

			byte[] buffer = System.Text.Encoding.GetEncoding(1252).GetBytes(data.ToString());
			// ContentLength is set to the encoded byte count before the request stream is opened,
			// because the length is sent ahead of the body.
			request.ContentLength = buffer.Length;
			using (Stream stream = request.GetRequestStream())
			{
				stream.Write(buffer, 0, buffer.Length);
			}
		}
	}
}
