/*
 * Serves the site's pages and stylesheets through ASP.NET MVC. The page actions render their
 * views, and some set a ViewBag message. SendVariables stores the posted request body in session
 * state under "variables.less". GetCss compiles the bootstrap LESS entry file with dotless on each
 * call and returns the result as a downloadable CSS file.
 */
using BootstrapBrander.Classes;
using dotless.Core;
using dotless.Core.configuration;
using System;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace BootstrapBrander.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Buttons()
        {
            ViewBag.Message = "Your application description page.";

            return View();
        }

        public ActionResult Elements()
        {
            ViewBag.Message = "Your application description page.";

            return View();
        }

        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";

            return View();
        }

        public FileContentResult GetCssStart()
        {
            String contentType = "text/css";

            // Fixed stylesheet that only sets a white page background.
            String applicationCss = "body { background-color : #fff; }";
            byte[] applicationBytes = Encoding.UTF8.GetBytes(applicationCss);
            FileContentResult response = new FileContentResult(applicationBytes, contentType);

            return response;
        }

        [HttpPost]
        public EmptyResult SendVariables()
        {
            var stream = Request.InputStream;
            // Rewinds the body stream so the whole body is read, even if its position moved
            // earlier in the request.
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            string lessVariables = new System.IO.StreamReader(stream).ReadToEnd();

            // Each post replaces this session's previous value, stored exactly as sent.
            HttpContext.Session["variables.less"] = lessVariables;

            return new EmptyResult();
        }

        public FileContentResult GetCss()
        {
            String contentType = "text/css";

            String lessSource = System.IO.File.ReadAllText(System.Web.Hosting.HostingEnvironment.MapPath(@"~/Content/bootstrap/bootstrap.less"));

            DotlessConfiguration dotlessConfiguration = new DotlessConfiguration();
            dotlessConfiguration.MinifyOutput = false;
            dotlessConfiguration.ImportAllFilesAsLess = true;
            // With caching off, the LESS is reparsed on every request.
            dotlessConfiguration.CacheEnabled = false;
            // dotless resolves imported files through this reader type.
            dotlessConfiguration.LessSource = typeof(VirtualFileReader);

            String output = Less.Parse(lessSource, dotlessConfiguration);

            byte[] response = Encoding.UTF8.GetBytes(output);
            FileContentResult fileContentResult = new FileContentResult(response, contentType);
            // A download name makes the browser receive the CSS as an attachment.
            fileContentResult.FileDownloadName = "bootstrap-custom.css";

            return fileContentResult;
        }
    }
}
