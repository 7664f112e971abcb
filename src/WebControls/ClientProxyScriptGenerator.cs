/*
 * Builds an inline script block that defines, for each referenced web service with at least one
 * web method, a client object whose methods are created by RadAjaxServiceNamespace helpers.
 * GenerateClientProxyScript walks the services, ResolveURI turns each service path into the URL
 * stored on the object, and GenerateProxyMethod emits one registration call per method.
 */
using System;
using System.Reflection;
using System.IO;
using System.Text;

namespace Telerik.WebControls
{
	internal class ClientProxyScriptGenerator
	{
		internal static string GenerateClientProxyScript(WebServiceReferenceCollection services)
		{
			StringBuilder result = new StringBuilder();

			result.Append("<script type='text/javascript'>\r\n\t");
			WebServiceData serviceData = null;
			foreach(WebServiceReference service in services)
			{
				serviceData = new WebServiceData(service.Path);
				// A service with no web methods adds nothing to the script.
				if(serviceData.WebMethods.Count != 0)
				{
					// For a service type named S this emits a constructor window._S, and the line
					// after the methods assigns one instance of it to window.S.
					result.Append(string.Format("window._{0} = function()\r\n\t{{\r\n\t\t", serviceData.WebServiceType.Name));
					result.Append(string.Format("this.ServicePath = '{0}';\r\n\t", ResolveURI(service.Path)));
					foreach(MethodInfo methodInfo in serviceData.WebMethods)
					{
						result.Append(GenerateProxyMethod(methodInfo, service.PerformAsyncronousRequests));
					}
					result.Append("};\r\n\t");

					result.Append(string.Format("window.{0} = new window._{0}();\r\n", serviceData.WebServiceType.Name));
				}
			}

			result.Append("</script>");
			return result.ToString();
		}

		/// <summary>
		/// Needs HttpContext.Current, so it works only inside a request. "~/" becomes the
		/// application path with a trailing slash, for example "~/S.asmx" under "/app" gives
		/// "/app/S.asmx". A path without "~" is returned as it is.
		/// </summary>
		internal static string ResolveURI(string servicePath)
		{
			string relativeUrl = servicePath;
			if(servicePath.IndexOf("~") != - 1)
			{
				relativeUrl = servicePath.Replace("~/", ClientProxyScriptGenerator.EndWithSlash(System.Web.HttpContext.Current.Request.ApplicationPath));
			}


			Uri uri = new Uri(System.Web.HttpContext.Current.Request.Url, relativeUrl);
			string requestUrl = uri.AbsoluteUri;
		
			return relativeUrl;

		}


		/// <summary>
		/// Appends the separator the path already uses: on Windows "/app" holds no backslash, so
		/// '/' is chosen and "/app/" is returned.
		/// </summary>
		private static string EndWithSlash(string path)
		{
			string slashType = path.IndexOf(Path.DirectorySeparatorChar) >= 0 ?
				Path.DirectorySeparatorChar.ToString() : Path.AltDirectorySeparatorChar.ToString();
			if (!path.EndsWith(slashType))
				path += slashType;
			return path;
		}

		/// <summary>
		/// For a method Add(a, b) with asynchronous requests this returns
		/// RadAjaxServiceNamespace.CreateProxyMethod(this, "Add", "a", "b"); otherwise
		/// CreateSyncProxyMethod is named.
		/// </summary>
		private static string GenerateProxyMethod(MethodInfo methodInfo, bool performAsynchronousRequests)
		{
			string mParams = string.Empty;
			foreach(ParameterInfo pi in methodInfo.GetParameters())
			{
				mParams += string.Format(", \"{0}\"" , pi.Name);
			}

			string createProxyMethodName = "CreateProxyMethod";
			if(!performAsynchronousRequests)
			{
				createProxyMethodName = "CreateSyncProxyMethod";
			}

			return string.Format("\tRadAjaxServiceNamespace.{0}(this, \"{1}\"{2});\r\n\t", createProxyMethodName, methodInfo.Name, mParams);
		
		}
	}
}
