using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Himsa.Noah.Modules;
using Action = Himsa.Noah.Modules.Action;

namespace NoahModuleHost
{
    /// <summary>
    /// NOAH's part for the audiometer module, on the stand-in API: fills NoahHost with a client
    /// version, a user, a patient and today's session, starts the module's own App as NOAH starts
    /// it, and prints what the module left in the session and the user's setup data.
    /// Usage: NoahModuleHost [audiogram.xml] [/print]
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string file = args.FirstOrDefault(a => !a.Equals("/print", StringComparison.OrdinalIgnoreCase));
            var sessions = new Sessions();
            if (file != null)
            {
                // One earlier session holding the file as a HIMSA audiogram (code 1, format 500).
                var earlier = new Session { CreateDate = DateTime.Today.AddDays(-30) };
                var audiogram = new Action
                {
                    DataType = new DataType { Code = 1, Format = 500 },
                    Description = "Audiogram from " + Path.GetFileName(file)
                };
                audiogram.SetPublicData(File.ReadAllBytes(file));
                earlier.Actions.Add(audiogram);
                audiogram.CreateDate = earlier.CreateDate;
                sessions.Add(earlier);
            }

            var today = new Session { CreateDate = DateTime.Now };
            sessions.Add(today);

            NoahHost.Properties.ClientVersion.FileMajorPart = 4;
            NoahHost.Properties.ClientVersion.FileMinorPart = 1;
            NoahHost.User = new User();
            NoahHost.Patient = new Patient
            {
                FirstName = "Anna",
                LastName = "Berg",
                SSNumber = "19580412-1234",
                BirthDate = new DateTime(1958, 4, 12),
                Sessions = sessions
            };
            NoahHost.Session = today;
            NoahHost.LanguageId = 1033;
            NoahHost.LaunchInfo = new LaunchInfo { Print = args.Any(a => a.Equals("/print", StringComparison.OrdinalIgnoreCase)) };

            // NOAH runs the module's program itself: its App, on an STA thread, so that
            // OnStartup and NOAHModule.Launch run unchanged.
            var module = new Thread(Taltavex.Audiometer.NOAHModule.App.Main);
            module.SetApartmentState(ApartmentState.STA);
            module.Start();
            module.Join();

            foreach (Action action in today.Actions)
                Console.WriteLine("Saved action {0}:{1}{2}", action.Id, Environment.NewLine, Text(action.GetPublicData()));

            byte[] setup = NoahHost.User.GetSetupData();
            Console.WriteLine("User setup data:{0}{1}", Environment.NewLine, setup == null ? "(none)" : Text(setup));
        }

        private static string Text(byte[] data)
        {
            using (var reader = new StreamReader(new MemoryStream(data), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
