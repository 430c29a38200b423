// Stand-in for the game's feed server and licence server that DraveZa's PokerFeedsServiceWse proxy calls:
// a small SOAP 1.1 server on this machine that answers the proxy's operations from the data files in FeedData\
// beside it. As licence server it always refuses: Login answers that the licence has expired, and the trial-licence
// registration URL (any GET) answers a RegistrationSoftwareResponse that did not succeed.
// Start: mono FeedServer.exe [prefix], the prefix being the HttpListener URL prefix (default DefaultPrefix).
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace Stubs
{
	public class FeedServer
	{
		public const string ServiceNamespace = "http://www.feedhost.example/PokerFeedsServices/";
		public const string DefaultPrefix = "http://localhost:8731/";

		private readonly HttpListener listener = new HttpListener();
		private readonly string dataFolder = Path.Combine(Path.GetDirectoryName(typeof(FeedServer).Assembly.Location), "FeedData");

		public FeedServer(string prefix)
		{
			listener.Prefixes.Add(prefix);
		}

		public static void Main(string[] args)
		{
			string prefix = args.Length > 0 ? args[0] : DefaultPrefix;
			new FeedServer(prefix).Start();
			Console.WriteLine("Feed server stand-in listening on " + prefix);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return; // stopped
				}
				try
				{
					Answer(context);
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine(ex);
				}
				finally
				{
					context.Response.Close();
				}
			}
		}

		private void Answer(HttpListenerContext context)
		{
			string body;
			if (context.Request.HttpMethod == "GET")
			{
				// The trial-licence registration request: always refused.
				body = "<RegistrationSoftwareResponse RegistrationResult=\"Unknown\" />";
			}
			else
			{
				XmlDocument request = new XmlDocument();
				request.Load(context.Request.InputStream);
				XmlElement operation = (XmlElement)request.SelectSingleNode("/*/*[local-name()='Body']/*");
				try
				{
					body = "<" + operation.LocalName + "Response xmlns=\"" + ServiceNamespace + "\">" + Result(operation) + "</" + operation.LocalName + "Response>";
				}
				catch (Exception ex)
				{
					context.Response.StatusCode = 500;
					body = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault>";
				}
				body = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>";
			}
			byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + body);
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}

		private string Result(XmlElement operation)
		{
			string name = operation.LocalName;
			switch (name)
			{
				case "Login":
					// The licence is always refused: false means expired.
					return "<LoginResult>false</LoginResult>";
				case "Logout":
					return "";
				case "GetLanvoRas":
					XmlDocument catalogue = new XmlDocument();
					catalogue.Load(Path.Combine(dataFolder, "LanvoRas.xml"));
					return "<GetLanvoRasResult>" + catalogue.DocumentElement.InnerXml + "</GetLanvoRasResult>";
				case "GetCaptureProfile":
				case "GetHandHistoryParserSettings":
					// The client's data file, gzip-compressed, as base64 (a byte[] result).
					int pokerClientId = int.Parse(operation["pokerClientId", ServiceNamespace].InnerText);
					MemoryStream compressed = new MemoryStream();
					using (GZipStream gzip = new GZipStream(compressed, CompressionMode.Compress))
					{
						byte[] data = File.ReadAllBytes(Path.Combine(Path.Combine(dataFolder, name), pokerClientId + ".xml"));
						gzip.Write(data, 0, data.Length);
					}
					return "<" + name + "Result>" + Convert.ToBase64String(compressed.ToArray()) + "</" + name + "Result>";
				default:
					throw new NotSupportedException("Unknown operation " + name);
			}
		}
	}
}
