/*
 * Tests the logging jobs by reading back what they append. Each test starts from an empty Log
 * folder and an empty shared selection, then makes its calls. It checks the collected lines by
 * their endings, since every line starts with a timestamp.
 */
using DeviceLogHelper;
using ProtocalLibComomon;
using Singleton;
using SI.ControllerMode.Equipment;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace DeviceLogTests
{
    /// <summary>
    /// A concrete device type is needed because AbstractEquipment is abstract.
    /// </summary>
    public class Device : AbstractEquipment { }

    public class DeviceLogTests
    {
        private static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
        private static List<AbstractEquipment> Selection => NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentList;

        /// <summary>
        /// xUnit runs this before each test. The selection is one static list for the whole
        /// process, so without Clear, devices added by one test would carry into the next.
        /// </summary>
        public DeviceLogTests()
        {
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }
            Selection.Clear();
        }

        /// <summary>
        /// The lines written to the log files since the test began.
        /// </summary>
        private static string[] Logged()
        {
            // Every file in the folder is read, so the check doesn't depend on the day's file
            // name. With no folder, nothing was written.
            return Directory.Exists(Folder) ? Directory.GetFiles(Folder).SelectMany(File.ReadAllLines).ToArray() : new string[0];
        }

        [Fact]
        public void LogDevicesWritesSharedSelectionOrGivenList()
        {
            Selection.Add(new Device { IpAddress = "127.0.0.1", OutputId = 1, Index = 2 });
            DeviceLog.LogDevices(true, null);
            DeviceLog.LogDevices(false, new List<AbstractEquipment> { new Device { IpAddress = "127.0.0.2", OutputId = 3, Index = 4 } });
            // With false and no list, only the flag line is expected. The three calls therefore
            // give five lines: two, two and one.
            DeviceLog.LogDevices(false, null);

            string[] lines = Logged();
            Assert.Equal(5, lines.Length);
            Assert.EndsWith("[DEBUG] 是否全局设备： isPublicDevice:True", lines[0]);
            Assert.EndsWith("设备列表 listEquipment:[{\"IpAddress\":\"127.0.0.1\",\"OutputId\":1,\"Index\":2}],", lines[1]);
            Assert.EndsWith("listEquipment:[{\"IpAddress\":\"127.0.0.2\",\"OutputId\":3,\"Index\":4}],", lines[3]);
            Assert.EndsWith("isPublicDevice:False", lines[4]);
        }

        [Fact]
        public void LogDeviceWritesFirstSelectedOrGivenDevice()
        {
            DeviceLog.LogDevice(true, null);
            DeviceLog.LogDevice(false, null);
            // An empty selection writes nothing, not even the flag line.
            Assert.Empty(Logged());

            Selection.Add(new Device { OutputId = 1, Index = 2 });
            Selection.Add(new Device { OutputId = 5, Index = 6 });
            DeviceLog.LogDevice(true, null);
            DeviceLog.LogDevice(false, new Device { OutputId = 3, Index = 4 });

            string[] lines = Logged();
            Assert.Equal(2, lines.Length);
            // The device is written as OutputId-Index, and with true only the first selected
            // device is logged.
            Assert.EndsWith("设备列表 Equipment:1-2", lines[0]);
            Assert.EndsWith("设备列表 Equipment:3-4", lines[1]);
        }

        [Fact]
        public void LogResultWritesEachResult()
        {
            DeviceLog.LogResult(PackageResult.Failure);
            DeviceLog.LogResult(new PackageReadResult { State = PackageResult.Success });
            DeviceLog.LogResult(true);
            // The null read result throws before anything is written, so the three calls above
            // leave exactly three lines.
            Assert.Throws<NullReferenceException>(() => DeviceLog.LogResult((PackageReadResult)null));

            // Cutting after "] " drops the time and level, leaving the caption and the value.
            Assert.Equal(new[] { "参数下发结果 Failure", "参数下发结果 Success", "参数下发结果 True" },
                Logged().Select(line => line.Substring(line.IndexOf("] ") + 2)));
        }
    }
}
