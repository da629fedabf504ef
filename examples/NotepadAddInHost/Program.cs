using System;
using System.AddIn.Hosting;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Taltavex.Racoon.Modules.HostView;
using Taltavex.Racoon.Modules.HostView.Contracts;

namespace NotepadAddInHost
{
    /// <summary>
    /// The host's part for the Notepad add-in: finds it in the pipeline folder beside this program,
    /// opens one note in its window and prints what the add-in saves.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            string pipeline = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pipeline");
            foreach (string warning in AddInStore.Rebuild(pipeline))
                Console.WriteLine(warning);

            AddInToken token = AddInStore.FindAddIns(typeof(IModule), pipeline).First(t => t.Name == "Notepad");
            IModule module = token.Activate<IModule>(AddInSecurityLevel.FullTrust);

            module.Initialize(new InitializationData());
            var action = new ActionRecord { SessionData = Encoding.UTF8.GetBytes("Hearing aid fitted, next visit in May.") };
            module.LoadAction(action, AccessMode.ReadWrite, new RacoonState(), new RacoonCallback(module));
            module.ShowWindow(IntPtr.Zero);

            module.UnloadAction();
            module.Clenaup();
            AddInController.GetAddInController(module).Shutdown();
        }
    }

    public class InitializationData : IInitializationData
    {
        public byte[] LocalSettings { get; set; }

        public void Log(TraceEventType eventType, string message)
        {
            Console.WriteLine("{0}: {1}", eventType, message);
        }
    }

    public class ActionRecord : IActionRecord
    {
        public int ID { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }
        public IDataType SessionDataType { get; set; } = new DataType();
        public byte[] SessionData { get; set; }
        public byte[] UserSettings { get; set; }
    }

    public class RacoonState : IRacoonState
    {
        public IUserRecord CurrentUser { get; set; }
        public IPatientRecord CurrentPatient { get; set; }
        public string LogoPath { get; set; }
        public IList<IActionRecord> History { get; set; } = new List<IActionRecord>();
    }

    /// <summary>
    /// Receives the saved note and tells the module that it was stored.
    /// </summary>
    public class RacoonCallback : IRacoonCallback
    {
        private readonly IModule _module;

        public RacoonCallback(IModule module)
        {
            _module = module;
        }

        public void SaveSessionData(byte[] data, IDataType type)
        {
            Console.WriteLine("Saved (format {0}, version {1}): {2}", type.Format, type.Version, Encoding.UTF8.GetString(data));
            _module.SaveSessionDataCompleted(true);
        }

        public void SaveUserSettings(byte[] data) { throw new NotSupportedException(); }
        public void SaveLocalSettings(byte[] data) { throw new NotSupportedException(); }
        public void CreateEmptyAction() { throw new NotSupportedException(); }
        public string GenerateLocalPath() { throw new NotSupportedException(); }
        public Guid LoadResourceAsync(int resourceId) { throw new NotSupportedException(); }
        public Guid SaveResourceAsync(IResourceRecord resource) { throw new NotSupportedException(); }
        public void RemoveResource(int resourceId) { throw new NotSupportedException(); }
    }
}
