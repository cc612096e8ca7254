// Stand-in for the distribution server behind MagSiteDistSoap, for machines that can't reach the
// real one: not that server. It serves the versions in one folder: <version>.zip for each version
// whose name is all digits, and <version>.txt as its readme.
//   dotnet run --project stubs/MagSiteDist -- <folder> [prefix]
// answers the SOAP 1.1 operations GetVersionList, GetNewestVersion, GetArchiveUrl and GetReadmeUrl
// on POST, and serves those files on GET under the prefix (http://localhost:8080/ unless given).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace MagSiteDist
{
    public static class Program
    {
        static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly Regex servedFile = new Regex(@"^\d+\.(zip|txt)$");

        static string folder;
        static string prefix;

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: MagSiteDist <folder> [prefix]");
                Environment.Exit(2);
            }
            folder = Path.GetFullPath(args[0]);
            prefix = args.Length > 1 ? args[1] : "http://localhost:8080/";
            if (!prefix.EndsWith("/")) { prefix += "/"; }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("MagSiteDist stand-in: " + folder + " on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    if (context.Request.HttpMethod == "POST") { Answer(context); }
                    else { Serve(context); }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        /// <summary>
        /// The versions in the folder, lowest first by number.
        /// </summary>
        static string[] Versions()
        {
            return Directory.GetFiles(folder, "*.zip")
                .Select(Path.GetFileNameWithoutExtension)
                .Where(v => v.Length > 0 && v.All(c => c >= '0' && c <= '9'))
                .OrderBy(v => BigInteger.Parse(v))
                .ToArray();
        }

        /// <summary>
        /// Takes the operation from the element in the SOAP Body and answers <Op>Response holding
        /// <Op>Result, in that element's namespace.
        /// </summary>
        static void Answer(HttpListenerContext context)
        {
            XElement operation = XDocument.Load(context.Request.InputStream).Root
                .Element(soap + "Body").Elements().First();
            XNamespace ns = operation.Name.Namespace;
            string name = operation.Name.LocalName;
            string version = operation.Elements().Where(e => e.Name.LocalName == "version").Select(e => e.Value).FirstOrDefault();

            object result;
            switch (name)
            {
                case "GetVersionList": result = Versions().Select(v => new XElement(ns + "string", v)); break;
                case "GetNewestVersion": result = Versions().LastOrDefault(); break;
                case "GetArchiveUrl": result = prefix + version + ".zip"; break;
                case "GetReadmeUrl": result = prefix + version + ".txt"; break;
                default:
                    context.Response.StatusCode = 500;
                    Write(context, new XElement(soap + "Fault",
                        new XElement("faultcode", "soap:Client"),
                        new XElement("faultstring", "unknown operation " + name)));
                    return;
            }
            Write(context, new XElement(ns + (name + "Response"),
                result == null ? null : new XElement(ns + (name + "Result"), result)));
        }

        static void Write(HttpListenerContext context, XElement body)
        {
            XDocument envelope = new XDocument(new XElement(soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", soap.NamespaceName),
                new XElement(soap + "Body", body)));
            byte[] bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// GET of <version>.zip or <version>.txt directly under the prefix; 404 for anything else.
        /// </summary>
        static void Serve(HttpListenerContext context)
        {
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
            string basePath = new Uri(prefix).AbsolutePath;
            string name = path.StartsWith(basePath) ? path.Substring(basePath.Length) : "";
            string file = Path.Combine(folder, name);
            if (!servedFile.IsMatch(name) || !File.Exists(file))
            {
                context.Response.StatusCode = 404;
                return;
            }
            context.Response.ContentType = name.EndsWith(".zip") ? "application/zip" : "text/plain";
            using (FileStream stream = File.OpenRead(file))
            {
                context.Response.ContentLength64 = stream.Length;
                stream.CopyTo(context.Response.OutputStream);
            }
        }
    }
}
