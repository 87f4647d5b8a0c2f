using System;
using System.Timers;
using Topshelf;

namespace IPLogger
{
    internal class IpLogger : IDisposable
    {
        private MainWorker _mainWorker;

        private readonly Timer _timer;

        public IpLogger()
        {
            // Interval is in milliseconds, so 60 * 60000 = 3,600,000 ms, one hour; AutoReset
            // repeats it until Stop.
            _timer = new Timer(60 * 60000) {AutoReset = true};
            _timer.Elapsed += _timer_Elapsed;
            // The worker is built after the timer, and its constructor already sends one request,
            // so the first report happens here.
            _mainWorker = new MainWorker();
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _mainWorker.Process();
        }

        public void Start()
        {
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }

        public void Dispose()
        {
            if (_timer != null)
            {
                _timer.Dispose();
            }
        }
    }

    public class Program
    {
        public static void Main()
        {
            // The same instance is handed to Topshelf and disposed when Run returns, which
            // disposes the timer.
            using (var iplogger = new IpLogger())
            {
                HostFactory.Run
                    (
                        x =>
                        {
                            x.Service<IpLogger>(s =>
                            {
                                // Topshelf gets the existing instance instead of a new one, so
                                // Start and Stop act on this timer.
                                s.ConstructUsing(name => iplogger);
                                s.WhenStarted(tc => tc.Start());
                                s.WhenStopped(tc => tc.Stop());
                            });
                            x.RunAsLocalSystem();
                            x.StartAutomatically();

                            x.SetDescription("Sends ip to Email- lol");
                            x.SetDisplayName("Ip_Logger");
                            x.SetServiceName("Ip_Logger");
                        });
            }
        }
    }
}
