using dotless.Core.Input;
using System;
using System.Web;
using System.Web.Hosting;

namespace BootstrapBrander.Classes
{
    // The session's text for that name, else the file.
    public class VirtualFileReader : IFileReader
    {
        public String GetFileContents(String fileName)
        {
            return HttpContext.Current.Session[fileName] as String ?? System.IO.File.ReadAllText(HostingEnvironment.MapPath("~/Content/bootstrap/" + fileName));
        }
    }
}
