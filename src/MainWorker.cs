using System;
using System.Configuration;
using System.Diagnostics;
using System.Net;

namespace IPLogger
{
    internal class MainWorker
    {
        private readonly string _computerName;
        private readonly string _savePath;
        private readonly string _webPage;

        public MainWorker()
        {
            // A missing "uuid" setting gives null, which concatenates as nothing, so the request
            // goes out without an identifier.
            _webPage = "http://www.ip-reporter.example/ip/?uuid=" + ConfigurationManager.AppSettings["uuid"];
            Process(); //run on script init
        }


        public void Process()
        {
            try
            {
                var webRequest = WebRequest.Create(_webPage);
                webRequest.Method = "GET";

                // The response is only closed, never read; reaching the page is the whole report.
                using (webRequest.GetResponse())
                {
                }
            }
            catch (Exception ex)
            {
                // Failures are only written out, so a missed report waits for the next tick.
                Console.WriteLine(ex.Message);
                Debug.WriteLine(ex);
            }
        }
    }
}
