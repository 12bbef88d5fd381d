// Starts the results web service stand-in: WebServiceStub.exe [url] [data folder]
using System;
using System.ServiceModel;
using System.Threading;
using cobasb101Stub.Webservice;

namespace WebServiceStub
{
    static class Program
    {
        static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8733/Cobasb101";
            string data = args.Length > 1 ? args[1] : "stub-data";
            ServiceHost host = new ServiceHost(new ResultsService(data), new Uri(url));
            host.AddServiceEndpoint(typeof(Cobasb101), new BasicHttpBinding(), "");
            host.Open();
            Console.WriteLine("Results web service stand-in listening on " + url + ", data in " + data);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
