// Stand-in for Microsoft WSE 3.0 (assembly Microsoft.Web.Services3), which no package registry serves. It holds only
// the members DraveZa calls: a SOAP client whose request context carries username tokens, and these tokens are written
// into the request's WS-Security header (wsse:Security). Timestamps and signatures are kept but not written.
using System;
using System.Collections.ObjectModel;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services3.Security.Tokens;

namespace Microsoft.Web.Services3
{
	/// <summary>
	/// A SOAP client that adds the security header of its request context to every request.
	/// </summary>
	public class WebServicesClientProtocol : SoapHttpClientProtocol
	{
		private SoapContext requestSoapContext = new SoapContext();

		public SoapContext RequestSoapContext
		{
			get { return requestSoapContext; }
		}

		protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
		{
			SoapUnknownHeader header = new SoapUnknownHeader();
			header.Element = requestSoapContext.Security.GetXml();
			message.Headers.Add(header);
			return base.GetWriterForMessage(message, bufferSize);
		}
	}

	public class SoapContext
	{
		private Security.Security security = new Security.Security();

		public Security.Security Security
		{
			get { return security; }
		}
	}
}

namespace Microsoft.Web.Services3.Security
{
	public class Security
	{
		public const string Namespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
		public const string UtilityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

		private Timestamp timestamp = new Timestamp();
		private Collection<SecurityToken> tokens = new Collection<SecurityToken>();
		private Collection<MessageSignature> elements = new Collection<MessageSignature>();

		public Timestamp Timestamp
		{
			get { return timestamp; }
		}

		public Collection<SecurityToken> Tokens
		{
			get { return tokens; }
		}

		public Collection<MessageSignature> Elements
		{
			get { return elements; }
		}

		/// <summary>
		/// The wsse:Security header element with one wsse:UsernameToken for each username token.
		/// </summary>
		public XmlElement GetXml()
		{
			XmlDocument document = new XmlDocument();
			XmlElement security = document.CreateElement("wsse", "Security", Namespace);
			foreach (SecurityToken token in tokens)
			{
				UsernameToken usernameToken = token as UsernameToken;
				if (usernameToken != null)
				{
					XmlElement element = document.CreateElement("wsse", "UsernameToken", Namespace);
					element.Attributes.Append(document.CreateAttribute("wsu", "Id", UtilityNamespace)).Value = token.Id;
					element.AppendChild(document.CreateElement("wsse", "Username", Namespace)).InnerText = usernameToken.Username;
					XmlElement password = (XmlElement)element.AppendChild(document.CreateElement("wsse", "Password", Namespace));
					password.SetAttribute("Type", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText");
					password.InnerText = usernameToken.Password;
					security.AppendChild(element);
				}
			}
			return security;
		}
	}

	public class Timestamp
	{
		private long ttlInSeconds = 300;

		/// <summary>
		/// A negative value means that the message does not expire.
		/// </summary>
		public long TtlInSeconds
		{
			get { return ttlInSeconds; }
			set { ttlInSeconds = value; }
		}
	}

	/// <summary>
	/// A signature of the message made with a token (not written).
	/// </summary>
	public class MessageSignature
	{
		public MessageSignature(SecurityToken token)
		{
		}
	}
}

namespace Microsoft.Web.Services3.Security.Tokens
{
	public enum PasswordOption
	{
		SendPlainText
	}

	public abstract class SecurityToken
	{
		private string id = "SecurityToken-" + Guid.NewGuid().ToString();

		/// <summary>
		/// The token's wsu:Id.
		/// </summary>
		public string Id
		{
			get { return id; }
		}
	}

	public class UsernameToken : SecurityToken
	{
		private string username;
		private string password;

		/// <summary>
		/// The password is sent as plain text, the one option there is.
		/// </summary>
		public UsernameToken(string username, string password, PasswordOption passwordOption)
		{
			this.username = username;
			this.password = password;
		}

		public string Username
		{
			get { return username; }
		}

		public string Password
		{
			get { return password; }
		}
	}
}
