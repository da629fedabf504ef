using System.Collections.Generic;
using Taltavex.Audiometer.Common;
using Taltavex.Audiometer.Common.Curves;
using Taltavex.Audiometer.DataLayer.Format.Taltavex;
using Taltavex.Audiometer.DataLayer.Points;
using Taltavex.Audiometer.DataLayer.Services.Interfaces;
using Taltavex.Audiometer.Initialization;
using Taltavex.Audiometer.Logic.Services.Interfaces;
using Taltavex.Audiometer.Settings.Interfaces;
using Taltavex.Audiometer.ViewModels;
using Unity;
using Xunit;

namespace Taltavex.Tests
{
    /// <summary>
    /// The services the NOAH module resolves, registered as ModuleInitializator registers them.
    /// </summary>
    public class NOAHModuleServicesTests
    {
        private readonly IUnityContainer _container = new UnityContainer();
        private readonly List<byte[]> _saved = new List<byte[]>();
        private readonly ISessionDataPersistenceOperations _persistence;
        private readonly ISessionDataProvider _session;

        public NOAHModuleServicesTests()
        {
            ModuleInitializator.RegisterServices(_container);
            _persistence = _container.Resolve<ISessionDataPersistenceOperations>();
            _session = _container.Resolve<ISessionDataProvider>();
            // As the host does: store the data, then report back.
            _persistence.SaveRequested += (s, e) =>
                {
                    _saved.Add(e.Data);
                    _persistence.SaveCompleted(true);
                };
        }

        private static byte[] Measurement()
        {
            var data = new TaltavexAudiometerData();
            var tone = new ToneCurve
            {
                ID = new ToneCurveID(Conduction.Air, TestType.Threshold, Ear.Right),
                PrimaryChannelData = new ChannelData { Output = OutputType.AirHeadphones, Stimulus = Stimulus.Tone }
            };
            tone.Points.Add(new TonePoint { Frequency = 1000, StimulusIntensity = 35, Status = PointStatus.Normal });
            tone.Points.Add(new TonePoint { Frequency = 2000, StimulusIntensity = 120, Status = PointStatus.NoResponse });
            data.ToneData.Curves.Add(tone);
            var speech = new SpeechCurve { ID = new SpeechCurveID(Ear.Left, 1) };
            speech.Points.Add(new SpeechPoint { NumberOfCorrectResponses = 8, NumberOfWords = 10, StimulusIntensity = 50 });
            data.SpeechData.Curves.Add(speech);
            return SerializationUtils.SerializeToByteArray(data);
        }

        [Fact]
        public void ALoadedMeasurementIsSavedBackUnchanged()
        {
            var measurement = Measurement();
            _persistence.Load(measurement);

            Assert.True(_session.Save());
            Assert.Equal(new[] { measurement }, _saved);
        }

        [Fact]
        public void ANewMeasurementStartsEmpty()
        {
            _persistence.Load(Measurement());
            // As the host answers a request for a new measurement.
            _persistence.LoadNewActionRequested += (s, e) => _persistence.Load(null);

            _session.LoadNewMeasurement();

            Assert.Empty(CurveItem.FromData(_session.Data));
            _session.Save();
            Assert.Equal(SerializationUtils.SerializeToByteArray(new TaltavexAudiometerData()), _saved[0]);
        }

        [Fact]
        public void DeletingACurveAsksFirstAndACancelLeavesTheDataAsItWas()
        {
            var measurement = Measurement();
            _persistence.Load(measurement);
            bool cancel = true;
            _session.DataChanging += (s, e) => e.Cancel = cancel;
            var curves = CurveItem.FromData(_session.Data);
            Assert.Equal(2, curves.Count);

            Assert.False(_session.ChangeData(curves[0].Remove));
            _session.Save();
            Assert.Equal(measurement, _saved[0]);

            cancel = false;
            Assert.True(_session.ChangeData(curves[0].Remove));
            Assert.Equal(new[] { "Speech Left 1: 50 dB 80 %" }, CurveItem.FromData(_session.Data).ConvertAll(c => c.Text));
        }

        [Fact]
        public void UnloadSettingsSavesTheLoadedUserSettingsBackOnceAndDropsThem()
        {
            var persistence = _container.Resolve<IUserSettingsPersistenceOperations>();
            var manager = _container.Resolve<IUserSettingsManager>();
            var saved = new List<byte[]>();
            persistence.SaveRequested += (s, e) => saved.Add(e.Data);
            persistence.Load(null);
            manager.UnloadSettings();
            var defaults = saved[0];

            persistence.Load(defaults);
            manager.UnloadSettings();
            manager.UnloadSettings();

            Assert.Equal(new[] { defaults, defaults }, saved);
        }
    }
}
